/*
 * Lists extended setting rows in a multiselect grid, with links to add, modify and remove rows.
 * The DataSet, which must hold the "ExtendedSettings" and "ExtendedSettingsInfo" tables, is kept
 * in ViewState. Add and Modify copy it and the dialog flags into session keys, raise OnAddModify
 * and open CtrlExtendedSetting as a sub-dialog that edits the session copy. When the host assigns
 * ExtendedSettings again, the setter restores the saved grid page and reselects the edited row
 * from those session keys. Remove edits the grid data directly and writes it back to ViewState.
 */
using System;
using System.Collections;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using CALBEREL.Atlas;
using CALBEREL.Atlas.ExtensionMethods.Data;
using CALBEREL.Atlas.Visualization;
using CALBEREL.GUI.Framework;
using CALBEREL.GUI.Framework.Web;

namespace CALBEREL.GUI.Web.ConfigurationBase.Controls
{
    /// <summary>
	/// Control zur Darstellung von generischen Parametern
	/// </summary>
	public class CtrlExtendedSettings : UserControl
    {
        #region Controls

        protected UpdatePanel UpdatePanel;
        protected CtrlDataGridMultiselect CtrlDataGridMultiselect;
        protected LinkButton LinkButtonModify;
        protected LinkButton LinkButtonAdd;
        protected LinkButton LinkButtonRemove;

        #endregion Controls

        #region public
        /// <summary>
        /// Event das ausgelöst wird kurz bevor der Subdialog CtrlExtendedSetting angezeigt wird
        /// </summary>
        public event EventHandler OnAddModify;

        /// <summary>
        /// Raised from Page_Load when a handler is attached and the enclosing DetailView reports a
        /// return from a sub-dialog.
        /// </summary>
        public event EventHandler OnAddModifyClosed;

        /// <summary>
        /// Ermöglicht hinzufügen von neuen Parametern
        /// </summary>
        public bool AllowAdd
        {
            set { this.LinkButtonAdd.Visible = value; }
            get { return this.LinkButtonAdd.Visible; }
        }

        /// <summary>
        /// Ermöglicht die Eingabe von eigenen Namen für Parameter
        /// </summary>
        public bool AllowAddCustomSettings
        {
            // The value is kept in ViewState; the getter stores and returns true when nothing was
            // set.
            set { this.ViewState["AllowAddCustomSettings"] = value; }
            get
            {
                if (this.ViewState["AllowAddCustomSettings"] == null)
                {
                    this.ViewState["AllowAddCustomSettings"] = true;
                }
                return (bool)this.ViewState["AllowAddCustomSettings"];
            }
        }

        /// <summary>
        /// Ermöglicht das Löschen von Parameters
        /// </summary>
        public bool AllowRemove
        {
            set { this.LinkButtonRemove.Visible = value; }
            get { return this.LinkButtonRemove.Visible; }
        }

        /// <summary>
        /// Das Dataset. Es enthält ExtendedSettings und ExtendedSettingsInfo
        /// </summary>
        public DataSet ExtendedSettings
        {
            get { return (DataSet)this.ViewState["ExtendedSettings"]; }
            set
            {
                // Rejects null or a DataSet missing either table before anything is stored.
                if (value == null || !value.Tables.Contains("ExtendedSettings") || !value.Tables.Contains("ExtendedSettingsInfo"))
                {
					throw new Exception("Es muss ein DataSet angegeben werden, welches die Tabellen " +
											"\"" + "ExtendedSettings" + "\" und " + "\"" + "ExtendedSettingsInfo" + "\"" +
											" enthält.");
                }
                this.ViewState["ExtendedSettings"] = value;

                // Sorts the grid view ascending by the column at position 4, then fills the grid
                // with the position of the "ExtendedSettings" table within the DataSet.
                value.Tables["ExtendedSettings"].DefaultView.Sort = value.Tables["ExtendedSettings"].Columns[4].ColumnName + " ASC";
                this.CtrlDataGridMultiselect.Fill(value, value.Tables.Cast<DataTable>().Select((DataTable dataTable, int index) => new { Index = index, dataTable.TableName }).FirstOrDefault((t) => t.TableName.Equals("ExtendedSettings")).Index);

                // The page saved by Add or Modify is applied once, and the key is removed in
                // finally so later assignments do not reuse it. Errors thrown by the grid are
                // ignored.
                if (this.Session["ExtendedSettings_CurrentSelectedPage"] != null)
                {
                    try
                    {
                        this.CtrlDataGridMultiselect.CurrentSelectedPage = (int)this.Session["ExtendedSettings_CurrentSelectedPage"];
                    }
                    catch
                    {
                        // in der CtrlDataGridMultiselect geworfene Exception .........
                    }
                    finally
                    {
                        this.Session.Remove("ExtendedSettings_CurrentSelectedPage");
                    }
                }

                // After Modify the key holds an ObjectID and after Add it is empty. The filter
                // matches it against either column 4 or ObjectID, and the first match becomes the
                // only selected item.
                if (!string.IsNullOrWhiteSpace((string)this.Session["ExtendedSettings_SelectedSetting"]))
                {
                    DataRow[] rows = value.Tables["ExtendedSettings"].Select(value.Tables["ExtendedSettings"].Columns[4].ColumnName + " = '" + this.Session["ExtendedSettings_SelectedSetting"] + "'" + " OR " +
                                                                             "ObjectID = '" + this.Session["ExtendedSettings_SelectedSetting"] + "'");
                    if (rows.Length > 0)
                    {
                        this.CtrlDataGridMultiselect.UnSelectAllItems();
                        this.CtrlDataGridMultiselect.SelectItems(new ATGuidCollection(new string[] { rows[0]["ObjectID"].ToString() }));
                    }
                }
            }
        }

