/*
 * Shows a modal sub-dialog that adds or edits one name/value row of the DataSet kept in the
 * session under "ExtendedSettings". The list control puts that DataSet and its flags into session
 * keys before opening this dialog. An empty "ExtendedSettings_SelectedSetting" means add mode;
 * otherwise it holds the ObjectID of the row to edit. On postback, InitializeCtrl fills the name
 * combo from the "ExtendedSettingsInfo" table, sets the mode and binds data. Apply validates the
 * input, writes the row into the session DataSet, flags the action parameter as modified and
 * returns through DetailView. The help area is rebuilt from the matching info row whenever a name
 * is shown or chosen.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Web.UI;
using CALBEREL.Atlas;
using CALBEREL.Atlas.Visualization;
using CALBEREL.GUI.Framework.Web;
using Telerik.Web.UI;


namespace CALBEREL.GUI.Web.ConfigurationBase.Controls
{
    /// <summary>
    /// Dialog zur Bearbeitung von generischen Parametern
    /// </summary>
    public class CtrlExtendedSetting : CtrlPerformAction, IPerformActionModal
    {
        #region Controls

        protected CtrlDetailHeader CtrlDetailHeader;
        protected UpdatePanel UpdatePanel;
        protected System.Web.UI.WebControls.Label LabelName;
        protected System.Web.UI.WebControls.Label LabelValue;
        protected RadComboBox RadComboBoxName;
        protected System.Web.UI.WebControls.LinkButton LinkButtonSetDefault;
        /// <summary>
        /// Page_PreRender registers a client call to TextBox_HtmlEncode for this box on submit, and
        /// TextBoxValue_TextChanged maps '‹' and '›' back to '&lt;' and '&gt;'.
        /// </summary>
        protected System.Web.UI.WebControls.TextBox TextBoxValue;
        protected System.Web.UI.WebControls.Label LabelValueHint;
        protected System.Web.UI.WebControls.Label LabelSamples;
        protected System.Web.UI.HtmlControls.HtmlGenericControl DivSamples;
        protected PushButtonBar PushButtonBar;
        protected PushButtonBarButton PushButtonBarButtonApply;
        protected PushButtonBarButton PushButtonBarButtonCancel;

        #endregion Controls


        #region private

        /// <summary>
        /// Übernahme der aktuellen Einstellungen
        /// </summary>
        private void Apply()
        {
            // The name is only trimmed. The value is trimmed and every Environment.NewLine is
            // removed, so with "\r\n" as the newline the input "  a\r\nb  " is stored as "ab".
            string name = this.RadComboBoxName.Text.Trim();
            string value = this.TextBoxValue.Text.Trim().Replace(System.Environment.NewLine, "");

            // A name that is empty after trimming shows an error and returns before any row is
            // touched, so the dialog stays open.
            if (string.IsNullOrEmpty(name))
            {
                ShowError(ResX.Ids_CtrlExtendedSetting_NameMissing);
                return;
            }

            DataSet dataSet = (DataSet)Session["ExtendedSettings"];
            // Matches the column at position 4 against the name, with single quotes doubled so
            // that O'Neil becomes 'O''Neil'. The search is limited to the session ParentID when it
            // is an ATGuid or a valid guid string; otherwise every row is searched.
            DataRow[] rows = dataSet.Tables["ExtendedSettings"].Select(dataSet.Tables["ExtendedSettings"].Columns[4].ColumnName + " = '" + name.Replace("'", "''") + "'" +
                                                                		((Session["ExtendedSettings_ParentID"] is ATGuid || ATGuid.IsValidGuid((string)Session["ExtendedSettings_ParentID"])) ? " AND " + "ParentID = '" + Session["ExtendedSettings_ParentID"] + "'" : string.Empty));

            // Whitespace or empty means add mode; any other value is the ObjectID of the row being
            // edited.
            if (string.IsNullOrWhiteSpace((string)Session["ExtendedSettings_SelectedSetting"]))
            {
                // In add mode any existing row with the same name (under the same parent, when one
                // is set) is rejected as a duplicate.
                if (rows.Length > 0)
                {
                    ShowError(ResX.Ids_CtrlExtendedSetting_ExtendedSettingAlreadyAssigned(name));
                    return;
                }
                // Neuanlagemodus
                DataRow row = dataSet.Tables["ExtendedSettings"].NewRow();
                
                    // A new row gets a fresh ObjectID, a fixed ObjectType and Selected false.
                    // ParentID is taken from the session when it is a guid; otherwise a new random
                    // guid is used.
                    row["ObjectID"] = ATGuid.NewGuid().ToString();
                    row["ObjectType"] = "ExtendedSetting";
                    row["Selected"] = false;
                if (Session["ExtendedSettings_ParentID"] is ATGuid || ATGuid.IsValidGuid((string)Session["ExtendedSettings_ParentID"]))
                    row["ParentID"] = Session["ExtendedSettings_ParentID"].ToString();
                else
                    row["ParentID"] = ATGuid.NewGuid().ToString();
                // Name and value go into positions 4 and 5, the same columns that the filter above
                // and SetDialogMode use.
                row[4] = name;
                row[5] = value;
                dataSet.Tables["ExtendedSettings"].Rows.Add(row);

                // The modified flag is set only when the action parameter implements
                // IATVisualParamObjectExtendedSettings; the row is added either way.
                IATVisualParamObjectExtendedSettings visualParameter = null;
                if ((visualParameter = ActionAdapter.GetParam() as IATVisualParamObjectExtendedSettings) != null) {
                    visualParameter.ExtendedSettingsModified = true;
                }

            }
            else
            {
                // Änderungsmodus
                if (rows.Length > 0)
                {
                    // In edit mode the name combo is disabled, so the lookup finds the stored row.
                    // Only the first match is updated, and only when the value differs, so saving
                    // an unchanged value leaves the modified flag alone. If no row matches,
                    // nothing is written but the dialog still returns.
                    if ((string)rows[0][5] != value)
                    {
                        rows[0][5] = value;

                        IATVisualParamObjectExtendedSettings visualParameter = null;
                        if ((visualParameter = ActionAdapter.GetParam() as IATVisualParamObjectExtendedSettings) != null) {
                            visualParameter.ExtendedSettingsModified = true;
                        }
                    }
                }
            }
            // Reached only after a successful add or edit; both error paths return earlier.
            this.DetailView.Return();
        }

        protected override string GetActionID()
        {
            return "NeverUsed";
        }
        protected override void InitializeCtrl()
        {
            // The combo items are cleared before refilling so repeated postbacks do not duplicate
            // them. SetHeader runs on every request, postback or not.
            if (IsPostBack)
            {
                // An empty filter selects all info rows, sorted by Name; each item uses Name as
                // both its text and its value.
                DataRow[] helpRows = ((DataSet)Session["ExtendedSettings"]).Tables["ExtendedSettingsInfo"].Select(string.Empty, "Name");
                this.RadComboBoxName.Items.Clear();      // Combobox namen aus ExtendedSettingsInfo holen
                foreach (DataRow helpRow in helpRows)
                {
                    this.RadComboBoxName.Items.Add(new RadComboBoxItem((string)helpRow["Name"], (string)helpRow["Name"]));
                }
                this.SetDialogMode();
                this.ActionAdapter.BindData();
            }
            this.SetHeader();
        }



        /// <summary>
        /// Stellt die Controls abhängig vom Modus (Hinzufügen bzw. Ändern) ein.
        /// Im Ändern-Modus werden zusätzlich die Werte der gewählten Einstellung übernommen.
        /// </summary>
        private void SetDialogMode()
        {
            DataSet dataSet = (DataSet)Session["ExtendedSettings"];
            if (string.IsNullOrWhiteSpace((string)Session["ExtendedSettings_SelectedSetting"]))
            {
                // Hinzufügen-Modus
                this.RadComboBoxName.Enabled = true;
                // The session flag comes from the list control's AllowAddCustomSettings, which is
                // stored only when Add is clicked and so is read only in add mode.
                this.RadComboBoxName.AllowCustomText = (bool)Session["ExtendedSettings_AllowAddCustomSettings"];
                this.CtrlDetailHeader.Description = ResX.Ids_CtrlExtendedSetting_CtrlDetailHeader_Description_Add;
                this.CtrlDetailHeader.Title = ResX.Ids_CtrlExtendedSetting_CtrlDetailHeader_Title_Add;
            }
            else
            {
                // Ändern-Modus
                this.RadComboBoxName.Enabled = false;
                this.CtrlDetailHeader.Description = ResX.Ids_CtrlExtendedSetting_CtrlDetailHeader_Description_Modify;
                this.CtrlDetailHeader.Title = ResX.Ids_CtrlExtendedSetting_CtrlDetailHeader_Title_Modify;

                // Finds the edited row by ObjectID, copies its name and value into the controls,
                // and shows the help for the info row whose Name matches.
                DataRow[] dr = dataSet.Tables["ExtendedSettings"].Select("ObjectID = '" + Session["ExtendedSettings_SelectedSetting"] + "'");
                if (dr.Length > 0)
                {
                    this.RadComboBoxName.Text = (string)dr[0][4];
                    this.TextBoxValue.Text = (string)dr[0][5];
                    this.SetSamples(dataSet.Tables["ExtendedSettingsInfo"].Select("Name = '" + dr[0]["Name"].ToString().Replace("'", "''") + "'"));
                }
            }
        }

        private void SetHeader()
        {
            // The help topic is cast to int from the session. A missing history clears the header
            // history; otherwise the session list replaces it.
            this.CtrlDetailHeader.HelpTopicId = (int)Session["ExtendedSettings_HelpTopicId"];
            if (Session["ExtendedSettings_History"] == null)
            {
                this.CtrlDetailHeader.HeaderHistoryDatas.Clear();
            }
            else
            {
                this.CtrlDetailHeader.HeaderHistoryDatas = (System.Collections.ArrayList)Session["ExtendedSettings_History"];
            }
        }

        /// <summary>
        /// Builds the help HTML from the first info row only. Description, predefined values and
        /// help are each used when not null or blank, and are trimmed. Text already contained in a
        /// later part is dropped: the description is skipped if the predefined values or the help
        /// contain it, and the predefined values are skipped if the help contains them. For
        /// example, description "Timeout" with help "Timeout in s" gives just "Timeout in s".
        /// Newlines become &lt;br /&gt; and the parts are joined with a double break.
        /// </summary>
        private void SetSamples(DataRow[] dataRows)
        {
            // Hilfetexte
            if (dataRows.Length > 0)
            {
                List<string> helpTexts = new List<string>();
                string description = string.Empty;
                string descriptionPredefinedValues = string.Empty;
                string help = string.Empty;

                // Beschreibung
                if (!dataRows[0].IsNull("Description") && !string.IsNullOrWhiteSpace((string)dataRows[0]["Description"]))
                {
                    description = dataRows[0]["Description"].ToString().Trim();
                }

                // Vorgabewerte
                if (!dataRows[0].IsNull("DescriptionPredefinedValues") && !string.IsNullOrWhiteSpace((string)dataRows[0]["DescriptionPredefinedValues"]))
                {
                    descriptionPredefinedValues = dataRows[0]["DescriptionPredefinedValues"].ToString().Trim();
                }

                // Example
                if (!dataRows[0].IsNull("Help") && !string.IsNullOrWhiteSpace((string)dataRows[0]["Help"]))
                {
                    help = dataRows[0]["Help"].ToString().Trim();
                }

                // Beschreibung
                if (!string.IsNullOrEmpty(description) && !descriptionPredefinedValues.Contains(description) && !help.Contains(description))
                {
                    helpTexts.Add(description.Replace(System.Environment.NewLine, "<br />"));
                }

                // Vorgabewerte
                if (!string.IsNullOrEmpty(descriptionPredefinedValues) && !help.Contains(descriptionPredefinedValues))
                {
                    helpTexts.Add(descriptionPredefinedValues.Replace(System.Environment.NewLine, "<br />"));
                }

                // Beispiel
                if (!string.IsNullOrEmpty(help))
                {
                    helpTexts.Add(help.Replace(System.Environment.NewLine, "<br />"));
                }

                // If all three texts are blank, the list is empty and Join yields an empty string
                // rather than the &nbsp; used when no info row matches.
                this.DivSamples.InnerHtml = string.Join("<br />" + "<br />", helpTexts);
                
                
            }
            else
            {
                // A non-breaking space is written when no info row matches the name.
                this.DivSamples.InnerHtml = "&nbsp;";

            }
        }

        private void CtrlDetailHeader_SaveDialog(object sender, EventArgs e)
        {
            // Saving from the header follows the same path as the Apply button.
            this.Apply();
        }

        private void CtrlDetailHeader_CloseDialog(object sender, EventArgs e)
        {
            // Closing from the header returns without writing anything.
            this.DetailView.Return();
        }

        private void LinkButtonSetDefault_Click(object sender, EventArgs e)
        {
            // Looks up the default by the combo's current text, so typed custom names work too.
            // When no info row matches, the text box is left unchanged; a DBNull default becomes
            // an empty string through ToString.
            var helpRows = ((DataSet)Session["ExtendedSettings"]).Tables["ExtendedSettingsInfo"].Select("Name = '" + this.RadComboBoxName.Text.Replace("'", "''") + "'");
            if (helpRows.Length > 0)
            {
                this.TextBoxValue.Text = helpRows[0]["DefaultValue"].ToString();
            }
        }

        /// <summary>
        /// Handlers are attached on every load, because event wiring is not kept between requests.
        /// </summary>
        protected void Page_Load(object sender, System.EventArgs e)
        {
            this.LabelName.Text = ResX.Ids_CtrlExtendedSetting_LabelName_Text;
            this.LabelSamples.Text = ResX.Ids_CtrlExtendedSetting_LabelSamples_Text;
            this.LabelValue.Text = ResX.Ids_CtrlExtendedSetting_LabelValue_Text;
            this.LabelValueHint.Text = ResX.Ids_CtrlExtendedSetting_LabelValueHint_Text;
            this.LinkButtonSetDefault.Text = ResX.Ids_CtrlExtendedSetting_LinkButtonSetDefault_Text;
            this.PushButtonBarButtonApply.Text = ResX.Ids_CtrlExtendedSetting_PushButtonBarButtonApply_Text;
            this.PushButtonBarButtonCancel.Text = ResX.Ids_CtrlExtendedSetting_PushButtonBarButtonCancel_Text;

            this.CtrlDetailHeader.SaveDialog += new System.EventHandler(this.CtrlDetailHeader_SaveDialog);
            this.CtrlDetailHeader.CloseDialog += new System.EventHandler(this.CtrlDetailHeader_CloseDialog);
            this.LinkButtonSetDefault.Click += new System.EventHandler(this.LinkButtonSetDefault_Click);
            this.PushButtonBar.Click += new System.EventHandler(this.PushButtonBar_Click);
            this.RadComboBoxName.SelectedIndexChanged += new RadComboBoxSelectedIndexChangedEventHandler(this.RadComboBoxName_SelectedIndexChanged);
            this.TextBoxValue.TextChanged += new System.EventHandler(this.TextBoxValue_TextChanged);
        }
        protected void Page_PreRender(object sender, EventArgs e)
        {
            // HtmlEncode einbinden
            CALBEREL.GUI.Framework.Web.ExtensionMethods.ExtensionMethodsScriptReferences.Add(ScriptManager.GetCurrent(this.Page).Scripts, "CALBEREL.GUI.Framework.Web.Script.HtmlEncode.js");

            // Register an on-submit statement that calls the HtmlEncode javascript function
            this.Page.ClientScript.RegisterOnSubmitStatement(typeof(CtrlExtendedSetting), "TextBoxValueOnSubmit_" + this.TextBoxValue.ClientID, "TextBox_HtmlEncode(\"" + this.TextBoxValue.ClientID + "\");");
        }

        private void PushButtonBar_Click(object sender, EventArgs e)
        {
            // Dispatches on the clicked button's ID; any other ID does nothing.
            switch (((PushButtonBarButton)sender).ID)
            {
                case "PushButtonBarButtonApply":
                    // Änderungen übernehmen
                    this.Apply();
                    break;
                case "PushButtonBarButtonCancel":
                    // Dialog ohne Änderungen schließen
                    this.DetailView.Return();
                    break;
            }
        }

        private void RadComboBoxName_SelectedIndexChanged(object sender, RadComboBoxSelectedIndexChangedEventArgs e)
        {
            // SelectedValue equals the info row's Name, because the items are built with Name as
            // both text and value.
            this.SetSamples(((DataSet)Session["ExtendedSettings"]).Tables["ExtendedSettingsInfo"].Select("Name = '" + this.RadComboBoxName.SelectedValue.Replace("'", "''") + "'"));
        }

        private void TextBoxValue_TextChanged(object sender, EventArgs e)
        {
            this.TextBoxValue.Text = this.TextBoxValue.Text.Replace('‹', '<').Replace('›', '>');
        }
        #endregion
    }
}
