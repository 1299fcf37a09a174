/*
 * A WebForms control that shows its Text in a browser alert box on each render where Text is
 * non-empty. Text is kept in ViewState, so the alert repeats on later postbacks until Text is
 * cleared.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.ComponentModel;
namespace WebControls
{
    /// <summary>
    /// 记录Alert的Text值
    /// </summary>
    [DefaultProperty("Text")]
    [ToolboxData("<{0}:Alert runat=server></{0}:Alert>")]
    public class Alert : WebControl
    {
        [Bindable(true)]
        [Category("Appearance")]
        [DefaultValue("")]
        [Localizable(true)]
        public string Text
        {
            get
            {
                String s = (String)ViewState["Text"];
                return ((s == null) ? String.Empty : s);
            }

            set
            {
                ViewState["Text"] = value;
            }
        }

        /// <summary>
        /// Overriding Render instead of RenderContents means no wrapper element is emitted, only
        /// the script. JavaScriptStringEncode escapes quotes and line breaks so the text fits
        /// inside the single-quoted literal.
        /// </summary>
        protected override void Render(HtmlTextWriter writer)
        {
            if (!String.IsNullOrEmpty(this.Text))
                writer.Write("<script language='javascript'> alert('" + HttpUtility.JavaScriptStringEncode(this.Text) + "');</script>");
        }
    } 
}
