/*
 * Two grid column builders that adjust how multi-select DataGrid rows render. One HTML-escapes
 * angle brackets in cells 6 and 7. The other renames known column headers to localized text. Per
 * data row, it also adds an icon to cell 6 chosen by the row's ObjectType and highlights config
 * group names in cell 7. Both pass the same column key to the base builder. Both act only on item,
 * alternating and selected rows, so header and footer rows are left as they are.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Web;
using CALBEREL.Atlas;
using CALBEREL.Atlas.Visualization.Config.ConfigGroup;
using CALBEREL.GUI.Framework.Web;
using CALBEREL.GUI.Web.ConfigurationBase;
using System.Web.UI.WebControls;

namespace CALBEREL.GUI.Web.ConfigurationBase {
    public class ColumnBuilderExtendedParameters : FRWMultiSelectColumnBuilder {
        public ColumnBuilderExtendedParameters() : base("dgmsColumn") {
        }

        /// <summary>
        /// Turning &lt; and &gt; into entities makes text such as "a&lt;b&gt;" show literally
        /// instead of being parsed as markup; the fixed indexes depend on the grid's column layout
        /// placing those values in cells 6 and 7.
        /// </summary>
        public override void ItemDataBound(DataGridItem item) {
            if (item.ItemType == ListItemType.AlternatingItem || item.ItemType == ListItemType.Item || item.ItemType == ListItemType.SelectedItem) {
                item.Cells[6].Text = item.Cells[6].Text.Replace("<", "&lt;").Replace(">", "&gt;");
                item.Cells[7].Text = item.Cells[7].Text.Replace("<", "&lt;").Replace(">", "&gt;");
            }
        }
    }

    public class ColumnBuilderUserGroupSelectionDialog : FRWMultiSelectColumnBuilder {

        public ColumnBuilderUserGroupSelectionDialog() : base("dgmsColumn") {
        }

        /// <summary>
        /// The base creates the column first, then raw header names are swapped for display text;
        /// AccountLocked becomes "*" and any unmatched header keeps its data name.
        /// </summary>
        public override void CreateDataGridColumn(DataGrid dataGrid, DataGridColumn dataGridColumn, int columnIndex) {
            base.CreateDataGridColumn(dataGrid, dataGridColumn, columnIndex);
            switch (dataGridColumn.HeaderText) {
                case "AccountLocked":
                    dataGridColumn.HeaderText = "*";
                    break;
                case "ConfigGroup":
                    dataGridColumn.HeaderText = ResX.Ids_ColumnBuilderUserGroupSelectionDialog_ColumnConfigGroup;
                    break;
                case "Name":
                    dataGridColumn.HeaderText = ResX.Ids_ColumnBuilderUserGroupSelectionDialog_ColumnName;
                    break;
                case "Department":
                    dataGridColumn.HeaderText = ResX.Ids_ColumnBuilderUserGroupSelectionDialog_ColumnDepartment;
                    break;
                default:
                    break;
            }
        }

        public override void ItemDataBound(DataGridItem item) {
            if (item.ItemType == ListItemType.AlternatingItem || item.ItemType == ListItemType.Item || item.ItemType == ListItemType.SelectedItem) {
                // Only rows bound from a DataRowView are decorated, since every lookup below reads
                // the underlying DataRow.
                if (item.DataItem is DataRowView) {
                    DataRow row = (item.DataItem as DataRowView).Row;
                    // A null ObjectType becomes empty and falls to the default case, which treats
                    // the row as a user.
                    string objectType = row.IsNull("ObjectType") ? String.Empty : (string)row["ObjectType"];
                    switch (objectType) {
                        case "Branch.ObjectType":
                        case "ConfigGroup.ObjectType":
                            // Branch and config group rows with a non-null ConfigGroup get their
                            // cell 7 text wrapped in an info span.
                            if (!row.IsNull("ConfigGroup")) {
                                item.Cells[7].Text = String.Format("<span class=\"info\">{0}</span>", item.Cells[7].Text);
                            }
                            if (objectType == "Branch.ObjectType") {
                                item.Cells[6].Controls.Add(new Image { ImageUrl = "~/graphics/org_branch.png" });
                            }
                            else {
                                item.Cells[6].Controls.Add(new Image { ImageUrl = "~/graphics/org_configgroup.png" });
                            }
                            break;
                        case "CallCenter.Queue.ObjectType":
                            item.Cells[6].Controls.Add(new Image { ImageUrl = "~/graphics/agent.svg" });
                            break;
                        default:
                            // Users get a locked or normal icon from AccountLocked, and only the
                            // locked one carries a tooltip; a null AccountLocked adds no icon at
                            // all.
                            if (!row.IsNull("AccountLocked")) {
                                item.Cells[6].Controls.Add(new Image { ImageUrl = Convert.ToBoolean(row["AccountLocked"]) ? "~/graphics/useraccountlocked.gif" : "~/graphics/user.gif", ToolTip = Convert.ToBoolean(row["AccountLocked"]) ? ResX.Ids_ColumnBuilderUserGroupSelectionDialog_UserAccountLocked : String.Empty });
                            }
                            break;
                    }
                }
            }
        }
    }
}