        /// <summary>
        /// Die Info-Tabelle mit entsprechenden Attributen
        /// </summary>
        public DataSet ExtendedSettingsInfo
        {
            get
            {
                DataSet dataSet = null;
                if ((dataSet = (DataSet)this.ViewState["ExtendedSettings"]) != null)
                {
                    // Clone copies the schema without data. Dropping "ExtendedSettings" and
                    // importing the info rows yields a DataSet holding only the info table. The
                    // getter returns null when nothing is stored.
                    DataSet result = dataSet.Clone();
                    result.Tables.Remove("ExtendedSettings");
                    foreach (DataRow row in dataSet.Tables["ExtendedSettingsInfo"].Rows)
                    {
                        // nur einen Teil importieren
                        result.Tables["ExtendedSettingsInfo"].ImportRow(row);
                    }
                    return result;
                }
                return null;
            }
            set
            {
				// Throws when the info table is missing. The stored info rows are replaced only
				// when a DataSet is already in ViewState; otherwise the value is ignored, so
				// ExtendedSettings must be assigned first.
				if (value == null || !value.Tables.Contains("ExtendedSettingsInfo"))
				{
					throw new Exception("Es muss ein DataSet angegeben werden, welches die Tabelle " +
											"\"" + "ExtendedSettingsInfo" + "\"" +
											" enthält.");
				}
			
				DataSet dataSet = null;
                if ((dataSet = (DataSet)this.ViewState["ExtendedSettings"]) != null)
                {
	                dataSet.Tables["ExtendedSettingsInfo"].Clear();
                    foreach (DataRow row in value.Tables["ExtendedSettingsInfo"].Rows)
                    {
                        dataSet.Tables["ExtendedSettingsInfo"].ImportRow(row);
                    }
                    this.ViewState["ExtendedSettings"] = dataSet;
                }
            }
        }


        /// <summary>
        /// Liefert bzw. setzt den Filter (SQL-WHERE-Syntax).
        /// </summary>
        public string Filter
        {
            get
            {
                return this.CtrlDataGridMultiselect.GetFilter();
            }
            set
            {
                // The setter also keeps the filter in ViewState, but the getter reads it back from
                // the grid.
                this.ViewState["Filter"] = value;
                this.CtrlDataGridMultiselect.SetFilter(value);
            }
        }
        #endregion

        #region private

        /// <summary>
        /// Hinzuügen eines neuen Parameters
        /// </summary>
        /// <param name="sender">Referenz auf Object was das Event ausgelöst hat</param>
        /// <param name="e">Parameter</param>
        protected void LinkButtonAdd_Click(object sender, EventArgs e)
        {
            // The dialog reads these keys: the empty SelectedSetting selects add mode, and the
            // saved page is restored by the ExtendedSettings setter.
            this.Session["ExtendedSettings"] = this.ViewState["ExtendedSettings"];
            this.Session["ExtendedSettings_AllowAddCustomSettings"] = this.AllowAddCustomSettings;
            this.Session["ExtendedSettings_CurrentSelectedPage"] = this.CtrlDataGridMultiselect.CurrentSelectedPage;
            this.Session["ExtendedSettings_SelectedSetting"] = string.Empty;
            if (this.OnAddModify != null)
            {
                this.OnAddModify(this, System.EventArgs.Empty);
            }

            DetailView.Find(this).ShowSubDialog("~/WebConfigurationBaseControls/CtrlExtendedSetting.ascx", null, null, true);
        }

