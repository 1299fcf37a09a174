/*
 * Renders a paging bar for an ASP.NET Web Forms page: a summary line,
 * first/previous/numbered/next/last links, a page drop-down, and a go-to-page text box with its
 * script. Every setting lives in ViewState, so it survives postbacks. Each getter supplies a
 * default when the key is unset, and setters silently drop out-of-range values. Bind assigns the
 * data properties in a fixed order because the PageIndex setter checks against PageCount. At
 * render time each link is the page URL with the page parameter stripped by
 * ReplaceParamentFromUrl, plus "parameter=number". Render then appends script functions whose
 * names are prefixed with ClientID.
 */
using System;
using System.Collections.Generic;
using System.Web.UI.WebControls;
using System.ComponentModel;
using System.Web.UI;
using System.ComponentModel.Design;
using System.Web;
using System.Text;
namespace RalraNo
{
    /// <summary>
    /// In ToolboxData, {0} is replaced with the tag prefix registered for this assembly when the
    /// control is dropped onto a page from the designer toolbox.
    /// </summary>
    [ToolboxData("<{0}:PageControl runat=server></{0}:PageControl>")]
    [DefaultProperty("PageIndex")]
    public class PageControl : WebControl
    {
        #region 数据属性
        /// <summary>
        /// 文本框ID名称
        /// </summary>
        private string TextBoxName
        {
            get
            {
                // Prefixing with ClientID keeps the id unique when several pagers are on one page.
                // The GoPage script finds the box through this same id.
                return ClientID + "_txtPageIndex";
            }
        }
        /// <summary>
        /// 跳转到指定页数的JS方法的名称
        /// </summary>
        private string GoPageIndexJsName
        {
            get
            {
                // ClientID is part of the function name, so each pager on a page emits and calls
                // its own pair of script functions instead of redefining a shared one.
                return ClientID+"GoPage";
            }
        }
        /// <summary>
        /// 判断输入是否为数字的JS方法的名称
        /// </summary>
        private string CheckIsNumberJsName
        {
            get
            {
                return ClientID+"CheckIsNumber";
            }
        }
        /// <summary>
        /// 每页数据条数
        /// </summary>
        [Category("数据")]
        [Bindable(true)]
        [Localizable(true)]
        [DefaultValue("5")]
        [Description("每页条数")]
        public int PageSize
        {
            get
            {
                // When no value was ever stored, 5 rows per page is used.
                if (ViewState["PageSize"] == null)
                {
                    return 5;
                }
                else
                    return (int)ViewState["PageSize"];
            }
            set
            {
                // Zero or negative sizes are ignored and the previous value stays. This keeps the
                // division in RenderContents from dividing by zero.
                if (value > 0)
                    ViewState["PageSize"] = value;
            }
        }
        /// <summary>
        /// 当前页数
        /// </summary>
        [Category("数据")]
        [Bindable(true)]
        [Localizable(true)]
        [DefaultValue("1")]
        [Description("当前页码")]
        public int PageIndex
        {
            get
            {
                if (ViewState["PageIndex"] == null)
                {
                    return 1;
                }
                else
                    return (int)ViewState["PageIndex"];
            }
            set
            {
                // The value is stored only while PageCount is 0 (still to be computed), or when it
                // lies in 1..PageCount; otherwise it is dropped silently. With PageCount 10,
                // assigning 12 leaves PageIndex at its old value, or 1 if unset. While PageCount
                // is 0, any number, even 0 or negative, is accepted.
                if (PageCount == 0 || (value >= 1 && value <= PageCount))
                    ViewState["PageIndex"] = value;
            }
        }
        /// <summary>
        /// 页面总数
        /// </summary>
        [Category("数据")]
        [Bindable(true)]
        [Localizable(true)]
        [DefaultValue("1")]
        [Description("总页数,设为0则由系统自动计算")]
        public int PageCount
        {
            get
            {
                if (ViewState["PageCount"] == null)
                {
                    // An unset PageCount reads as 1. A stored 0 means RenderContents will compute
                    // it from Count and PageSize.
                    return 1;
                }
                else
                    return (int)ViewState["PageCount"];
            }
            set
            {
                if (value >= 0)
                    ViewState["PageCount"] = value;
            }
        }
        /// <summary>
        /// 记录总数
        /// </summary>
        [Category("数据")]
        [Bindable(true)]
        [Localizable(true)]
        [DefaultValue("1")]
        [Description("数据总条数")]
        public int Count
        {
            get
            {
                if (ViewState["Count"] == null)
                {
                    // An unset Count reads as 1, so a control that was never bound renders one
                    // page rather than NoCountString.
                    return 1;
                }
                else
                    return (int)ViewState["Count"];
            }
            set
            {
                if (value >= 0)
                    ViewState["Count"] = value;
            }
        }
        /// <summary>
        /// 页数参数名称
        /// </summary>
        [Category("数据")]
        [Bindable(true)]
        [Localizable(true)]
        [DefaultValue("page")]
        [Description("页码参数")]
        public string PageIndexParameter
        {
            get
            {
                if (ViewState["PageIndexParameter"] == null)
                {
                    return "page";
                }
                else
                    return (string)ViewState["PageIndexParameter"];
            }
            set
            {
                // Null, empty or whitespace-only names are ignored, leaving the previous name or
                // "page".
                if (value != null && value.Trim() != String.Empty)
                    ViewState["PageIndexParameter"] = value;
            }
        }
        /// <summary>
        /// 页链接
        /// </summary>
        [Category("数据")]
        [Bindable(true)]
        [Localizable(true)]
        [DefaultValue("当前页Url")]
        [Description("页Url")]
        public string PageUrl
        {
            get
            {
                if (ViewState["PageUrl"] == null)
                {
                    // With an empty URL, ReplaceParamentFromUrl returns just "?", so links take
                    // the form "?page=3" relative to the current document.
                    return String.Empty;
                }
                else
                    return (string)ViewState["PageUrl"];
            }
            set
            {
                // Stored as given. Bind always supplies a non-empty value, falling back to the
                // request URL.
                ViewState["PageUrl"] = value;
            }
        }
        #endregion
        #region 外观属性
        /// <summary>
        /// 显示基本信息
        /// </summary>
        [Category("外观")]
        [Bindable(true)]
        [Localizable(true)]
        [DefaultValue("true")]
        [Description("是否显示基本信息")]
        public bool ShowBasicInfo
        {
            get
            {
                // Every Show* flag reads as true until it is explicitly set to false.
                if (ViewState["ShowBasicInfo"] == null)
                {
                    return true;
                }
                else
                    return (bool)ViewState["ShowBasicInfo"];
            }
            set
            {
                ViewState["ShowBasicInfo"] = value;
            }
        }
        /// <summary>
        /// 显示首页链接
        /// </summary>
        [Category("外观")]
        [Bindable(true)]
        [Localizable(true)]
        [DefaultValue("true")]
        [Description("是否显示首页")]
        public bool ShowFirstPageUrl
        {
            get
            {
                if (ViewState["ShowFirstPageUrl"] == null)
                {
                    return true;
                }
                else
                    return (bool)ViewState["ShowFirstPageUrl"];
            }
            set
            {
                ViewState["ShowFirstPageUrl"] = value;
            }
        }
        /// <summary>
        /// 显示上一页链接
        /// </summary>
        [Category("外观")]
        [Bindable(true)]
        [Localizable(true)]
        [DefaultValue("true")]
        [Description("是否显示上一页")]
        public bool ShowPreviousPageUrl
        {
            get
            {
                if (ViewState["ShowPreviousPageUrl"] == null)
                {
                    return true;
                }
                else
                    return (bool)ViewState["ShowPreviousPageUrl"];
            }
            set
            {
                ViewState["ShowPreviousPageUrl"] = value;
            }
        }
        /// <summary>
        /// 显示下一页链接
        /// </summary>
        [Category("外观")]
        [Bindable(true)]
        [Localizable(true)]
        [DefaultValue("true")]
        [Description("是否显示下一页")]
        public bool ShowNextPageUrl
        {
            get
            {
                if (ViewState["ShowNextPageUrl"] == null)
                {
                    return true;
                }
                else
                    return (bool)ViewState["ShowNextPageUrl"];
            }
            set
            {
                ViewState["ShowNextPageUrl"] = value;
            }
        }
        /// <summary>
        /// 显示末页链接
        /// </summary>
        [Category("外观")]
        [Bindable(true)]
        [Localizable(true)]
        [DefaultValue("true")]
        [Description("是否显示最后一页")]
        public bool ShowLastPageUrl
        {
            get
            {
                if (ViewState["ShowLastPageUrl"] == null)
                {
                    return true;
                }
                else
                    return (bool)ViewState["ShowLastPageUrl"];
            }
            set
            {
                ViewState["ShowLastPageUrl"] = value;
            }
        }
        /// <summary>
        /// 当前页前后各显示几个页码链接(如当前页码为5、设为2，则显示为 3 4 [5] 6 7) 0为全部显示
        /// </summary>
        [Category("数据")]
        [Bindable(true)]
        [Localizable(true)]
        [DefaultValue("0")]
        [Description("显示相邻几页,0为全部显示")]
        public int NearPageCount
        {
            get
            {
                // An unset value returns 5, so a small window of pages is shown by default. To
                // list every page, 0 has to be assigned explicitly.
                if (ViewState["NearPageCount"] == null)
                {
                    return 5;
                }
                else
                {
                    int nearPageCount = (int)ViewState["NearPageCount"];
                    // A negative stored value is reported as 0 (show all pages).
                    if (nearPageCount >= 0)
                        return nearPageCount;
                    else
                        return 0;
                }
            }
            set
            {
                if (value >= 0)
                    ViewState["NearPageCount"] = value;
            }
        }
        /// <summary>
        /// 基本信息显示方式
        /// </summary>
        [Category("外观")]
        [Bindable(true)]
        [Localizable(true)]
        [DefaultValue("第{0}页/共{1}页,共{2}条记录")]
        [Description("基本信息显示方式")]
        public string BasicInfoFormat
        {
            get
            {
                if (ViewState["BasicInfoFormat"] == null)
                {
                    // Placeholders are filled in RenderContents as {0} = PageIndex, {1} =
                    // PageCount, {2} = Count.
                    return "第{0}页/共{1}页,共{2}条记录";
                }
                else
                    return (string)ViewState["BasicInfoFormat"];
            }
            set
            {
                ViewState["BasicInfoFormat"] = value;
            }
        }
        /// <summary>
        /// 数字页显示方式
        /// </summary>
        [Category("外观")]
        [Bindable(true)]
        [Localizable(true)]
        [DefaultValue("第{0}页")]
        [Description("数字页显示方式")]
        public string PageInfoFormat
        {
            get
            {
                if (ViewState["PageInfoFormat"] == null)
                {
                    // {0} receives the page number. The result is the text of numbered links and
                    // drop-down options, but the current page is printed as a bare number.
                    return "第{0}页";
                }
                else
                    return (string)ViewState["PageInfoFormat"];
            }
            set
            {
                ViewState["PageInfoFormat"] = value;
            }
        }
        /// <summary>
        /// 记录数为零时
        /// </summary>
        [Category("外观")]
        [Bindable(true)]
        [Localizable(true)]
        [DefaultValue("未找到任何记录！")]
        [Description("无记录时显示的文字")]
        public string NoCountString
        {
            get
            {
                if (ViewState["NoCountString"] == null)
                {
                    // Written instead of the whole bar when Count is 0 or less.
                    return "未找到任何记录！";
                }
                else
                    return (string)ViewState["NoCountString"];
            }
            set
            {
                ViewState["NoCountString"] = value;
            }
        }
        /// <summary>
        /// 是否显示下拉框
        /// </summary>
        [Category("外观")]
        [Bindable(true)]
        [Localizable(true)]
        [DefaultValue("true")]
        [Description("是否显示下拉框")]
        public bool ShowDropDownList
        {
            get
            {
                if (ViewState["ShowDropDownList"] == null)
                {
                    return true;
                }
                else
                    return (bool)ViewState["ShowDropDownList"];
            }
            set
            {
                ViewState["ShowDropDownList"] = value;
            }
        }
        /// <summary>
        /// 是否显示转到第几页的文本框
        /// </summary>
        [Category("外观")]
        [Bindable(true)]
        [Localizable(true)]
        [DefaultValue("true")]
        [Description("是否显示文本框")]
        public bool ShowTextBox
        {
            get
            {
                if (ViewState["ShowTextBox"] == null)
                {
                    // Controls both the input elements in RenderContents and the script block that
                    // Render appends.
                    return true;
                }
                else
                    return (bool)ViewState["ShowTextBox"];
            }
            set
            {
                ViewState["ShowTextBox"] = value;
            }
        }
        /// <summary>
        /// "转到"这个按钮上显示的文字
        /// </summary>
        [Category("外观")]
        [Bindable(true)]
        [Localizable(true)]
        [DefaultValue("转到")]
        [Description("转到第几页的按钮上的文本")]
        public string ButtonText
        {
            get
            {
                if (ViewState["ButtonText"] == null)
                {
                    return "转到";
                }
                else
                    return (string)ViewState["ButtonText"];
            }
            set
            {
                ViewState["ButtonText"] = value;
            }
        }
        /// <summary>
        /// 在文本框里不输入数字或超出页码范围是否提示"输入错误"
        /// </summary>
        [Category("外观")]
        [Bindable(true)]
        [Localizable(true)]
        [DefaultValue("true")]
        [Description("未填入数字时，是否提示")]
        public bool ShowPrompt
        {
            get
            {
                if (ViewState["ShowPrompt"] == null)
                {
                    // When false, the generated GoPage function navigates without checking that
                    // the entered value is within 1..PageCount.
                    return true;
                }
                else
                    return (bool)ViewState["ShowPrompt"];
            }
            set
            {
                ViewState["ShowPrompt"] = value;
            }
        }
        /// <summary>
        /// 填写错误时提示的内容
        /// </summary>
        [Category("外观")]
        [Bindable(true)]
        [Localizable(true)]
        [DefaultValue("请输入正确的页码！")]
        [Description("填写错误时提示的内容")]
        public string PromptText
        {
            get
            {
                if (ViewState["PromptText"] == null)
                {
                    // Inserted into the alert call inside the GoPage script.
                    return "请输入正确的页码！";
                }
                else
                    return (string)ViewState["PromptText"];
            }
            set
            {
                ViewState["PromptText"] = value;
            }
        }
        /// <summary>
        /// 第一页显示的文本
        /// </summary>
        [Category("外观")]
        [Bindable(true)]
        [Localizable(true)]
        [DefaultValue("<<")]
        [Description("第一页显示的文本")]
        public string FirstPageText
        {
            get
            {
                if (ViewState["FirstPageText"] == null)
                {
                    // This and the other link texts become the inner content of the anchors built
                    // by GetPageLink.
                    return "<<";
                }
                else
                    return (string)ViewState["FirstPageText"];
            }
            set
            {
                ViewState["FirstPageText"] = value;
            }
        }
        /// <summary>
        /// 上一页显示的文本
        /// </summary>
        [Category("外观")]
        [Bindable(true)]
        [Localizable(true)]
        [DefaultValue("<")]
        [Description("上一页显示的文本")]
        public string PreviousPageText
        {
            get
            {
                if (ViewState["PreviousPageText"] == null)
                {
                    return "<";
                }
                else
                    return (string)ViewState["PreviousPageText"];
            }
            set
            {
                ViewState["PreviousPageText"] = value;
            }
        }
        /// <summary>
        /// 下一页显示的文本
        /// </summary>
        [Category("外观")]
        [Bindable(true)]
        [Localizable(true)]
        [DefaultValue(">")]
        [Description("下一页显示的文本")]
        public string NextPageText
        {
            get
            {
                if (ViewState["NextPageText"] == null)
                {
                    return ">";
                }
                else
                    return (string)ViewState["NextPageText"];
            }
            set
            {
                ViewState["NextPageText"] = value;
            }
        }
        /// <summary>
        /// 末页显示的文本
        /// </summary>
        [Category("外观")]
        [Bindable(true)]
        [Localizable(true)]
        [DefaultValue(">>")]
        [Description("末页显示的文本")]
        public string LastPageText
        {
            get
            {
                if (ViewState["LastPageText"] == null)
                {
                    return ">>";
                }
                else
                    return (string)ViewState["LastPageText"];
            }
            set
            {
                ViewState["LastPageText"] = value;
            }
        }
        #endregion
        /// <summary>
        /// 实现标签内的输出
        /// </summary>
        protected override void RenderContents(HtmlTextWriter output)
        {
            // Everything except NoCountString is rendered only when at least one record exists.
            if (Count > 0)
            {
                //计算出页的总数
                if (PageCount == 0)
                {
                    //给页码属性进行赋值
                    PageCount = (Count - 1) / PageSize + 1;
                }
                //一、显示记录的基本信息。
                if (ShowBasicInfo)
                {
                    // The values come from the properties at render time, so PageCount here is the
                    // computed one.
                    output.Write
                        (
                        String.Format(BasicInfoFormat,PageIndex,PageCount,Count)
                        );
                }
                //以下是页码的显示方式（中间的为数字）
                //二、显示首页
                if (ShowFirstPageUrl)
                {
                    // The first-page link always targets page 1, even when already on page 1.
                    output.Write(GetPageLink(1, FirstPageText));
                }
                //三、显示上一页
                if (ShowPreviousPageUrl)
                {
                    // On page 1 this asks for page 0, which GetPageLink clamps to 1, so the link
                    // is still rendered and points at the current page.
                    output.Write(GetPageLink(PageIndex - 1, PreviousPageText));
                }

                // Zero means every page from 1 to PageCount is listed.
                if (NearPageCount == 0)
                {
                    //五、显示中间的数字页码，显示出全部页码
                    for (int i = 1; i <= PageCount; i++)
                    {
                        // The current page is written as plain text without a link, so it is
                        // visibly marked.
                        if (i != PageIndex)
                        {
                            output.Write(GetPageLink(i, String.Format(PageInfoFormat, i)));
                        }
                        else
                        {
                            output.Write(i.ToString());
                        }
                    }
                }
                else
                {
                    //五、显示中间的数字页码，显示出相应范围的页码
                    for (int i = PageIndex-NearPageCount; i <= (PageIndex + NearPageCount); i++)
                    {
                        // Numbers outside 1..PageCount are skipped, so the window is trimmed at
                        // both ends. In the example above only pages 1 to 4 are written.
                        if (i >= 1 && i <= PageCount)
                        {
                            if (i != PageIndex)
                            {
                                output.Write(GetPageLink(i, String.Format(PageInfoFormat, i)));
                            }
                            else
                            {
                                output.Write(i.ToString());
                            }
                        }
                    }
                }
                //六、显示下一页的页码
                if (ShowNextPageUrl)
                {
                    // On the last page this asks for PageCount+1, which GetPageLink clamps back to
                    // PageCount.
                    output.Write(GetPageLink(PageIndex + 1, NextPageText));
                }
                //七、显示尾页按钮
                if (ShowLastPageUrl)
                {
                    output.Write(GetPageLink(PageCount, LastPageText));
                }
                //八、显示下拉列表
                if (ShowDropDownList)
                {
                    // Each option value is a full URL, and changing the selection navigates to it
                    // directly.
                    output.Write("<select onchange='javascript:location.href=this.value;'>");
                    for (int i = 1; i <= PageCount; i++)
                    {
                        if (i == PageIndex)
                        {
                            // The URL is built the same way as in GetPageLink, then
                            // attribute-encoded because the value sits inside single quotes. The
                            // current page's option is pre-selected.
                            output.Write("    <option value='" +
                                AttributeEncode(ReplaceParamentFromUrl(PageUrl, PageIndexParameter) +
                                PageIndexParameter + "=" + i) + "' selected='selected'>" +
                                String.Format(PageInfoFormat, i) + "</option>");
                        }
                        else
                        {
                              output.Write("    <option value='" +
                              AttributeEncode(ReplaceParamentFromUrl(PageUrl, PageIndexParameter) +
                              PageIndexParameter + "=" + i) + "'>" +
                              String.Format(PageInfoFormat, i) + "</option>");
                        }
                    }
                    output.Write("</select>");
                }
                //九、显示文本框
                if (ShowTextBox)
                {
                    // The box starts with the current page number, and each key press is routed
                    // through the CheckIsNumber function that Render emits.
                    output.Write(
                        String.Format("<input id=\"{0}\" style=\"width: 30px\" value=\"{1}\" type=\"text\" onkeypress=\"{2}()\" />", TextBoxName, PageIndex, CheckIsNumberJsName)
                        );
                    // Clicking the button calls the GoPage function, which reads the text box by
                    // TextBoxName.
                    output.Write(String.Format("<input type=\"button\" value=\"{0}\" onclick=\"{1}()\" />",
                        ButtonText, GoPageIndexJsName));
                }
            }
            //记录总数为空时显示的内容
            else
            {
                output.Write(NoCountString);
            }
        }
        /// <summary>
        /// base.Render writes the control's outer tag and calls RenderContents, so the script block
        /// follows the closing tag.
        /// </summary>
        protected override void Render(HtmlTextWriter writer)
        {
            base.Render(writer);
            // The script is emitted whenever ShowTextBox is true, including when Count is 0 and no
            // text box was rendered.
            if (ShowTextBox)
            {
                writer.WriteLine(@"
<script type=""text/javascript"">");
                writer.WriteLine(String.Format("function {0}()", CheckIsNumberJsName));
                writer.WriteLine("{");
                // Any key that is not a digit (codes 48–57), '.' (46) or Enter (13) has its
                // keyCode set to 0, which relies on the global event object.
                writer.WriteLine("    if((event.keyCode>57||event.keyCode<48)&&event.keyCode!=46&&event.keyCode!=13)");
                writer.WriteLine("          event.keyCode=0;");
                // Pressing Enter in the box triggers the same navigation as clicking the button.
                writer.WriteLine("    if(event.keyCode==13)");
                writer.WriteLine(String.Format("          {0}();", GoPageIndexJsName));
                writer.WriteLine("}");

                writer.WriteLine(String.Format("function {0}()", GoPageIndexJsName));
                writer.WriteLine("{");
                writer.WriteLine(String.Format("    var pageIndex=document.getElementById(\"{0}\").value;", TextBoxName));
                if (ShowPrompt)
                {
                    // PageCount is fixed into the script at render time. In JavaScript the
                    // comparisons coerce the text to a number, so "0" or "9" on a 5-page bar both
                    // trigger the alert.
                    writer.WriteLine(String.Format("    if(pageIndex==\"\" || pageIndex<1 || pageIndex>{0})", PageCount));
                    writer.WriteLine(String.Format("        alert(\"{0}\");", PromptText));
                    // This "else" turns the following location assignment into the alternative to
                    // the alert. Without ShowPrompt, that assignment runs unconditionally.
                    writer.WriteLine("    else");
                }

                // The base URL and parameter name sit inside a JavaScript string literal, so they
                // are escaped with JsStringEncode before the typed number is appended.
                writer.WriteLine(String.Format("        location=\"{0}{1}=\"+pageIndex;", JsStringEncode(ReplaceParamentFromUrl(PageUrl, PageIndexParameter)), JsStringEncode(PageIndexParameter)));

                writer.WriteLine("}");
                writer.WriteLine("</script>");
            }
        }
        /// <summary>
        /// Setters run in a deliberate order: PageCount must be set before PageIndex, because the
        /// PageIndex setter validates against it. Any argument a setter rejects (pageSize 0,
        /// negative count) leaves the earlier value in place.
        /// </summary>
        public void Bind(int pageIndex, int pageSize, int count, int pageCount, string pageUrl,string pageIndexParameter)
        {
            Count = count;
            PageSize = pageSize;
            // When pageCount is 0, PageIndex is stored unchecked and the page total is worked out
            // later in RenderContents.
            PageCount = pageCount;
            PageIndex = pageIndex;
            if (!string.IsNullOrEmpty(pageUrl))
            {
                PageUrl = pageUrl;
            }
            else
                PageUrl = Page.Request.Url.ToString();
            // A null or blank name is rejected by the setter, so the previous name or "page"
            // remains.
            PageIndexParameter = pageIndexParameter;
        }
        public void Bind(int pageIndex, int pageSize, int count, string pageUrl,string pageIndexParameter)
        {
            // Passing 0 as the page count makes RenderContents derive the total from count and
            // pageSize.
            Bind(pageIndex, pageSize, count, 0, pageUrl, pageIndexParameter);
        }
        #region 私有函数
        /// <summary>
        /// 获取页码的链接
        /// </summary>
        private string GetPageLink(int pageIndex,string Descn)
        {
            // Out-of-range targets are clamped rather than omitted. Previous on page 1 yields page
            // 1, and Next on page 5 of 5 yields page 5.
            if (pageIndex < 1)
                pageIndex = 1;
            if (pageIndex > PageCount)
                pageIndex = PageCount;
            return " <a href='" + AttributeEncode(ReplaceParamentFromUrl(PageUrl,PageIndexParameter) + PageIndexParameter + "=" + pageIndex) + "'>" + Descn + "</a> ";
        }
        /// <summary>
        /// 对属性值进行HTML编码(包括单引号)
        /// </summary>
        private static string AttributeEncode(string value)
        {
            // The explicit replacement ensures a single quote becomes &#39;, since callers put
            // these values inside single-quoted attributes.
            return HttpUtility.HtmlEncode(value).Replace("'", "&#39;");
        }
        /// <summary>
        /// 对JS字符串内容进行转义
        /// </summary>
        private static string JsStringEncode(string value)
        {
            StringBuilder sb = new StringBuilder(value.Length);
            foreach (char c in value)
            {
                if ((c >= 'a' && c <= 'z') || (c >= 'A' && c <= 'Z') || (c >= '0' && c <= '9') || "/:.?=-_~%,;+#!*()@$".IndexOf(c) >= 0)
                    sb.Append(c);
                else
                    sb.Append("\\u").Append(((int)c).ToString("x4"));
            }
            return sb.ToString();
        }
        /// <summary>
        /// 从一个 Url 里面删除掉相应的参数(不区分大小写) 如 http://localhost/?name=kk&page=8 去掉 page 后得到 http://localhost/?name=kk&
        /// </summary>
        /// <param name="url">如:http://localhost/?name=kk&page=8</param>
        /// <param name="throwParameter">要从url里面去掉的参数名，不区分大小写</param>
        /// <returns>去掉该参数后以 ? 或 &amp; 结尾的Url地址</returns>
        private string ReplaceParamentFromUrl(string url, string throwParameter)
        {
            string urlStr = url;
            if (url.IndexOf('?') >= 0)
            {
                urlStr = url.Remove(url.IndexOf('?'));
                urlStr += "?";
                url = url.Substring(url.IndexOf('?') + 1);
                //还有其他参数
                string[] strArray = url.Split(new char[] { '&' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < strArray.Length; i++)
                {
                    string p = strArray[i];
                    int equalsIndex = p.IndexOf('=');
                    // A piece with no '=' is treated as a name on its own, so a bare "page" is
                    // removed as well.
                    string name = equalsIndex >= 0 ? p.Remove(equalsIndex) : p;
                    //如果参数不是页码参数则保留
                    if (name.ToLower() != throwParameter.ToLower())
                        urlStr = urlStr + p + '&';
                }
            }
            else
                urlStr += "?";
            return urlStr;
        }
        #endregion
    }
}
