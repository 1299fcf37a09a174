/*
 * Shows its Text in a browser alert box by writing an inline script, and writes nothing at all
 * when Text is empty. Render does not call the base method, so no wrapping tag is produced.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
namespace RalraNo
{
    [ToolboxData("<{0}:Prompt runat=server></{0}:Prompt>")]
    [DefaultProperty("Text")]
    public class Prompt : WebControl
    {
        [
        Category("Appearance"),
        DefaultValue(""),
        Localizable(true),
        Bindable(true)
        ]
        public string Text
        {
            get
            {
                string s = (string)ViewState["Text"];
                return ((s == null) ? String.Empty : s);
            }
 
            set
            {
                ViewState["Text"] = value;
            }
        }
        protected override void Render(HtmlTextWriter writer)
        {
            // JavaScriptStringEncode escapes quotes and other special characters, so the text
            // cannot end the single-quoted script string early.
            if (!String.IsNullOrEmpty(Text))
                writer.Write("<script language='javascript'> alert('" + HttpUtility.JavaScriptStringEncode(Text) + "');</script>");
        }
    }
}
