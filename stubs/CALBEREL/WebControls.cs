// Stand-in for the maker's CALBEREL.GUI.Framework.Web controls (dialog host, dialog base, action
// adapter, detail header, button bar, multiselect grid, script helpers): plain but working.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using CALBEREL.Atlas;

namespace CALBEREL.GUI.Framework.Web
{
    /// <summary>Shows one dialog at a time; sub-dialogs stack on the dialog that opened them (kept in the session).</summary>
    public class DetailView : Control, INamingContainer
    {
        [Serializable]
        private class Dialog
        {
            public string Path;
            public FRWActionAdapter ActionAdapter;
        }

        private static List<Dialog> Dialogs
        {
            get
            {
                List<Dialog> dialogs = HttpContext.Current.Session["DetailView_Dialogs"] as List<Dialog>;
                if (dialogs == null)
                {
                    HttpContext.Current.Session["DetailView_Dialogs"] = dialogs = new List<Dialog>();
                }
                return dialogs;
            }
        }

        /// <summary>The action adapter of the dialog shown now.</summary>
        public static FRWActionAdapter CurrentDialogActionAdapter => HttpContext.Current?.Session == null ? null : Dialogs.LastOrDefault()?.ActionAdapter;

        public bool ReturnedFromSubDialog { get; private set; }

        public static DetailView Find(Control control)
        {
            while (control != null && !(control is DetailView))
            {
                control = control.Parent;
            }
            return (DetailView)control;
        }

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            Show(false);
        }

        public void ShowDialog(string path, object param)
        {
            Dialogs.Clear();
            Dialogs.Add(new Dialog { Path = path, ActionAdapter = new FRWActionAdapter(param) });
            Show(true);
        }

        public void ShowSubDialog(string path, object param, object tag, bool modal)
        {
            Dialogs.Add(new Dialog { Path = path, ActionAdapter = new FRWActionAdapter(param ?? CurrentDialogActionAdapter?.GetParam()) });
            Show(true);
        }

        public void Return()
        {
            Dialogs.RemoveAt(Dialogs.Count - 1);
            ReturnedFromSubDialog = true;
            Show(true);
        }

        public void Close()
        {
            Dialogs.Clear();
            Show(false);
        }

