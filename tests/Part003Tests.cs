/*
 * Checks the PageControl and Alert of the assembly referenced through the Part003 extern alias.
 * The alias keeps these Garterio types apart from the types with the same names that Part001Tests
 * uses. The expectations match Part001's, except that no drop-down list is rendered and query keys
 * without values are kept in links.
 */
extern alias Part003;
using Part003::Garterio;
using Part003::WebControls;
using Xunit;

namespace Tests
{
    public class Part003Tests
    {
        private static PageControl Pager(int count, int pageCount, int pageIndex)
        {
            PageControl pager = new PageControl();
            pager.Count = count;
            pager.PageSize = 5;
            pager.PageCount = pageCount;
            pager.PageIndex = pageIndex;
            return pager;
        }

        [Fact]
        public void PagerRendersInfoAndLinksWithoutDropDown()
        {
            string html = Html.Of(Pager(23, 5, 2));
            Assert.Contains("第2页/共5页,共23条记录", html);
            Assert.Contains(" <a href='?page=1'><<</a>  <a href='?page=1'><</a>  <a href='?page=1'>[1]</a> 2 <a href='?page=3'>[3]</a> ", html);
            Assert.Contains(" <a href='?page=3'>></a>  <a href='?page=5'>>></a> ", html);
            Assert.DoesNotContain("<select", html);
            Assert.Equal("<span>未找到任何记录！</span>", Html.Of(Pager(0, 5, 1)));
            // The key "debug" has no value, and it still appears unchanged in the links, while
            // Page is replaced by page=3.
            html = Html.InRequest(Pager(23, 5, 2), "http://localhost/app/list.aspx", "cat=b&debug&Page=2");
            Assert.Contains(" <a href='/app/list.aspx?cat=b&debug&page=3'>[3]</a> ", html);
        }

        [Fact]
        public void PageIndexTakesAnyPositiveValueWhilePageCountIsComputed()
        {
            PageControl pager = Pager(23, 0, 3);
            // Setting PageIndex to 0 leaves page 3 current. The page count of 5 comes from 23
            // records at 5 per page.
            pager.PageIndex = 0;
            string html = Html.Of(pager);
            Assert.Contains("第3页/共5页", html);
            Assert.Contains("[2]</a> 3 <a", html);
        }

        [Fact]
        public void NearPageCountWindowAndClampedLinks()
        {
            // With 8 pages and NearPageCount 2, page 5 falls outside the window, and on the last
            // page the next link points to page 8 itself.
            PageControl pager = Pager(40, 8, 8);
            pager.NearPageCount = 2;
            string html = Html.Of(pager);
            Assert.DoesNotContain("[5]", html);
            Assert.Contains("<a href='?page=6'>[6]</a>  <a href='?page=7'>[7]</a> 8 <a href='?page=8'>></a> ", html);
        }

        [Fact]
        public void AlertEncodesTextAndRendersNothingWhenEmpty()
        {
            Alert alert = new Alert();
            Assert.Equal("", Html.Of(alert));
            alert.Text = "it's";
            Assert.Matches(@"^<script language='javascript'> alert\('it\\(u0027|')s'\);</script>$", Html.Of(alert));
        }
    }
}
