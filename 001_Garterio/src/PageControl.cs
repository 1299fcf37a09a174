/*
 * Renders a pager: a page and record summary, then first, previous, numbered, next and last links,
 * and an optional drop-down that navigates when changed. Every setting is kept in view state with
 * a fallback default, so values carry across postbacks. RenderContents reads Count, PageSize,
 * PageIndex and PageCount, filling in PageCount when it is 0. It builds each target URL through
 * GetPageLink or directly through ReplaceParamentFromUrl. That helper strips the page parameter
 * from PageUrl and leaves the URL ready for "name=value" to be appended. Several setters silently
 * ignore out-of-range or blank values instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.ComponentModel;

namespace Garterio
{
    [DefaultProperty("PageIndex"),
        ToolboxData("<{0}:PageControl runat=server></{0}:PageControl>")]
    public class PageControl : WebControl
    {
        /// <summary>
        /// Non-positive values are ignored by the setter, which keeps the division that computes
        /// PageCount in RenderContents from ever dividing by zero.
        /// </summary>
        [Bindable(true), Category("页面"), DefaultValue("5"), Localizable(true), Description("每页条数")]
        public int PageSize
        {
            get
            {
                if (this.ViewState["PageSize"] == null)
                {
                    return 5;
                }
                return (int)this.ViewState["PageSize"];
            }
            set
            {
                if (value > 0)
                {
                    this.ViewState["PageSize"] = value;
                }
            }
        }
        [Bindable(true), Category("页面"), DefaultValue("1"), Localizable(true), Description("当前页码")]
        public int PageIndex
        {
            get
            {
                if (this.ViewState["PageIndex"] == null)
                {
                    return 1;
                }
                return (int)this.ViewState["PageIndex"];
            }
            set
            {
                // Values outside 1..PageCount are dropped silently, so PageCount must be set
                // before PageIndex. While PageCount is 0 (computed when rendering) any value is kept.
                if (this.PageCount == 0 || (value >= 1 && value <= this.PageCount))
                {
                    this.ViewState["PageIndex"] = value;
                }
            }
        }
        /// <summary>
        /// Reads as 1 when unset, so automatic computation in RenderContents happens only after 0
        /// is assigned explicitly; negative assignments are ignored.
        /// </summary>
        [Bindable(true), Category("页面"), DefaultValue("1"), Localizable(true), Description("总页数,设为0则由系统自动计算")]
        public int PageCount
        {
            get
            {
                if (this.ViewState["PageCount"] == null)
                {
                    return 1;
                }
                return (int)this.ViewState["PageCount"];
            }
            set
            {
                if (value >= 0)
                {
                    this.ViewState["PageCount"] = value;
                }
            }
        }
        /// <summary>
        /// Total number of records; 0 makes RenderContents print NoCountString in place of the
        /// whole pager. Unset, it reads as 1, so a bare control still renders a one-page pager.
        /// Negative assignments are ignored.
        /// </summary>
        [Bindable(true), Category("页面"), DefaultValue("1"), Localizable(true), Description("数据总条数")]
        public int Count
        {
            get
            {
                if (this.ViewState["Count"] == null)
                {
                    return 1;
                }
                return (int)this.ViewState["Count"];
            }
            set
            {
                if (value >= 0)
                {
                    this.ViewState["Count"] = value;
                }
            }
        }
        /// <summary>
        /// Blank or whitespace-only names are ignored. ReplaceParamentFromUrl matches this name
        /// case-insensitively when removing the old value from the URL.
        /// </summary>
        [Bindable(true), Category("页面"), DefaultValue("page"), Localizable(true), Description("页码参数")]
        public string PageIndexParameter
        {
            get
            {
                if (this.ViewState["PageIndexParameter"] == null)
                {
                    return "page";
                }
                return (string)this.ViewState["PageIndexParameter"];
            }
            set
            {
                if (value.Trim() != string.Empty)
                {
                    this.ViewState["PageIndexParameter"] = value;
                }
            }
        }
        /// <summary>
        /// Nothing in the control ever assigns this, so it reads as the current request's address
        /// and links keep its other query parameters. Outside a request it is empty and links come
        /// out relative, as "?page=3".
        /// </summary>
        [Bindable(true), Category("页面"), DefaultValue("当前页Url"), Localizable(true), Description("页Url")]
        private string PageUrl
        {
            get
            {
                if (this.ViewState["PageUrl"] == null)
                {
                    return this.Context == null ? string.Empty : this.Context.Request.RawUrl;
                }
                return (string)this.ViewState["PageUrl"];
            }
            set
            {
                this.ViewState["PageUrl"] = value;
            }
        }
        [Bindable(true), Category("页面"), DefaultValue("true"), Localizable(true), Description("是否显示页数信息")]
        public bool ShowPageInfo
        {
            get
            {
                if (this.ViewState["ShowPageInfo"] == null)
                {
                    return true;
                }
                return (bool)this.ViewState["ShowPageInfo"];
            }
            set
            {
                this.ViewState["ShowPageInfo"] = value;
            }
        }
        [Bindable(true), Category("页面"), DefaultValue("true"), Localizable(true), Description("是否显示数据信息")]
        public bool ShowCountInfo
        {
            get
            {
                if (this.ViewState["ShowCountInfo"] == null)
                {
                    return true;
                }
                return (bool)this.ViewState["ShowCountInfo"];
            }
            set
            {
                this.ViewState["ShowCountInfo"] = value;
            }
        }
        [Bindable(true), Category("页面"), DefaultValue("true"), Localizable(true), Description("是否显示首页")]
        public bool ShowFirstPageUrl
        {
            get
            {
                if (this.ViewState["ShowFirstPageUrl"] == null)
                {
                    return true;
                }
                return (bool)this.ViewState["ShowFirstPageUrl"];
            }
            set
            {
                this.ViewState["ShowFirstPageUrl"] = value;
            }
        }
        [Bindable(true), Category("页面"), DefaultValue("true"), Localizable(true), Description("是否显示上一页")]
        public bool ShowPreviousPageUrl
        {
            get
            {
                if (this.ViewState["ShowPreviousPageUrl"] == null)
                {
                    return true;
                }
                return (bool)this.ViewState["ShowPreviousPageUrl"];
            }
            set
            {
                this.ViewState["ShowPreviousPageUrl"] = value;
            }
        }
        [Bindable(true), Category("页面"), DefaultValue("true"), Localizable(true), Description("是否显示下一页")]
        public bool ShowNextPageUrl
        {
            get
            {
                if (this.ViewState["ShowNextPageUrl"] == null)
                {
                    return true;
                }
                return (bool)this.ViewState["ShowNextPageUrl"];
            }
            set
            {
                this.ViewState["ShowNextPageUrl"] = value;
            }
        }
        [Bindable(true), Category("页面"), DefaultValue("true"), Localizable(true), Description("是否显示最后一页")]
        public bool ShowLastestPageUrl
        {
            get
            {
                if (this.ViewState["ShowLastestPageUrl"] == null)
                {
                    return true;
                }
                return (bool)this.ViewState["ShowLastestPageUrl"];
            }
            set
            {
                this.ViewState["ShowLastestPageUrl"] = value;
            }
        }
        /// <summary>
        /// Number of numbered links shown on each side of the current page, where 0 shows every
        /// page. Unset, it reads as 5.
        /// </summary>
        [Bindable(true), Category("页面"), DefaultValue("0"), Localizable(true), Description("显示相邻几页,0为全部显示")]
        public int NearPageCount
        {
            get
            {
                if (this.ViewState["NearPageCount"] == null)
                {
                    return 5;
                }
                int r = (int)this.ViewState["NearPageCount"];
                // Any negative value found in view state is treated as 0, which means all pages
                // are listed.
                if (r >= 0)
                {
                    return r;
                }
                return 0;
            }
            set
            {
                if (value >= 0)
                {
                    this.ViewState["NearPageCount"] = value;
                }
            }
        }
        /// <summary>
        /// Composite format with {0} as the page number. It is used for numbered link text and
        /// drop-down option text, but the current page in the numbered row is printed as a bare
        /// number.
        /// </summary>
        [Bindable(true), Category("页面"), DefaultValue("[{0}]"), Localizable(true), Description("数字页显示方式")]
        public string PageFormat
        {
            get
            {
                if (this.ViewState["PageFormat"] == null)
                {
                    return "[{0}]";
                }
                return (string)this.ViewState["PageFormat"];
            }
            set
            {
                this.ViewState["PageFormat"] = value;
            }
        }
        [Bindable(true), Category("页面"), DefaultValue("未找到任何记录！"), Localizable(true), Description("无记录时显示的文字")]
        public string NoCountString
        {
            get
            {
                if (this.ViewState["NoCountString"] == null)
                {
                    return "未找到任何记录！";
                }
                return (string)this.ViewState["NoCountString"];
            }
            set
            {
                this.ViewState["NoCountString"] = value;
            }
        }
        [Bindable(true), Category("页面"), DefaultValue("true"), Localizable(true), Description("是否显示下拉框")]
        public bool ShowDropDownList
        {
            get
            {
                if (this.ViewState["ShowDropDownList"] == null)
                {
                    return true;
                }
                return (bool)this.ViewState["ShowDropDownList"];
            }
            set
            {
                this.ViewState["ShowDropDownList"] = value;
            }
        }
        protected override void RenderContents(HtmlTextWriter output)
        {
            // With no records, none of the pager is written, only NoCountString.
            if (this.Count > 0)
            {
                // Ceiling division, run only when PageCount was set to 0. For Count 23 and
                // PageSize 5 it gives 22/5+1 = 5 pages, and for Count 25 it gives 24/5+1 = 5. The
                // value goes through the setter into view state, so it also bounds later PageIndex
                // assignments.
                if (this.PageCount == 0)
                {
                    this.PageCount = (this.Count - 1) / this.PageSize + 1;
                }
                if (this.ShowPageInfo)
                {
                    output.Write("第" + this.PageIndex.ToString() + "页/共" + this.PageCount.ToString() + "页");
                }
                // The comma separator appears only when both the page summary and the record
                // summary are shown.
                if (this.ShowPageInfo && this.ShowCountInfo)
                {
                    output.Write(",");
                }
                if (this.ShowCountInfo)
                {
                    output.Write("共" + this.Count.ToString() + "条记录");
                }
                if (this.ShowFirstPageUrl)
                {
                    output.Write(GetPageLink(1, "<<"));
                }
                // GetPageLink clamps its argument, so on page 1 the previous link points back at
                // page 1 rather than page 0.
                if (this.ShowPreviousPageUrl)
                {
                    output.Write(GetPageLink(this.PageIndex - 1, "<"));
                }
                // 0 lists every page from 1 to PageCount, with the current one as plain text and
                // not a link.
                if (this.NearPageCount == 0)
                {
                    for (int i = 1; i <= this.PageCount; i++)
                    {
                        if (i != this.PageIndex)
                        {
                            output.Write(GetPageLink(i, string.Format(this.PageFormat, i)));
                        }
                        else
                        {
                            output.Write(i.ToString());
                        }
                    }
                }
                else
                {
                    // Walks 2*NearPageCount+1 candidates centred on the current page and skips
                    // those outside 1..PageCount, so fewer numbers appear near either end. For
                    // PageIndex 2, NearPageCount 2 and PageCount 9, i runs from 0 to 4 and pages 1
                    // to 4 are printed.
                    for (int i = this.PageIndex - this.NearPageCount; i <= this.PageIndex + this.NearPageCount; i++)
                    {
                        if (i >= 1 && i <= this.PageCount)
                        {
                            if (i != this.PageIndex)
                            {

                                output.Write(GetPageLink(i, string.Format(this.PageFormat, i)));
                            }
                            else
                            {
                                output.Write(i.ToString());
                            }
                        }
                    }
                }
                if (this.ShowNextPageUrl)
                {
                    // On the last page GetPageLink clamps PageIndex+1 back to PageCount, so the
                    // link stays on the same page.
                    output.Write(GetPageLink(this.PageIndex + 1, ">"));
                }
                if (this.ShowLastestPageUrl)
                {
                    output.Write(GetPageLink(this.PageCount, ">>"));
                }
                if (this.ShowDropDownList)
                {
                    // Each option value is a complete URL, and the inline handler navigates
                    // straight to it on change, so choosing a page needs no postback.
                    output.Write("<select onchange='javascript:location.href=this.value;'>");
                    for (int i = 1; i <= this.PageCount; i++)
                    {
                        // The current page's option is pre-selected so the list shows where the
                        // reader is.
                        if (i == this.PageIndex)
                        {
                            output.Write("    <option value='" + ReplaceParamentFromUrl(this.PageUrl, this.PageIndexParameter) + this.PageIndexParameter + "=" + i.ToString() + "' selected='selected'>" + string.Format(PageFormat, i) + "</option>");
                        }
                        else
                        {
                            output.Write("    <option value='" + ReplaceParamentFromUrl(this.PageUrl, this.PageIndexParameter) + this.PageIndexParameter + "=" + i.ToString() + "'>" + string.Format(PageFormat, i) + "</option>");
                        }
                    }
                    output.Write("</select>");
                }
            }
            else
            {
                output.Write(this.NoCountString);
            }
        }
        /// <summary>
        /// Clamps pageIndex into 1..PageCount, then appends "name=value" to the URL from
        /// ReplaceParamentFromUrl, which ends in '?' or '&amp;'. The spaces around the anchor keep
        /// adjacent links apart in the output.
        /// </summary>
        private string GetPageLink(int pageIndex, string Descn)
        {
            if (pageIndex < 1)
            {
                pageIndex = 1;
            }
            if (pageIndex > this.PageCount)
            {
                pageIndex = this.PageCount;
            }
            return " <a href='" + ReplaceParamentFromUrl(this.PageUrl, this.PageIndexParameter) + this.PageIndexParameter + "=" + pageIndex.ToString() + "'>" + Descn + "</a> ";
        }
        /// <summary>
        /// Rebuilds url without any query pair whose name matches throwParameter, ignoring case,
        /// and ends the result with '?' or '&amp;' so that one more pair can follow. For example,
        /// "/list.aspx?cat=2&amp;Page=3" with "page" gives "/list.aspx?cat=2&amp;", and
        /// "/list.aspx" gives "/list.aspx?".
        /// </summary>
        private string ReplaceParamentFromUrl(string url, string throwParameter)
        {
            string urlStr = url;
            if (url.IndexOf('?') > 0)
            {
                // The path before '?' is kept unchanged, and the '?' is put back so the kept
                // pairs, or the new one, can follow it.
                urlStr = url.Remove(url.IndexOf('?'));
                urlStr += '?';
                url = url.Substring(url.IndexOf('?') + 1);
                // Empty segments are dropped, so "a=1&&b=2" is rebuilt as "a=1&b=2&".
                string[] list = url.Split(new char[] { '&' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < list.Length; i++)
                {
                    string tmp = list[i];
                    // A segment without '=' is taken whole as its name, so a bare "page" flag is
                    // removed too.
                    string name = tmp.IndexOf('=') >= 0 ? tmp.Remove(tmp.IndexOf('=')) : tmp;
                    // Every other pair is kept in its original order, followed by '&'.
                    if (name.ToLower() != throwParameter.ToLower())
                        urlStr = urlStr + tmp + '&';
                }
            }
            else
            {
                urlStr += "?";
            }
            return urlStr;
        }

    }
}
