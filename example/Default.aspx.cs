/*
 * Lists the configuration nodes and opens a dialog in DetailView for the node the user clicks. On
 * the first request Page_Load fills the list from the resource explorer. ListNodes_Click fetches
 * the same list again, finds the clicked node and keeps it in view state. Page_PreRender then
 * reads that node to fill the fax paragraph. OnPreRenderComplete walks the finished control tree
 * to mark disabled radio items.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using CALBEREL.Atlas.Visualization;
using CALBEREL.Atlas.Visualization.Wcf.Contracts;
using CALBEREL.GUI.Framework;
using CALBEREL.GUI.Framework.Web;
using CALBEREL.GUI.Web.ConfigurationBase;

namespace CALBEREL.GUI.Web.Configuration
{
    /// <summary>
    /// The host's main page: a node list; a click selects the node and shows its dialog.
    /// </summary>
    public class DefaultPage : Page, IApplicationMainFormConfiguration
    {
        protected BulletedList ListNodes;
        protected HtmlGenericControl PFax;
        protected HyperLink LinkDocumentation;
        protected Label LabelAppointmentStatuses;
        protected DetailView DetailView;

        /// <summary>
        /// Kept in ViewState so the selection survives postbacks, which means the stored object
        /// must be serializable. The value stays null until a node has been clicked.
        /// </summary>
        public IATVisualObject SelectedNodeObjectInfo
        {
            get { return (IATVisualObject)ViewState["SelectedNode"]; }
            private set { ViewState["SelectedNode"] = value; }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Dynamically added controls and event handlers are not recreated on postback, so the
            // stylesheet link and the click handler are added on every request.
            HtmlLink stylesheet = new HtmlLink { Href = ClientScript.GetWebResourceUrl(CSSServices.CssType, CSSServices.CssNamespace + "." + CSSServices.CssFile) };
            stylesheet.Attributes["rel"] = "stylesheet";
            Header.Controls.Add(stylesheet);
            ListNodes.Click += ListNodes_Click;

            // List items, the link URL and the label text persist through view state, so they are
            // filled only on the first request; if the explorer returns null they all stay empty.
            if (!IsPostBack)
            {
                IATVisualResourceContainer nodes = ((IATVisualResourceExplorerContract)new ResourceExplorer(this)).GetContextList(true, ATVisualResourceTypes.All, false);
                if (nodes != null)
                {
                    ListNodes.Items.AddRange(nodes.Objects.Cast<ATVisualObject>().Select(node => new ListItem(node.Name, node.ID)).ToArray());
                    LinkDocumentation.NavigateUrl = HelpServices.UrlDocumentation;
                    // For the status values "Free" and "Busy" this gives "Appointment statuses:
                    // Free, Busy".
                    LabelAppointmentStatuses.Text = "Appointment statuses: " + string.Join(", ", UserPresenceServices.GetAppointmentStatusList(this).Values.Cast<object>());
                }
            }
        }

        protected void Page_PreRender(object sender, EventArgs e)
        {
            // PreRender runs after the click handler, so a node clicked in this same request
            // already shows here. With no selection the paragraph is hidden, and the
            // null-conditional only makes the name empty.
            PFax.Visible = SelectedNodeObjectInfo != null;
            PFax.InnerText = "Fax " + (ConfigGroupServices.FunctionAvailable("Fax") ? "available" : "not available") + " for " + ((ATVisualObject)SelectedNodeObjectInfo)?.Name;
        }

        /// <summary>
        /// Mono's RadioButtonList does not render a disabled ListItem as disabled; render it as .NET does.
        /// </summary>
        protected override void OnPreRenderComplete(EventArgs e)
        {
            base.OnPreRenderComplete(e);
            // Depth-first walk with an explicit stack, so a deep control tree needs no recursion.
            // Running after PreRender also covers controls that were added during PreRender.
            Stack<Control> controls = new Stack<Control>(new[] { (Control)this });
            while (controls.Count > 0)
            {
                Control control = controls.Pop();
                foreach (ListItem item in (control as RadioButtonList)?.Items.Cast<ListItem>().Where(item => !item.Enabled) ?? Enumerable.Empty<ListItem>())
                {
                    item.Attributes["disabled"] = "disabled";
                }
                foreach (Control child in control.Controls)
                {
                    controls.Push(child);
                }
            }
        }

        private void ListNodes_Click(object sender, BulletedListEventArgs e)
        {
            // The node list is fetched again instead of being kept between requests. First throws
            // if no node has the clicked item's ID any more.
            ATVisualObject node = ((IATVisualResourceExplorerContract)new ResourceExplorer(this)).GetContextList(true, ATVisualResourceTypes.All, false).Objects.Cast<ATVisualObject>().First(item => item.ID == ListNodes.Items[e.Index].Value);
            SelectedNodeObjectInfo = node;
            // Connector nodes get their Connector.Properties parameter. All other nodes get their
            // Template.Fax parameter, or close the detail view when they have none.
            if (node.ObjectType == "Connector.ObjectType")
            {
                DetailView.ShowDialog("~/Dialogs/ConnectorDialog.ascx", FRWClientConnector.Instance.ActionManager.GetActionParameter("ConfigModule", "ActionManager.Connector", node.ParentID, node.ID, "Connector.Properties"));
            }
            else
            {
                TemplateParam template = FRWClientConnector.Instance.ActionManager.GetActionParameter("ConfigModule", "ActionManager.Container", node.ParentID, node.ID, "Template.Fax") as TemplateParam;
                if (template == null)
                {
                    DetailView.Close();
                }
                else
                {
                    // A clone is passed so that edits in the dialog leave the fetched parameter
                    // untouched until the dialog saves.
                    DetailView.ShowDialog("~/Dialogs/TemplateDialog.ascx", template.Clone());
                }
            }
        }
    }
}
