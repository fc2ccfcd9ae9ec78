/*
 * Edits one node's fax template, meaning its integration type and extended settings.
 * InitializeCtrl copies the parameter into the controls, and Page_Load wires the filter, save and
 * close events. The add/modify handlers pass context to the extended-settings editor through
 * session keys and, once it closes, select a newly added row. Apply writes the controls back and
 * stores a copy under the node's ID. It then spreads the default group's inactive state to the
 * other templates and reopens this dialog with a fresh copy.
 */
using System;
using System.Collections;
using System.Data;
using System.Linq;
using System.Web.UI.WebControls;
using CALBEREL.Atlas.Server;
using CALBEREL.Atlas.Template;
using CALBEREL.Atlas.Visualization;
using CALBEREL.GUI.Framework.Web;
using CALBEREL.GUI.Web.ConfigurationBase.Controls;
using FunctionTypes = CALBEREL.Atlas.Visualization.Config.Template.CFGTemplateBase.FunctionTypes;

namespace CALBEREL.GUI.Web.Configuration
{
    /// <summary>
    /// The fax template dialog of a config group or branch.
    /// </summary>
    public class TemplateDialog : CtrlPerformAction
    {
        protected CtrlDetailHeader CtrlDetailHeader;
        protected PushButtonBar PushButtonBar;
        protected CtrlTemplateIntegration CtrlTemplateIntegration;
        protected CtrlExtendedSettings CtrlExtendedSettings;
        protected TextBox TextBoxFilter;
        protected Button ButtonFilter;

        /// <summary>
        /// Read through ActionAdapter on every access rather than being cached in a field.
        /// </summary>
        private TemplateParam Param => (TemplateParam)ActionAdapter.GetParam();

        protected override string GetActionID()
        {
            return "Template.Fax";
        }

        protected override void InitializeCtrl()
        {
            CtrlDetailHeader.Title = Param.Name + ": Fax";
            CtrlTemplateIntegration.Value = Param.Integration;
            CtrlExtendedSettings.ExtendedSettings = Param.ExtendedSettings;
            ActionAdapter.BindData();
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            CtrlTemplateIntegration.DisplayMode = Param.DisplayMode;
            CtrlExtendedSettings.OnAddModify += CtrlExtendedSettings_OnAddModify;
            CtrlExtendedSettings.OnAddModifyClosed += CtrlExtendedSettings_OnAddModifyClosed;
            // Builds a DataColumn.Expression-style filter that matches names starting with the
            // typed text. For example, "O'Neil" becomes "Name LIKE 'O''Neil*'", where the doubled
            // quote keeps the apostrophe inside the literal. Blank input sets Filter to null.
            ButtonFilter.Click += (s, args) => CtrlExtendedSettings.Filter = TextBoxFilter.Text.Trim().Length == 0 ? null : "Name LIKE '" + TextBoxFilter.Text.Trim().Replace("'", "''") + "*'";
            CtrlDetailHeader.SaveDialog += (s, args) => Apply();
            CtrlDetailHeader.CloseDialog += (s, args) => DetailView.Close();
            PushButtonBar.Click += (s, args) =>
            {
                // Any button other than the Apply button closes the dialog.
                if (((PushButtonBarButton)s).ID == "PushButtonBarButtonApply")
                {
                    Apply();
                }
                else
                {
                    DetailView.Close();
                }
            };
        }

        private void CtrlExtendedSettings_OnAddModify(object sender, EventArgs e)
        {
            Session["ExtendedSettings_HelpTopicId"] = 4711;
            Session["ExtendedSettings_History"] = new ArrayList { Param.Name, "Fax" };
            Session["ExtendedSettings_ParentID"] = Param.ID;
            // Saves the row count from before the editor opens so that OnAddModifyClosed can tell
            // whether a row was added. This expects Session["ExtendedSettings"] to hold a DataSet
            // with an ExtendedSettings table.
            Session["TemplateDialog_SettingsCount"] = ((DataSet)Session["ExtendedSettings"]).Tables["ExtendedSettings"].Rows.Count;
        }

        private void CtrlExtendedSettings_OnAddModifyClosed(object sender, EventArgs e)
        {
            DataTable settings = ((DataSet)Session["ExtendedSettings"]).Tables["ExtendedSettings"];
            // The unboxing throws if OnAddModify did not run first in this session. With 2 rows
            // before and 3 after, the last row is taken as the new one and becomes the selected
            // setting.
            if (settings.Rows.Count > (int)Session["TemplateDialog_SettingsCount"])
            {
                Session["ExtendedSettings_SelectedSetting"] = settings.Rows[settings.Rows.Count - 1]["ObjectID"];
            }
            CtrlExtendedSettings.ExtendedSettings = settings.DataSet;
        }

        private void Apply()
        {
            ActionAdapter.ApplyData();
            Param.Integration = (ATTemplateIntegrationTypes)CtrlTemplateIntegration.Value;
            Param.ExtendedSettings = CtrlExtendedSettings.ExtendedSettings;
            // A clone is stored so that later edits to the dialog's parameter do not change the
            // saved one.
            AtlasServer.Instance.SetActionParameter("ActionManager.Container", Param.ID, GetActionID(), Param.Clone());
            if (Param.IsDefaultConfigGroup)
            {
                // The other config groups learn whether the default function is inactive.
                foreach (ATVisualObject node in AtlasServer.Instance.Resources.Where(node => node.ID != Param.ID))
                {
                    // Only templates whose Function equals DefaultFunctionInvisible exactly are
                    // skipped, and nodes without a TemplateParam are passed over.
                    if (AtlasServer.Instance.GetActionParameter("ActionManager.Container", node.ID, GetActionID()) is TemplateParam template && template.Function != FunctionTypes.DefaultFunctionInvisible)
                    {
                        // Sets or clears only the DefaultFunctionInactive bit. For example,
                        // ConfigGroupIndividual | DefaultFunctionInactive becomes
                        // ConfigGroupIndividual once the default group is no longer
                        // ConfigGroupInactive.
                        template.Function = Param.FunctionMasked == FunctionTypes.ConfigGroupInactive ? template.Function | FunctionTypes.DefaultFunctionInactive : template.Function & ~FunctionTypes.DefaultFunctionInactive;
                    }
                }
            }
            // Reopens this same control with a fresh copy, so it shows the state just saved.
            DetailView.ShowDialog(AppRelativeVirtualPath, Param.Clone());
        }
    }
}
