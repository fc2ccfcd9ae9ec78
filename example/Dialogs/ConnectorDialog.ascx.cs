/*
 * Shows a connector's header and lets the user list what a path resolves to, either on the server
 * file system or in the directory service. InitializeCtrl fills the header and prefills the path
 * with the connector's AD binding. Each button builds a content provider and hands it to List,
 * which renders the read permission, the directories and the files as HTML, or shows the exception
 * message.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI.WebControls;
using CALBEREL.Atlas.Visualization.Config.Connector;
using CALBEREL.GUI.Framework.Web;
using CALBEREL.GUI.Web.ConfigurationBase;
using Telerik.Web.UI.Widgets;

namespace CALBEREL.GUI.Web.Configuration
{
    /// <summary>
    /// The connector dialog: lists what the content providers resolve for a path, as a file explorer would.
    /// </summary>
    public class ConnectorDialog : CtrlPerformAction
    {
        protected CtrlDetailHeader CtrlDetailHeader;
        protected TextBox TextBoxPath;
        protected Button ButtonFileSystem;
        protected Button ButtonDirectoryService;
        protected Literal LiteralItems;

        protected override string GetActionID()
        {
            // Must match the action ID the main page uses to fetch this connector's parameter.
            return "Connector.Properties";
        }

        protected override void InitializeCtrl()
        {
            CFGConnectorParam connector = (CFGConnectorParam)ActionAdapter.GetParam();
            CtrlDetailHeader.Title = connector.Name;
            CtrlDetailHeader.Description = ConnectorServices.GetDCObjectInfoForDetailHeader(connector.DCObjectInfo);
            TextBoxPath.Text = connector.ADAccess.Binding;
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            CtrlDetailHeader.CloseDialog += (s, args) => DetailView.Close();
            // Handlers are attached on every load because delegates are not kept across postbacks.
            // The pattern "*" makes the file system provider match every file.
            ButtonFileSystem.Click += (s, args) => List(new ServerFileSystemContentProvider(Context, new[] { "*" }, null, null, null, null, null));
            ButtonDirectoryService.Click += (s, args) => List(new ServerADContentProvider(Context, null, null, null, null, null, null));
        }

        private void List(FileBrowserContentProvider provider)
        {
            try
            {
                string path = TextBoxPath.Text.Trim();
                // Directories come from the root tree and files come from the resolved directory,
                // both for the same trimmed path.
                DirectoryItem tree = provider.ResolveRootDirectoryAsTree(path);
                DirectoryItem directory = provider.ResolveDirectory(path);
                // Paths, names and URLs are HTML-encoded, and a file whose Url is null gets no
                // link.
                LiteralItems.Text = "<p class=\"read\">" + (provider.CheckReadPermissions(path) ? "Readable" : "Not readable") + "</p>" +
                    "<ul class=\"directories\">" + string.Concat(tree.Directories.Select(item => "<li>" + HttpUtility.HtmlEncode(item.Path) + "</li>")) + "</ul>" +
                    "<ul class=\"files\">" + string.Concat(directory.Files.Select(item => "<li>" + HttpUtility.HtmlEncode(item.Name) + (item.Url == null ? string.Empty : " <a href=\"" + HttpUtility.HtmlAttributeEncode(item.Url) + "\">upload</a>") + "</li>")) + "</ul>";
            }
            catch (Exception exception)
            {
                // Clearing the output keeps an earlier listing from standing next to the error
                // message.
                LiteralItems.Text = string.Empty;
                ShowError(exception.Message);
            }
        }
    }
}
