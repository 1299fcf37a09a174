/*
 * Checks RalraNo's PageControl, which is configured through Bind rather than through properties,
 * together with its Prompt control. Each test builds a fresh control with ID "pager". That ID
 * shows up in the rendered span, in the text box ID and in the script function names. The tests
 * check the link URLs and the go-to-page script, including how the target URL is escaped for HTML
 * attributes and for JavaScript.
 */
using RalraNo;
using Xunit;

namespace Tests
{
    public class Part002Tests
    {
        /// <summary>
        /// The ID is set because the expected output contains names derived from it, such as
        /// pager_txtPageIndex and pagerGoPage.
        /// </summary>
        private static PageControl Pager()
        {
            PageControl pager = new PageControl();
            pager.ID = "pager";
            return pager;
        }

        [Fact]
        public void BoundPagerRendersLinksDropDownAndGoToBox()
        {
            PageControl pager = Pager();
            // The arguments are page 2, 5 per page and 23 records, which makes 5 pages. The
            // existing Page key is removed from the URL whatever its case, and the other keys keep
            // their order before page= is appended.
            pager.Bind(2, 5, 23, "list.aspx?a=1&Page=3&b=x'y", "page");
            string html = Html.Of(pager);
            // In href and value attributes, & becomes &amp; and the apostrophe becomes &#39;.
            string url = "list.aspx?a=1&amp;b=x&#39;y&amp;page=";
            Assert.Contains("第2页/共5页,共23条记录", html);
            Assert.Contains(" <a href='" + url + "1'><<</a>  <a href='" + url + "1'><</a>  <a href='" + url + "1'>第1页</a> 2 <a href='" + url + "3'>第3页</a> ", html);
            Assert.Contains(" <a href='" + url + "3'>></a>  <a href='" + url + "5'>>></a> ", html);
            Assert.Contains("<option value='" + url + "2' selected='selected'>第2页</option>", html);
            Assert.Contains("<input id=\"pager_txtPageIndex\" style=\"width: 30px\" value=\"2\" type=\"text\" onkeypress=\"pagerCheckIsNumber()\" />", html);
            Assert.Contains("<input type=\"button\" value=\"转到\" onclick=\"pagerGoPage()\" />", html);
            // The script checks the typed page against the range 1 to 5 that was computed from the
            // bound values.
            Assert.Contains("if(pageIndex==\"\" || pageIndex<1 || pageIndex>5)", html);
            Assert.Contains("alert(\"请输入正确的页码！\");", html);
            Assert.Contains("location=\"list.aspx?a=1\\u0026b=x\\u0027y\\u0026page=\"+pageIndex;", html);
        }

        [Fact]
        public void SixArgumentBindKeepsPageCountAndPromptCanBeOff()
        {
            PageControl pager = Pager();
            pager.ShowPrompt = false;
            // This overload takes an explicit page count. Here 9 is kept, although 23 records at 5
            // per page would give 5 pages, so page 7 is valid. A URL with no query string gets ?p=
            // appended.
            pager.Bind(7, 5, 23, 9, "list.aspx", "p");
            string html = Html.Of(pager);
            Assert.Contains("第7页/共9页", html);
            Assert.Contains(" <a href='list.aspx?p=9'>>></a> ", html);
            Assert.DoesNotContain("alert(", html);
            Assert.Contains("location=\"list.aspx?p=\"+pageIndex;", html);
        }

        [Fact]
        public void NoRecordsRendersNoCountString()
        {
            PageControl pager = Pager();
            pager.ShowTextBox = false;
            pager.Bind(1, 5, 0, "list.aspx", "page");
            // With zero records, only the message span is rendered, and it keeps the control ID.
            Assert.Equal("<span id=\"pager\">未找到任何记录！</span>", Html.Of(pager));
        }

        [Fact]
        public void NearPageCountWindowAndClampedLinks()
        {
            PageControl pager = Pager();
            pager.NearPageCount = 1;
            pager.ShowDropDownList = false;
            pager.ShowTextBox = false;
            // With NearPageCount 1, page 1 shows a link to page 2 only, and its previous link
            // points back to page 1.
            pager.Bind(1, 5, 23, "x.aspx", "page");
            string html = Html.Of(pager);
            Assert.Contains(" <a href='x.aspx?page=1'><</a> 1 <a href='x.aspx?page=2'>第2页</a>  <a href='x.aspx?page=2'>></a> ", html);
            // Binding again replaces the earlier values. On last page 5, the next link stays on
            // page 5.
            pager.Bind(5, 5, 23, "x.aspx", "page");
            Assert.Contains(" <a href='x.aspx?page=4'>第4页</a> 5 <a href='x.aspx?page=5'>></a> ", Html.Of(pager));
        }

        [Fact]
        public void PromptRendersAlertAndNothingWhenEmpty()
        {
            Prompt prompt = new Prompt();
            Assert.Equal("", Html.Of(prompt));
            prompt.Text = "hello";
            Assert.Equal("<script language='javascript'> alert('hello');</script>", Html.Of(prompt));
            prompt.Text = "it's";
            // As with Alert, either escape form of the apostrophe is accepted.
            Assert.Matches(@"^<script language='javascript'> alert\('it\\(u0027|')s'\);</script>$", Html.Of(prompt));
        }
    }
}