        private void Show(bool initialize)
        {
            Controls.Clear();
            Dialog dialog = Dialogs.LastOrDefault();
            if (dialog != null)
            {
                Control control = Page.LoadControl(dialog.Path);
                control.ID = "Dialog" + Dialogs.Count;
                if (control is CtrlPerformAction ctrlPerformAction)
                {
                    ctrlPerformAction.Initialize = initialize;
                }
                Controls.Add(control);
            }
        }
    }

    public interface IPerformActionModal
    {
    }

    /// <summary>Base of a dialog: initialized once, on the request that shows it.</summary>
    public abstract class CtrlPerformAction : UserControl
    {
        private string error;

        internal bool Initialize { get; set; }

        public event EventHandler BeforeInitializeCtrl;
        public event EventHandler AfterInitializeCtrl;

        public FRWActionAdapter ActionAdapter => DetailView.CurrentDialogActionAdapter;

        public DetailView DetailView => DetailView.Find(this);

        protected abstract string GetActionID();

        protected abstract void InitializeCtrl();

        public void ShowError(string message)
        {
            error = message;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (Initialize)
            {
                Initialize = false;
                ActionAdapter.ClearMappings();
                BeforeInitializeCtrl?.Invoke(this, EventArgs.Empty);
                InitializeCtrl();
                AfterInitializeCtrl?.Invoke(this, EventArgs.Empty);
            }
        }

        protected override void Render(HtmlTextWriter writer)
        {
            if (error != null)
            {
                writer.Write("<div class=\"error\">" + HttpUtility.HtmlEncode(error) + "</div>");
            }
            base.Render(writer);
        }
    }

    /// <summary>Holds the param of a dialog and maps its properties to controls.</summary>
    [Serializable]
    public class FRWActionAdapter
    {
        private readonly object param;
        private readonly List<FRWParamMapping> mappings = new List<FRWParamMapping>();

        public FRWActionAdapter(object param)
        {
            this.param = param;
        }

        public object GetParam() { return param; }

        public void AddParamMapping(FRWParamMapping mapping) { mappings.Add(mapping); }

        internal void ClearMappings() { mappings.Clear(); }

        /// <summary>Shows the mapped properties of the param in their controls.</summary>
        public void BindData()
        {
            foreach (FRWParamMapping mapping in mappings)
            {
                mapping.Control.Value = Convert.ToString(param.GetType().GetProperty(mapping.PropertyName).GetValue(param));
            }
        }

        /// <summary>Writes the values of the mapped controls back to the param (the dialog is applied).</summary>
        public void ApplyData()
        {
            foreach (FRWParamMapping mapping in mappings)
            {
                System.Reflection.PropertyInfo property = param.GetType().GetProperty(mapping.PropertyName);
                string value = mapping.Control.Value;
                property.SetValue(param, property.PropertyType.IsEnum ? Enum.Parse(property.PropertyType, value) : Convert.ChangeType(value, property.PropertyType));
            }
        }
    }

    [Serializable]
    public class FRWParamMapping
    {
        public FRWParamMapping(string propertyName, FRWMappingRadioButtonList control, object tag)
        {
            PropertyName = propertyName;
            Control = control;
        }

        public string PropertyName { get; }
        public FRWMappingRadioButtonList Control { get; }
    }

    /// <summary>Maps a radio button list, found again by its unique id on later requests.</summary>
    [Serializable]
    public class FRWMappingRadioButtonList
    {
        private readonly string uniqueID;

        public FRWMappingRadioButtonList(RadioButtonList radioButtonList)
        {
            uniqueID = radioButtonList.UniqueID;
        }

        private RadioButtonList RadioButtonList => (RadioButtonList)((Page)HttpContext.Current.Handler).FindControl(uniqueID);

        public string Value
        {
            get { return RadioButtonList.SelectedValue; }
            set { RadioButtonList.SelectedValue = value; }
        }
    }

    public class CtrlDetailHeader : WebControl, IPostBackEventHandler
    {
        public event EventHandler SaveDialog;
        public event EventHandler CloseDialog;

        public string Title
        {
            get { return (string)ViewState["Title"]; }
            set { ViewState["Title"] = value; }
        }

        public string Description
        {
            get { return (string)ViewState["Description"]; }
            set { ViewState["Description"] = value; }
        }

        public int HelpTopicId
        {
            get { return (int)(ViewState["HelpTopicId"] ?? 0); }
            set { ViewState["HelpTopicId"] = value; }
        }

        public ArrayList HeaderHistoryDatas
        {
            get { return (ArrayList)(ViewState["HeaderHistoryDatas"] ?? (ViewState["HeaderHistoryDatas"] = new ArrayList())); }
            set { ViewState["HeaderHistoryDatas"] = value; }
        }

        public bool SaveSymbol
        {
            get { return (bool)(ViewState["SaveSymbol"] ?? true); }
            set { ViewState["SaveSymbol"] = value; }
        }

        protected override HtmlTextWriterTag TagKey => HtmlTextWriterTag.Div;

        protected override void RenderContents(HtmlTextWriter writer)
        {
            writer.Write("<div class=\"history\">" + HttpUtility.HtmlEncode(string.Join(" > ", HeaderHistoryDatas.Cast<object>())) + "</div>");
            writer.Write("<h2>" + HttpUtility.HtmlEncode(Title) + "</h2><div class=\"description\">" + Description + "</div>");
            if (SaveSymbol)
            {
                writer.Write("<a class=\"save\" href=\"" + Page.ClientScript.GetPostBackClientHyperlink(this, "Save") + "\">Save</a> ");
            }
            writer.Write("<a class=\"close\" href=\"" + Page.ClientScript.GetPostBackClientHyperlink(this, "Close") + "\">Close</a>");
            writer.Write(" <span class=\"help\">Help topic " + HelpTopicId + "</span>");
        }

        public void RaisePostBackEvent(string eventArgument)
        {
            (eventArgument == "Save" ? SaveDialog : CloseDialog)?.Invoke(this, EventArgs.Empty);
        }
    }

    public class PushButtonBarButton : Button
    {
    }

    /// <summary>A bar of buttons; a click raises <see cref="Click"/> with the button as sender.</summary>
    public class PushButtonBar : Panel
    {
        public event EventHandler Click;

        public IEnumerable<PushButtonBarButton> Buttons => Controls.OfType<PushButtonBarButton>();

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            foreach (PushButtonBarButton button in Buttons)
            {
                button.Click += (sender, args) => Click?.Invoke(sender, args);
            }
        }
    }

    public class FRWMultiSelectColumnBuilder
    {
        private readonly string cssClass;

        public FRWMultiSelectColumnBuilder(string cssClass)
        {
            this.cssClass = cssClass;
        }

        public virtual void CreateDataGridColumn(DataGrid dataGrid, DataGridColumn dataGridColumn, int columnIndex)
        {
            dataGridColumn.ItemStyle.CssClass = cssClass;
            dataGrid.Columns.Add(dataGridColumn);
        }

        public virtual void ItemDataBound(DataGridItem item)
        {
        }
    }

    /// <summary>
    /// A grid over one table's default view: cell 0 selects, cell 1 is the symbol, then one cell per
    /// table column (ObjectID, ObjectType, Selected and ParentID hidden). Bound anew on each request.
    /// </summary>
    public class CtrlDataGridMultiselect : WebControl, IPostBackDataHandler, IPostBackEventHandler
    {
        private static readonly string[] HiddenColumns = { "ObjectID", "ObjectType", "Selected", "ParentID" };
        private const int PageSize = 10;

        private FRWMultiSelectColumnBuilder columnBuilder = new FRWMultiSelectColumnBuilder(null);
        private readonly DataGrid dataGrid = new DataGrid { AutoGenerateColumns = false, AllowPaging = true, PageSize = PageSize, EnableViewState = false, PagerStyle = { Visible = false } };

        public bool ShowSymbol { get; set; } = true;

        public DataSet DataSet => (DataSet)ViewState["DataSet"];

        private List<string> SelectedIDs => (List<string>)(ViewState["SelectedIDs"] ?? (ViewState["SelectedIDs"] = new List<string>()));

        private DataTable Table => DataSet?.Tables[(int)ViewState["TableIndex"]];

        private DataView View => new DataView(Table, (string)ViewState["Filter"], (string)ViewState["Sort"], DataViewRowState.CurrentRows);

        private int PageCount => Math.Max(1, (View.Count + PageSize - 1) / PageSize);

        public int CurrentSelectedPage
        {
            get { return (int)(ViewState["Page"] ?? 0); }
            set
            {
                if (value < 0 || value >= PageCount)
                {
                    throw new ArgumentOutOfRangeException(nameof(value));
                }
                ViewState["Page"] = value;
            }
        }

        protected override HtmlTextWriterTag TagKey => HtmlTextWriterTag.Div;

        public void SetColumnBuilder(FRWMultiSelectColumnBuilder columnBuilder)
        {
            this.columnBuilder = columnBuilder;
        }

        public void Fill(DataSet dataSet, int tableIndex)
        {
            ViewState["DataSet"] = dataSet;
            ViewState["TableIndex"] = tableIndex;
            ViewState["Sort"] = dataSet.Tables[tableIndex].DefaultView.Sort;
            ViewState["Filter"] = dataSet.Tables[tableIndex].DefaultView.RowFilter;
            ViewState["Page"] = 0;
        }

        public string GetFilter() { return (string)ViewState["Filter"]; }

        public void SetFilter(string filter)
        {
            ViewState["Filter"] = filter;
            ViewState["Page"] = 0;
        }

        public void UnSelectAllItems() { SelectedIDs.Clear(); }

        public void SelectItems(ATGuidCollection guids) { SelectedIDs.AddRange(guids); }

        public void SelectByItemIndex(int index)
        {
            SelectedIDs.Clear();
            DataView view = View;
            if (CurrentSelectedPage * PageSize + index < view.Count)
            {
                SelectedIDs.Add(view[CurrentSelectedPage * PageSize + index]["ObjectID"].ToString());
            }
        }

        /// <summary>The selected rows by their ObjectID.</summary>
        public Hashtable GetSelectedItemGuids()
        {
            Hashtable items = new Hashtable();
            if (DataSet != null)
            {
                foreach (DataRowView rowView in View)
                {
                    if (SelectedIDs.Contains(rowView["ObjectID"].ToString()))
                    {
                        items[rowView["ObjectID"].ToString()] = rowView.Row;
                    }
                }
            }
            return items;
        }

        public void RemoveRows(Hashtable items)
        {
            foreach (DictionaryEntry item in items)
            {
                SelectedIDs.Remove((string)item.Key);
                ((DataRow)item.Value).Delete();
            }
            CurrentSelectedPage = Math.Min(CurrentSelectedPage, PageCount - 1);
        }

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            Page.RegisterRequiresPostBack(this);
            dataGrid.ItemDataBound += DataGrid_ItemDataBound;
            Controls.Add(dataGrid);
        }

        public bool LoadPostData(string postDataKey, System.Collections.Specialized.NameValueCollection postCollection)
        {
            List<string> shown = (List<string>)ViewState["ShownIDs"] ?? new List<string>();
            SelectedIDs.RemoveAll(shown.Contains);
            SelectedIDs.AddRange(postCollection.GetValues(UniqueID + "$select") ?? new string[0]);
            return false;
        }

        public void RaisePostDataChangedEvent()
        {
        }

        public void RaisePostBackEvent(string eventArgument)
        {
            CurrentSelectedPage = int.Parse(eventArgument);
        }

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            dataGrid.Columns.Clear();
            if (Table == null)
            {
                return;
            }
            dataGrid.Columns.Add(new TemplateColumn());
            dataGrid.Columns.Add(new TemplateColumn { Visible = ShowSymbol });
            for (int index = 0; index < Table.Columns.Count; index++)
            {
                string columnName = Table.Columns[index].ColumnName;
                columnBuilder.CreateDataGridColumn(dataGrid, new BoundColumn { DataField = columnName, HeaderText = columnName, Visible = !HiddenColumns.Contains(columnName) }, index);
            }
            ViewState["ShownIDs"] = new List<string>();
            dataGrid.DataSource = View;
            dataGrid.CurrentPageIndex = CurrentSelectedPage;
            dataGrid.DataBind();
        }

        private void DataGrid_ItemDataBound(object sender, DataGridItemEventArgs e)
        {
            if (e.Item.DataItem is DataRowView rowView)
            {
                string id = rowView["ObjectID"].ToString();
                ((List<string>)ViewState["ShownIDs"]).Add(id);
                e.Item.Cells[0].Text = "<input type=\"checkbox\" name=\"" + UniqueID + "$select\" value=\"" + HttpUtility.HtmlAttributeEncode(id) + "\"" + (SelectedIDs.Contains(id) ? " checked=\"checked\"" : string.Empty) + " />";
            }
            columnBuilder.ItemDataBound(e.Item);
        }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            base.RenderContents(writer);
            if (Table != null && PageCount > 1)
            {
                for (int page = 0; page < PageCount; page++)
                {
                    writer.Write(page == CurrentSelectedPage ? " <span>" + (page + 1) + "</span>" : " <a href=\"" + Page.ClientScript.GetPostBackClientHyperlink(this, page.ToString()) + "\">" + (page + 1) + "</a>");
                }
            }
        }
    }

    /// <summary>A user control that adds script references to the page's script manager.</summary>
    public class FRWScriptManagerControl : UserControl
    {
        public string ScriptManagerId { get; set; }

        public void AddScriptReference(string name, string assembly)
        {
            ((ScriptManager)Page.FindControl(ScriptManagerId)).Scripts.Add(new ScriptReference(name, assembly));
        }
    }
}

namespace CALBEREL.GUI.Framework.Web.ExtensionMethods
{
    public static class ExtensionMethodsScriptReferences
    {
        /// <summary>Adds a script embedded in this framework assembly once.</summary>
        public static void Add(ScriptReferenceCollection scripts, string name)
        {
            if (!scripts.Any(script => script.Name == name))
            {
                scripts.Add(new ScriptReference(name, typeof(ExtensionMethodsScriptReferences).Assembly.FullName));
            }
        }
    }
}
