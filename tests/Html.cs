using System.IO;
using System.Web.UI;

namespace Tests
{
    /// <summary>
    /// Renders a control as an ASP.NET page does, through RenderControl into an HtmlTextWriter.
    /// </summary>
    static class Html
    {
        public static string Of(Control control)
        {
            StringWriter text = new StringWriter();
            control.RenderControl(new HtmlTextWriter(text));
            return text.ToString();
        }
    }
}
