// Stand-in for Telerik UI for ASP.NET AJAX (Telerik.Web.UI): combo box, panel bar and the file
// browser provider model, with only the members this project calls, plain but working.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Telerik.Web.UI
{
    [Serializable]
    public class RadComboBoxItem
    {
        public RadComboBoxItem(string text, string value)
        {
            Text = text;
            Value = value;
        }

        public string Text { get; }
        public string Value { get; }
    }

    public class RadComboBoxSelectedIndexChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Telerik's event args also carry OldText and OldValue, but this stub gives only the new
        /// text and value.
        /// </summary>
        public RadComboBoxSelectedIndexChangedEventArgs(string text, string value)
        {
            Text = text;
            Value = value;
        }

        public string Text { get; }
        public string Value { get; }
    }

    public delegate void RadComboBoxSelectedIndexChangedEventHandler(object sender, RadComboBoxSelectedIndexChangedEventArgs e);

    /// <summary>A combo box that posts back when its text changes.</summary>
    public class RadComboBox : WebControl, IPostBackDataHandler
    {
        public event RadComboBoxSelectedIndexChangedEventHandler SelectedIndexChanged;

        public List<RadComboBoxItem> Items => (List<RadComboBoxItem>)(ViewState["Items"] ?? (ViewState["Items"] = new List<RadComboBoxItem>()));

        public string Text
        {
            get { return (string)ViewState["Text"] ?? string.Empty; }
            set { ViewState["Text"] = value; }
        }

        public bool AllowCustomText
        {
            get { return (bool)(ViewState["AllowCustomText"] ?? false); }
            set { ViewState["AllowCustomText"] = value; }
        }

        public string SelectedValue => Items.FirstOrDefault(item => item.Text == Text)?.Value ?? string.Empty;

        public bool LoadPostData(string postDataKey, NameValueCollection postCollection)
        {
            string text = postCollection[postDataKey];
            if (text == null || text == Text)
            {
                return false;
            }
            Text = text;
            return true;
        }

        public void RaisePostDataChangedEvent()
        {
            SelectedIndexChanged?.Invoke(this, new RadComboBoxSelectedIndexChangedEventArgs(Text, SelectedValue));
        }

        protected override void Render(HtmlTextWriter writer)
        {
            string attributes = " id=\"" + ClientID + "\" name=\"" + UniqueID + "\" onchange=\"" + Page.ClientScript.GetPostBackEventReference(this, string.Empty) + "\"" + (Enabled ? string.Empty : " disabled=\"disabled\"");
            string options = string.Concat(Items.Select(item => "<option value=\"" + HttpUtility.HtmlAttributeEncode(item.Text) + "\"" + (item.Text == Text ? " selected=\"selected\"" : string.Empty) + ">" + HttpUtility.HtmlEncode(item.Text) + "</option>"));
            if (AllowCustomText)
            {
                writer.Write("<input type=\"text\" list=\"" + ClientID + "_list\" value=\"" + HttpUtility.HtmlAttributeEncode(Text) + "\"" + attributes + " /><datalist id=\"" + ClientID + "_list\">" + options + "</datalist>");
            }
            else
            {
                writer.Write("<select" + attributes + ">" + (Items.Any(item => item.Text == Text) ? string.Empty : "<option value=\"" + HttpUtility.HtmlAttributeEncode(Text) + "\"></option>") + options + "</select>");
            }
        }
    }

    /// <summary>A bar of items; each item is a naming container holding its controls.</summary>
    public class RadPanelBar : Panel, INamingContainer
    {
        /// <summary>
        /// Stored but never used in this stub, while Telerik keeps the panel bar's item state in a
        /// cookie.
        /// </summary>
        public bool PersistStateInCookie { get; set; }

        /// <summary>
        /// Builds a new list from Controls on every call, so adding to it adds no item, unlike
        /// Telerik's item collection.
        /// </summary>
        public List<RadPanelItem> Items => Controls.OfType<RadPanelItem>().ToList();
    }

    public class RadPanelItem : Panel, INamingContainer
    {
        public string Text { get; set; }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            writer.Write("<h3>" + HttpUtility.HtmlEncode(Text) + "</h3>");
            base.RenderContents(writer);
        }
    }

    /// <summary>
    /// Empty here, while Telerik's UploadedFile exposes the uploaded file's name, content type and
    /// stream.
    /// </summary>
    public class UploadedFile
    {
    }
}

namespace Telerik.Web.UI.Widgets
{
    public class FileItem
    {
        public FileItem(string name, string path, string url, long length)
        {
            Name = name;
            Path = path;
            Url = url;
            Length = length;
        }

        public string Name { get; }
        public string Path { get; }
        public string Url { get; }
        public long Length { get; }
    }

    public class DirectoryItem
    {
        public DirectoryItem(string name, string path, FileItem[] files, DirectoryItem[] directories)
        {
            Name = name;
            Path = path;
            Files = files;
            Directories = directories;
        }

        public string Name { get; }
        public string Path { get; }
        public FileItem[] Files { get; }
        public DirectoryItem[] Directories { get; }
    }

    /// <summary>The provider model through which a file explorer reads its resources.</summary>
    public abstract class FileBrowserContentProvider
    {
        /// <summary>
        /// The view, upload and delete paths, the selected URL and the item tag are ignored here.
        /// Telerik keeps them in ViewPaths, UploadPaths, DeletePaths, SelectedUrl and
        /// SelectedItemTag.
        /// </summary>
        protected FileBrowserContentProvider(HttpContext context, string[] searchPatterns, string[] viewPaths, string[] uploadPaths, string[] deletePaths, string selectedUrl, string selectedItemTag)
        {
            Context = context;
            SearchPatterns = searchPatterns;
        }

        public HttpContext Context { get; }
        public string[] SearchPatterns { get; }

        public abstract bool CheckReadPermissions(string folderPath);
        public abstract string CreateDirectory(string path, string name);
        public abstract string DeleteDirectory(string path);
        public abstract string DeleteFile(string path);
        public abstract Stream GetFile(string url);
        public abstract string GetFileName(string url);
        public abstract string GetPath(string url);
        public abstract DirectoryItem ResolveDirectory(string path);
        public abstract DirectoryItem ResolveRootDirectoryAsTree(string path);
        public abstract string StoreBitmap(Bitmap bitmap, string url, ImageFormat format);
        public abstract string StoreFile(UploadedFile file, string path, string name, params string[] arguments);
    }
}
