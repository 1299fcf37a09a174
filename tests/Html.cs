using System.IO;
using System.Web;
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

        /// <summary>
        /// Renders the control while a request for url?query is current, as during a page's request.
        /// </summary>
        public static string InRequest(Control control, string url, string query)
        {
            HttpContext.Current = new HttpContext(new HttpRequest("", url, query), new HttpResponse(TextWriter.Null));
            try
            {
                return Of(control);
            }
            finally
            {
                HttpContext.Current = null;
            }
        }
    }
}
