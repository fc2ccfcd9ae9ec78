/*
 * Tests the extended settings list of the Sales group's fax template through a browser set up by
 * Global.Seed, with one DataGrid test that needs no browser. xUnit builds a new instance for each
 * test, so the constructor gives every test a fresh browser with the Sales node open. Add and
 * Click wrap the postbacks for opening the add dialog and pressing a button bar button. The last
 * test builds a grid by hand with ColumnBuilderUserGroupSelectionDialog and checks its headers,
 * icons and cell text.
 */
using System;
using System.Data;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;
using CALBEREL.Atlas.Resource;
using CALBEREL.Atlas.Server;
using CALBEREL.GUI.Web.Configuration;
using CALBEREL.GUI.Web.ConfigurationBase;
using Xunit;

namespace WebConfigurationBase.Tests
{
    public class ExtendedSettingsTests
    {
        private readonly Browser browser = new Browser(Global.Seed);

        public ExtendedSettingsTests()
        {
            browser.ClickNode("Sales");
        }

        /// <summary>
        /// First the LinkButtonAdd postback, with an empty argument. Then the name is posted in
        /// RadComboBoxName, with __EVENTTARGET naming that combo box.
        /// </summary>
        private void Add(string name)
        {
            browser.PostBack(browser.Target("LinkButtonAdd"), string.Empty);
            browser.Post("__EVENTTARGET", browser.Field("RadComboBoxName"), browser.Field("RadComboBoxName"), name);
        }

        /// <summary>
        /// The caption is the text after the last "Button" in the id. For PushButtonBarButtonApply,
        /// the last "Button" starts the "ButtonApply" part, and skipping its 6 letters gives
        /// "Apply".
        /// </summary>
        private void Click(string button)
        {
            browser.Post(browser.Field(button), button.Substring(button.LastIndexOf("Button") + 6));
        }

        [Fact]
        public void ListIsSortedEscapedAndFiltered()
        {
            // FaxHeader must come before Resolution, and the value <Sales> Fax must appear
            // HTML-encoded.
            Assert.True(browser.Html.IndexOf(">FaxHeader<") < browser.Html.IndexOf(">Resolution<"));
            Assert.Contains(">&lt;Sales&gt; Fax<", browser.Html);

            browser.Post(browser.Field("TextBoxFilter"), "Res", browser.Field("ButtonFilter"), "Filter");

            Assert.Contains(">Resolution<", browser.Html);
            Assert.DoesNotContain(">FaxHeader<", browser.Html);
        }

        [Fact]
        public void AddedSettingWithItsDefaultIsSelectedInTheList()
        {
            Add("RetryCount");
            Assert.Contains("Add extended setting", browser.Html);
            Assert.Contains("How often sending a fax is retried.<br /><br />Example: 5", browser.Html);

            browser.PostBack(browser.Target("LinkButtonSetDefault"), string.Empty);
            Click("PushButtonBarButtonApply");

            // Row's second element is the row's checkbox value, so this asserts that the new
            // RetryCount row is checked and shows its default 3.
            Assert.Contains(browser.Row("RetryCount")[1] + "\" checked=\"checked\"", browser.Html);
            Assert.Contains(">3<", browser.Html);
        }

        [Fact]
        public void MissingAndDuplicateNamesShowErrorsAndStayInTheDialog()
        {
            Add(string.Empty);
            Click("PushButtonBarButtonApply");
            Assert.Contains("Please enter the name of the setting.", browser.Html);

            // The duplicate name is posted together with Apply, and the add dialog must still be
            // open after the error.
            browser.Post(browser.Field("RadComboBoxName"), "Resolution", browser.Field("PushButtonBarButtonApply"), "Apply");
            Assert.Contains("The setting Resolution is already assigned.", browser.Html);
            Assert.Contains("Add extended setting", browser.Html);

            Click("PushButtonBarButtonCancel");
            Assert.DoesNotContain("Add extended setting", browser.Html);
            Assert.Contains(">Standard<", browser.Html);
        }

        [Fact]
        public void ModifiedValueKeepsItsAngleBrackets()
        {
            string[] row = browser.Row("FaxHeader");
            // Posting the row's checkbox and raising LinkButtonModify opens the modify dialog with
            // the value encoded in its textarea.
            browser.Post(row[0], row[1], "__EVENTTARGET", browser.Target("LinkButtonModify"));
            Assert.Contains("Modify extended setting", browser.Html);
            Assert.Contains("&lt;Sales&gt; Fax</textarea>", browser.Html);
            Assert.Contains("TextBox_HtmlEncode(", browser.Html);

            // The value uses the single angle quotation marks U+2039 and U+203A. The list must
            // then show them as encoded < and >, while the ampersand stays as posted.
            browser.Post(browser.Field("TextBoxValue"), "\u2039Big\u203A & \u2039Small\u203A", browser.Field("PushButtonBarButtonApply"), "Apply");

            Assert.Contains(">&lt;Big&gt; & &lt;Small&gt;<", browser.Html);
        }