        /// <summary>
        /// Ändern eines bestehenden Parameters
        /// </summary>
        /// <param name="sender">Referenz auf Object was das Event ausgelöst hat</param>
        /// <param name="e">Parameter</param>
        protected void LinkButtonModify_Click(object sender, EventArgs e)
        {
            // Only the first entry from the Hashtable enumerator is edited. Hashtable order is not
            // defined, so with several rows selected, which one opens is not tied to the order of
            // selection. Each entry's value is the selected DataRow.
            Hashtable items = this.CtrlDataGridMultiselect.GetSelectedItemGuids();
            if (items.Count > 0)
            {
                IDictionaryEnumerator en = items.GetEnumerator();
                if (en.MoveNext())
                {
                    DataRow row = (DataRow)en.Value;
                    this.Session["ExtendedSettings"] = this.ViewState["ExtendedSettings"];
                    this.Session["ExtendedSettings_CurrentSelectedPage"] = this.CtrlDataGridMultiselect.CurrentSelectedPage;
                    // The ObjectID puts the dialog into edit mode. AllowAddCustomSettings is not
                    // stored here because the dialog reads it only in add mode.
                    this.Session["ExtendedSettings_SelectedSetting"] = (string)row["ObjectID"];

                    if (this.OnAddModify != null)
                    {
                        this.OnAddModify(this, System.EventArgs.Empty);
                    }

                    DetailView.Find(this).ShowSubDialog("~/WebConfigurationBaseControls/CtrlExtendedSetting.ascx", null, null, true);
                }
            }
        }

        /// <summary>
        /// Löschen eines Parameters
        /// </summary>
        /// <param name="sender">Referenz auf Object was das Event ausgelöst hat</param>
        /// <param name="e">Parameter</param>
        protected void LinkButtonRemove_Click(object sender, EventArgs e)
        {
            Hashtable items = this.CtrlDataGridMultiselect.GetSelectedItemGuids();
            if (items.Count > 0)
            {
                // Removes the selected rows through the grid, selects the first item and writes
                // the grid's DataSet back to ViewState, so the next Add or Modify passes on the
                // reduced data.
                this.CtrlDataGridMultiselect.RemoveRows(items);		// Löschen
                this.CtrlDataGridMultiselect.SelectByItemIndex(0);
				this.ViewState["ExtendedSettings"] = this.CtrlDataGridMultiselect.DataSet;
				this.CtrlDataGridMultiselect.DataBind();

				FRWActionAdapter fRWActionAdapter = null;
				// The modified flag is set only when the current dialog has an action adapter
				// whose parameter implements IATVisualParamObjectExtendedSettings.
				if ((fRWActionAdapter = DetailView.CurrentDialogActionAdapter) != null)
				{
					IATVisualParamObjectExtendedSettings visualParameter = null;
					if ((visualParameter = fRWActionAdapter.GetParam() as IATVisualParamObjectExtendedSettings) != null)
					{
						visualParameter.ExtendedSettingsModified = true;
					}
				}				
            }
        }

		protected void Page_Load(object sender, System.EventArgs e)
		{
			this.LinkButtonAdd.Text = ResX.Ids_CtrlExtendedSettings_LinkButtonAdd_Text;
			this.LinkButtonModify.Text = ResX.Ids_CtrlExtendedSettings_LinkButtonModify_Text;
			this.LinkButtonRemove.Text = ResX.Ids_CtrlExtendedSettings_LinkButtonRemove_Text;

			this.LinkButtonAdd.Click += new System.EventHandler(this.LinkButtonAdd_Click);
			this.LinkButtonModify.Click += new System.EventHandler(this.LinkButtonModify_Click);
			this.LinkButtonRemove.Click += new System.EventHandler(this.LinkButtonRemove_Click);

			this.CtrlDataGridMultiselect.SetColumnBuilder(new ColumnBuilderExtendedParameters());
			this.CtrlDataGridMultiselect.ShowSymbol = false;

            if (this.OnAddModifyClosed != null)
            {
                DetailView detailView = null;
                // Skipped when DetailView.Find returns null or the request did not come back from
                // a sub-dialog.
                if ((detailView = DetailView.Find(this)) != null && detailView.ReturnedFromSubDialog == true)
                {
                    this.OnAddModifyClosed(this, System.EventArgs.Empty);
                }
            }
        }

        protected void Page_PreRender(object sender, EventArgs e)
        {
            DataTable dataTable = null;
            // Modify and Remove are enabled only when the grid has a DataSet with an
            // "ExtendedSettings" table and Rows.Undeleted() yields at least one row. In every
            // other case both are disabled, and Add is left unchanged.
            if (this.CtrlDataGridMultiselect.DataSet != null && (dataTable = this.CtrlDataGridMultiselect.DataSet.Tables["ExtendedSettings"]) != null && dataTable.Rows != null && dataTable.Rows.Undeleted().Count() > 0)
            {
                this.LinkButtonModify.Enabled = true;
                this.LinkButtonRemove.Enabled = true;
            }
            else
            {
                this.LinkButtonModify.Enabled = false;
                this.LinkButtonRemove.Enabled = false;
            }
        }
        #endregion
    }    
}
