/*
 * A WebForms server control that renders a text pager: a page and record summary, then first,
 * previous, numbered, next and last links. Each setting is kept in ViewState under its own key,
 * and its getter returns a default when the key is absent, so values set on one request persist
 * across postbacks. RenderContents reads these settings and computes the page count from Count and
 * PageSize when PageCount is 0. It builds each link through PageLink, which clamps the target page
 * and calls ReplaceParamentFromUrl to strip the page parameter from the current URL before
 * appending the new one.
 */
using System;
using System.Collections.Generic;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.ComponentModel;

namespace Garterio

{
    [DefaultProperty("PageIndex")]
    [ToolboxData("<{0}:PageControl runat=server></{0}:PageControl>")]
    public class PageControl : WebControl

    {
        /// <summary>
        /// Unset reads as 5. Zero or negative values are dropped and the previous value stays, so
        /// the divisor in RenderContents never comes from this setter as zero.
        /// </summary>
        [Description("每页条数")]
        [Bindable(true)]
        [Category("页面")]
        [DefaultValue("5")]
        [Localizable(true)]
        public int PageSize
        {
            get
            {

                if (ViewState["PageSize"] == null)
                {
                    return 5;
                }
                else
                {
                    return (int)ViewState["PageSize"];
                }
            }

            set
            {
                if (value > 0)
                {
                    ViewState["PageSize"] = value;
                }
            }
        }

        /// <summary>
        /// This is 1-based: unset reads as 1 and values below 1 are ignored. It is not checked
        /// against PageCount, so the summary prints whatever was stored, while PageLink clamps the
        /// link targets.
        /// </summary>
        [Description("当前页码")]
        [Bindable(true)]
        [Category("页面")]
        [DefaultValue("1")]
        [Localizable(true)]
        public int PageIndex
        {
            get
            {
                if (ViewState["PageIndex"] == null)
                {
                    return 1;
                }
                else
                {
                    return (int)ViewState["PageIndex"];
                }
            }
            set
            {
                if (value > 0)
                {
                    ViewState["PageIndex"] = value;
                }
            }
        }

        /// <summary>
        /// Auto-calculation in RenderContents runs only when 0 has been stored explicitly, because
        /// the unset getter returns 1 rather than 0. Negative values are ignored.
        /// </summary>
        [Description("总页数,设为0则由系统自动计算")]
        [Bindable(true)]
        [Category("页面")]
        [DefaultValue("1")]
        [Localizable(true)]
        public int PageCount
        {
            get
            {
                if (ViewState["PageCount"] == null)
                {
                    return 1;
                }
                else
                {
                    return (int)ViewState["PageCount"];
                }
            }
            set
            {

                if (value >= 0)
                {
                    ViewState["PageCount"] = value;
                }
            }
        }

        /// <summary>
        /// A value of 0 makes RenderContents write NoCountString instead of the pager. Unset reads
        /// as 1, so an unconfigured control renders a one-page pager.
        /// </summary>
        [Description("数据总条数")]
        [Bindable(true)]
        [Category("页面")]
        [DefaultValue("1")]
        [Localizable(true)]
        public int Count
        {
            get
            {
                if (ViewState["Count"] == null)
                {
                    return 1;
                }
                else
                {
                    return (int)ViewState["Count"];
                }
            }
            set
            {
                if (value >= 0)
                {
                    ViewState["Count"] = value;
                }
            }
        }

        /// <summary>
        /// This names the query-string key that carries the page number in generated links. Blank
        /// or whitespace values are ignored, and null throws from Trim.
        /// </summary>
        [Description("页码参数")]
        [Bindable(true)]
        [Category("页面")]
        [DefaultValue("page")]
        [Localizable(true)]
        public string PageIndexParameter
        {
            get
            {
                if (ViewState["PageIndexParameter"] == null)
                {
                    return "page";
                }
                else
                {
                    return (string)ViewState["PageIndexParameter"];
                }
            }
            set
            {
                if (value.Trim() != string.Empty)
                {
                    ViewState["PageIndexParameter"] = value;
                }
            }
        }

        /// <summary>
        /// When nothing is stored, this falls back to Request.RawUrl, which is the path plus the
        /// query string, or to an empty string when Context is null.
        /// </summary>
        [Description("页Url")]
        [Bindable(true)]
        [Category("页面")]
        [DefaultValue("当前页Url")]
        [Localizable(true)]
        private string PageUrl
        {
            get
            {
                if (ViewState["PageUrl"] == null)
                {
                    return Context == null ? string.Empty : Context.Request.RawUrl;
                }
                else
                {
                    return (string)ViewState["PageUrl"];
                }
            }
            set
            {
                ViewState["PageUrl"] = value;
            }
        }

        [Description("是否显示页数信息")]
        [Bindable(true)]
        [Category("页面")]
        [DefaultValue("true")]
        [Localizable(true)]
        public bool ShowPageInfo
        {
            get
            {
                if (ViewState["ShowPageInfo"] == null)
                {
                    return true;
                }
                else
                {
                    return (bool)ViewState["ShowPageInfo"];
                }
            }
            set
            {
                ViewState["ShowPageInfo"] = value;
            }
        }

