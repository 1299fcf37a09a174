/*
 * Renders its Text, kept in view state, as a script block that pops up a browser alert, and writes
 * nothing when Text is empty.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.ComponentModel;

namespace Garterio
{
    [DefaultProperty("Text"), ToolboxData("<{0}:Alert runat=server></{0}:Alert>")]
    public class Alert : WebControl
    {
        [Bindable(true), Category("Appearance"), DefaultValue(""), Localizable(true)]
        public string Text
        {
            get
            {
                String s = (String)ViewState["Text"];
                // A missing view-state entry reads as an empty string, so Render's single
                // emptiness check covers both unset and cleared text.
                return ((s == null) ? String.Empty : s);
            }
            set
            {
                ViewState["Text"] = value;
            }
        }

        protected override void Render(HtmlTextWriter writer)
        {
            if (!string.IsNullOrEmpty(this.Text))
                writer.Write("<script language='javascript'> alert('" + HttpUtility.JavaScriptStringEncode(this.Text) + "');</script>");
        }

    }
}