        [Fact]
        public void RemovedRowsAreGoneAndModifyAndRemoveAreDisabledOnAnEmptyList()
        {
            string[] faxHeader = browser.Row("FaxHeader");
            Assert.DoesNotContain("aspNetDisabled", browser.Html);

            // The checkbox field is posted twice, once with each row's value, so both rows are
            // selected for LinkButtonRemove.
            browser.Post(faxHeader[0], faxHeader[1], faxHeader[0], browser.Row("Resolution")[1], "__EVENTTARGET", browser.Target("LinkButtonRemove"));
            Click("PushButtonBarButtonApply");

            Assert.DoesNotContain(">FaxHeader<", browser.Html);
            Assert.DoesNotContain(">Resolution<", browser.Html);
            // On the empty list, Target gives an empty string for both links.
            Assert.Equal("", browser.Target("LinkButtonModify"));
            Assert.Equal("", browser.Target("LinkButtonRemove"));
            // The flag is read inside SiteHost.Instance.Run and stored as AppDomain data named
            // Modified, which SiteHost.Instance.Data reads back for the assertion.
            SiteHost.Instance.Run(() => AppDomain.CurrentDomain.SetData("Modified", ((TemplateParam)AtlasServer.Instance.GetActionParameter("ActionManager.Container", Global.SalesGroup, "Template.Fax")).ExtendedSettingsModified));
            Assert.True((bool)SiteHost.Instance.Data("Modified"));
        }

        [Fact]
        public void UserGroupColumnsGetTheirHeadersIconsAndMarks()
        {
            ATResourceServices.RegisterResource(Defines.Resource.ResourceIdentifier, Defines.Resource.SatelliteAssemblyBaseName, Defines.Resource.ResourceBaseName);
            DataTable table = new DataTable();
            // The first four columns are the ones the multiselect grid hides, and the three rows
            // are a locked user, a branch and a queue.
            foreach (string column in new[] { "ObjectID", "ObjectType", "Selected", "ParentID", "AccountLocked", "Name", "Department", "ConfigGroup" })
            {
                table.Columns.Add(column);
            }
            table.Rows.Add("1", "User.ObjectType", null, null, "true", "Jane", "Sales", null);
            table.Rows.Add("2", "Branch.ObjectType", null, null, null, "Head office", null, "Default");
            table.Rows.Add("3", "CallCenter.Queue.ObjectType", null, null, null, "Hotline", null, null);
            ColumnBuilderUserGroupSelectionDialog builder = new ColumnBuilderUserGroupSelectionDialog();
            // The grid gets two template columns, then one bound column per table column, each
            // passed through the builder with its index.
            DataGrid dataGrid = new DataGrid { AutoGenerateColumns = false, DataSource = table.DefaultView };
            dataGrid.Columns.Add(new TemplateColumn());
            dataGrid.Columns.Add(new TemplateColumn());
            for (int index = 0; index < table.Columns.Count; index++)
            {
                builder.CreateDataGridColumn(dataGrid, new BoundColumn { DataField = table.Columns[index].ColumnName, HeaderText = table.Columns[index].ColumnName }, index);
            }
            dataGrid.ItemDataBound += (sender, e) => builder.ItemDataBound(e.Item);
            dataGrid.DataBind();

            // Skip(6) passes the two template columns and the four hidden columns. It leaves
            // AccountLocked, Name, Department and ConfigGroup, whose headers become "*", "Name",
            // "Department" and "Config group".
            Assert.Equal(new[] { "*", "Name", "Department", "Config group" }, dataGrid.Columns.Cast<DataGridColumn>().Skip(6).Select(column => column.HeaderText));
            // Cell 6 is the AccountLocked column, and each row must hold exactly one Image there.
            Func<int, Image> icon = item => dataGrid.Items[item].Cells[6].Controls.OfType<Image>().Single();
            Assert.Equal("~/graphics/useraccountlocked.gif", icon(0).ImageUrl);
            Assert.Equal("The user account is locked.", icon(0).ToolTip);
            Assert.Equal("~/graphics/org_branch.png", icon(1).ImageUrl);
            // Cell 7, the branch's Name, is wrapped in a span of class info.
            Assert.Equal("<span class=\"info\">Head office</span>", dataGrid.Items[1].Cells[7].Text);
            Assert.Equal("~/graphics/agent.svg", icon(2).ImageUrl);
        }
    }
}