        [Description("是否显示数据信息")]
        [Bindable(true)]
        [Category("页面")]
        [DefaultValue("true")]
        [Localizable(true)]
        public bool ShowCountInfo
        {
            get
            {
                if (ViewState["ShowCountInfo"] == null)
                {
                    return true;
                }
                else
                {
                    return (bool)ViewState["ShowCountInfo"];
                }
            }
            set
            {
                ViewState["ShowCountInfo"] = value;
            }
        }

        /// <summary>
        /// Each of the four link flags switches one navigation link on or off. A link is still
        /// emitted when it targets the current page, because PageLink clamps the target rather than
        /// omitting the link.
        /// </summary>
        [Description("是否显示首页")]
        [Bindable(true)]
        [Category("页面")]
        [DefaultValue("true")]
        [Localizable(true)]
        public bool ShowFirstPageUrl
        {
            get
            {
                if (ViewState["ShowFirstPageUrl"] == null)
                {
                    return true;
                }
                else
                {
                    return (bool)ViewState["ShowFirstPageUrl"];
                }
            }
            set
            {
                ViewState["ShowFirstPageUrl"] = value;
            }
        }

        [Description("是否显示上一页")]
        [Bindable(true)]
        [Category("页面")]
        [DefaultValue("true")]
        [Localizable(true)]
        public bool ShowPreviousPageUrl
        {
            get
            {
                if (ViewState["ShowPreviousPageUrl"] == null)
                {
                    return true;
                }
                else
                {
                    return (bool)ViewState["ShowPreviousPageUrl"];
                }
            }
            set
            {
                ViewState["ShowPreviousPageUrl"] = value;
            }
        }

        [Description("是否显示下一页")]
        [Bindable(true)]
        [Category("页面")]
        [DefaultValue("true")]
        [Localizable(true)]
        public bool ShowNextPageUrl
        {
            get
            {
                if (ViewState["ShowNextPageUrl"] == null)
                {
                    return true;
                }
                else
                {
                    return (bool)ViewState["ShowNextPageUrl"];
                }
            }
            set
            {
                ViewState["ShowNextPageUrl"] = value;
            }
        }

        [Description("是否显示最后一页")]
        [Bindable(true)]
        [Category("页面")]
        [DefaultValue("true")]
        [Localizable(true)]
        public bool ShowLastestPageUrl
        {
            get
            {
                if (ViewState["ShowLastestPageUrl"] == null)
                {
                    return true;
                }
                else
                {
                    return (bool)ViewState["ShowLastestPageUrl"];
                }
            }
            set
            {
                ViewState["ShowLastestPageUrl"] = value;
            }
        }

        /// <summary>
        /// This sets the number of numbered links on each side of the current page, and 0 lists
        /// every page. Unset reads as 5, and a stored negative reads back as 0.
        /// </summary>
        [Description("显示相邻几页,0为全部显示")]
        [Bindable(true)]
        [Category("页面")]
        [DefaultValue("0")]
        [Localizable(true)]
        public int NearPageCount
        {
            get
            {
                if (ViewState["NearPageCount"] == null)
                {
                    return 5;
                }
                else
                {
                    int value = (int)ViewState["NearPageCount"];

                    if (value >= 0)
                    {
                        return value;
                    }

                    else
                    {
                        return 0;
                    }
                }
            }
            set
            {
                if (value >= 0)
                {
                    ViewState["NearPageCount"] = value;
                }
            }
        }

        /// <summary>
        /// This composite format is applied with string.Format to every page number except the
        /// current one, so "[{0}]" turns 3 into "[3]". A format without {0} gives the same text for
        /// every page.
        /// </summary>
        [Description("数字页显示方式")]
        [Bindable(true)]
        [Category("页面")]
        [DefaultValue("[{0}]")]
        [Localizable(true)]
        public string PageFormat
        {
            get
            {
                if (ViewState["PageFormat"] == null)
                {
                    return "[{0}]";
                }
                else
                {
                    return (string)ViewState["PageFormat"];
                }
            }
            set
            {

                ViewState["PageFormat"] = value;

            }
        }

        /// <summary>
        /// This text is written alone, in place of the whole pager, when Count is 0.
        /// </summary>
        [Description("无记录时显示的文字")]
        [Bindable(true)]
        [Category("页面")]
        [DefaultValue("未找到任何记录！")]
        [Localizable(true)]
        public string NoCountString
        {
            get
            {
                if (ViewState["NoCountString"] == null)
                {
                    return "未找到任何记录！";
                }
                else
                {
                    return (string)ViewState["NoCountString"];
                }

            }

            set
            {
                ViewState["NoCountString"] = value;
            }
        }

