/*
 * Sends a server file, named by the whole query string, as a download, or shows the error message
 * instead.
 */
using System;
using System.IO;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using CALBEREL.GUI.Web.ConfigurationBase;

namespace CALBEREL.GUI.Web.Configuration
{
    /// <summary>
    /// Sends the server file named in the query string, the link that ServerFileSystemContentProvider gives each file.
    /// </summary>
    public class WizardConnectorUploadPage : Page
    {
        protected Literal LiteralError;

        protected void Page_Load(object sender, EventArgs e)
        {
            // The whole query string is the path, not a named parameter: "?C%3A%5Cdata%5Ca.txt"
            // becomes "C:\data\a.txt".
            string path = HttpUtility.UrlDecode(Request.Url.Query.TrimStart('?'));
            byte[] bytes;
            try
            {
                bytes = new ResourceExplorer(this).GetServerFile(path);
            }
            catch (Exception exception)
            {
                LiteralError.Text = HttpUtility.HtmlEncode(exception.Message);
                // Returning before any headers are set lets the page render the error instead of a
                // file.
                return;
            }
            Response.ContentType = "application/octet-stream";
            Response.AddHeader("Content-Disposition", "attachment; filename=\"" + Path.GetFileName(path) + "\"");
            Response.BinaryWrite(bytes);
            // Response.End stops the request so that no page markup follows the file bytes.
            Response.End();
        }
    }
}