        /// <summary>
        /// The output order is the summary text, first, previous, the numbered pages, next, then
        /// last. All links share the URL rebuilt by PageLink, so the order of the other query
        /// parameters is kept.
        /// </summary>
        protected override void RenderContents(HtmlTextWriter output)
        {
            if (Count > 0)
            {
                if (PageCount == 0)
                {
                    // This is the ceiling of Count/PageSize in integer arithmetic. Count 23 with
                    // PageSize 5 gives (22/5)+1 = 5, and Count 20 gives 19/5+1 = 4. The result is
                    // stored so that later reads and PageLink's clamp use it.
                    PageCount = ((Count - 1) / PageSize) + 1;
                }
                if (ShowPageInfo)
                {
                    output.Write("第" + PageIndex.ToString() + "页/共" + PageCount.ToString() + "页");
                }
                // When both info texts are shown, they are joined by a comma.
                if (ShowPageInfo && ShowCountInfo)
                {
                    output.Write(",");
                }
                if (ShowCountInfo)
                {
                    output.Write("共" + Count.ToString() + "条记录");
                }
                if (ShowFirstPageUrl)
                {
                    output.Write(PageLink(1, "<<"));
                }
                if (ShowPreviousPageUrl)
                {
                    // On page 1 this becomes a link to page 1, because PageLink raises 0 to 1.
                    output.Write(PageLink(PageIndex - 1, "<"));
                }
                if (NearPageCount == 0)
                {
                    for (int i = 1; i <= PageCount; i++)
                    {
                        // The current page is written as a bare number, without PageFormat and
                        // without a link.
                        if (i != PageIndex)
                        {
                            output.Write(PageLink(i, string.Format(PageFormat, i)));
                        }
                        else
                        {
                            output.Write(i.ToString());
                        }
                    }
                }
                else
                {
                    // The window runs from PageIndex-NearPageCount to PageIndex+NearPageCount, and
                    // numbers outside 1..PageCount are skipped. With PageIndex 7, NearPageCount 2
                    // and PageCount 8, it prints links 5 and 6, plain 7, then link 8, and 9 is
                    // dropped.
                    for (int i = PageIndex - NearPageCount; i <= PageIndex + NearPageCount; i++)
                    {
                        if (i >= 1 && i <= PageCount)
                        {
                            if (i != PageIndex)
                            {
                                output.Write(PageLink(i, string.Format(PageFormat, i)));
                            }
                            else
                            {
                                output.Write(i.ToString());
                            }

                        }
                    }
                }
                if (ShowNextPageUrl)
                {
                    // On the last page, clamping makes this point back to the last page.
                    output.Write(PageLink(PageIndex + 1, ">"));
                }
                if (ShowLastestPageUrl)
                {
                    output.Write(PageLink(PageCount, ">>"));
                }
            }
            else
            {
                output.Write(NoCountString);
            }

        }

        /// <summary>
        /// This clamps pageIndex into 1..PageCount and returns an anchor whose href is the stripped
        /// URL followed by parameter=number. Descn is inserted as-is, without encoding. The
        /// surrounding spaces separate adjacent links.
        /// </summary>
        private string PageLink(int pageIndex, string Descn)
        {
            if (pageIndex < 1)
            {
                pageIndex = 1;
            }
            if (pageIndex > PageCount)
            {
                pageIndex = PageCount;
            }
            // PageUrl has no public setter and reads as the current request's address, so the link
            // keeps its other query parameters. Outside a request it is empty and the link is a
            // bare "?page=n" relative to the current page.
            return " <a href='" + ReplaceParamentFromUrl(PageUrl, PageIndexParameter) + PageIndexParameter + "=" + pageIndex.ToString() + "'>" + Descn + "</a> ";
        }

        /// <summary>
        /// This returns the url cut back to its path plus '?', followed by each original query pair
        /// except those whose name matches throwKey ignoring case, each pair ending in '&amp;', so
        /// the caller can append key=value directly. For example, "/list.aspx?Page=3&amp;type=a"
        /// with key "page" gives "/list.aspx?type=a&amp;", and "/list.aspx" gives "/list.aspx?".
        /// </summary>
        private string ReplaceParamentFromUrl(string url, string throwKey)
        {
            string surl = url;
            if (url.IndexOf('?') > 0)
            {
                surl = url.Remove(url.IndexOf('?'));
                surl += "?";
                url = url.Substring(url.IndexOf('?') + 1);
                // Empty segments from "&&" or a trailing '&' are dropped, so rebuilding a URL this
                // method already produced does not pile up separators.
                string[] array = url.Split(new char[] { '&' }, StringSplitOptions.RemoveEmptyEntries);
                foreach (string each in array)
                {
                    // A segment without '=' is compared by its whole text, so a bare "page" flag
                    // is removed as well.
                    string name = each.IndexOf('=') >= 0 ? each.Remove(each.IndexOf('=')) : each;
                    if (name.ToLower() != throwKey.ToLower())
                        surl = surl + each + "&";
                }
            }
            else
                surl += "?";
            return surl;
        }
       

    }

    
}
