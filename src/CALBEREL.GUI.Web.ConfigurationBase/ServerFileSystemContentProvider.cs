using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Web;
using System.Web.UI;
using Telerik.Web.UI;
using Telerik.Web.UI.Widgets;

namespace CALBEREL.GUI.Web.ConfigurationBase
{
    /// <summary>
    /// The RadEditorFileBrowser relies on a provider model to deliver resource data. This File
    /// Browser content provider is compatible with Windows and UNIX type file systems.
    /// It is best instantiated on a per request basis.
    /// </summary>
    public class ServerFileSystemContentProvider : FileBrowserContentProvider
    {
        #region === fields
        private char directorySeparatorChar;
        private bool refreshHandled;

        private ResourceExplorer resourceExplorer = null;
        #endregion

        #region === constructors
        public ServerFileSystemContentProvider(HttpContext context, string[] searchPatterns, string[] viewPaths, string[] uploadPaths, string[] deletePaths, string selectedUrl, string selectedItemTag) :
            base(context, searchPatterns, viewPaths, uploadPaths, deletePaths, selectedUrl, selectedItemTag)
        {
            directorySeparatorChar = '\0';
            refreshHandled = false;

            this.resourceExplorer = new ResourceExplorer(this.Context.Session);
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets the directory separator character of the server file system.
        /// </summary>
        private char DirectorySeparatorChar
        {
            get
            {
                // '\0' marks "not fetched yet", so the explorer is asked for the separator at most
                // once per provider instance.
                if (directorySeparatorChar.Equals('\0'))
                {
                    directorySeparatorChar = this.resourceExplorer.GetDirectorySeparatorChar();
                }
                return directorySeparatorChar;
            }
        }

        /// <summary>
        /// Gets if the resources should be refreshed from the file system.
        /// </summary>
        private bool Refresh
        {
            get
            {
                bool refresh = false;
                if (!refreshHandled)
                {
                    // Set before scanning the form, so only the first read per instance can return
                    // true and later reads return false even when Refresh was posted.
                    refreshHandled = true;

                    // The first key ending in the suffix decides, and its value must equal
                    // "Refresh" exactly, case included.
                    foreach (string key in Context.Request.Form.Keys)
                    {
                        if (key.EndsWith("HiddenFieldToolbarButtonValue"))
                        {
                            refresh = Context.Request.Form[key].Equals("Refresh");
                            break;
                        }
                    }
                }
                return refresh;
            }
        }

        /// <summary>
        /// Gets the paths resolved by this content provider from a per session cache.
        /// </summary>
        private Dictionary<string, DirectoryItem> ResolvedPaths
        {
            get
            {
                // The lock keeps concurrent requests of one session from each creating and storing
                // their own dictionary. It covers only fetching or creating it, not later reads
                // and writes.
                lock (Context.Session.SyncRoot)
                {
                    Dictionary<string, DirectoryItem> resolvedPaths = Context.Session["ServerFileSystemContentProvider_ResolvedPaths"] as Dictionary<string, DirectoryItem>;
                    if (resolvedPaths == null)
                    {
                        resolvedPaths = new Dictionary<string, DirectoryItem>();
                        Context.Session.Add("ServerFileSystemContentProvider_ResolvedPaths", resolvedPaths);
                    }
                    return resolvedPaths;
                }
            }
        }

        #endregion

        #region Methods
        /// <summary>
        /// Gets if read permissions for a specific folder path exist.
        /// </summary>
        /// <param name="folderPath">The folder to check access permissions to.</param>
        /// <returns>True, if access permissions exist.</returns>
        public override bool CheckReadPermissions(string folderPath)
        {
            // Incoming paths use '/', which is turned into the server separator before the
            // explorer sees them.
            return this.resourceExplorer.CheckReadPermissions(folderPath.Replace('/', this.DirectorySeparatorChar));
        }
        public override string CreateDirectory(string path, string name)
        {
            throw new NotImplementedException();
        }
        public override string DeleteDirectory(string path)
        {
            throw new NotImplementedException();
        }
        public override string DeleteFile(string path)
        {
            throw new NotImplementedException();
        }
        public override Stream GetFile(string url)
        {
            throw new NotImplementedException();
        }
        public override string GetFileName(string url)
        {
            throw new NotImplementedException();
        }
        public override string GetPath(string url)
        {
            throw new NotImplementedException();
        }
        /// <summary>
        /// Resolves a directory.
        /// </summary>
        /// <param name="path">The file system path of the directory to resolve.</param>
        /// <returns>The resolved directory object.</returns>
        public override DirectoryItem ResolveDirectory(string path)
        {
            // Converting before building the key lets "a/b" and the separator-native form of the
            // same path share one cache entry.
            path = path.Replace('/', this.DirectorySeparatorChar);

            // The method-name prefix keeps this entry apart from ResolveRootDirectoryAsTree's
            // entry for the same path, which is resolved with different flags.
            string cacheKey = "ResolveDirectory" + path;
            if (ResolvedPaths.ContainsKey(cacheKey))
            {
                return ResolvedPaths[cacheKey];
            }
            else
            {
                // Requires the current handler to be a Page. The {0} placeholder is left unfilled
                // and handed on to ToDirectoryItem.
                String uploadUrlTemplate = (this.Context.CurrentHandler as Page).ResolveClientUrl("~/Wizards/Connector/WizardConnector_Upload.aspx?{0}");
                DirectoryItem resolvedItem = this.resourceExplorer.ResolveRootDirectoryAsTree(path, false, true, false, base.SearchPatterns).ToDirectoryItem(this.DirectorySeparatorChar, uploadUrlTemplate);

                ResolvedPaths[cacheKey] = resolvedItem;
                return resolvedItem;
            }
        }
        /// <summary>
        /// Resolves the root server file system directory.
        /// </summary>
        /// <param name="path">The path of the server file system directory.</param>
        /// <returns>The resolved root directory object.</returns>
        public override DirectoryItem ResolveRootDirectoryAsTree(string path)
        {
            path = path.Replace('/', this.DirectorySeparatorChar);

            bool refresh = this.Refresh;
            if (refresh)
            {
                // Clearing happens before the lookup so a refresh rebuilds this tree. It also
                // drops every ResolveDirectory entry cached for the session.
                ResolvedPaths.Clear();
            }

            string cacheKey = "ResolveRootDirectoryAsTree" + path;
            if (ResolvedPaths.ContainsKey(cacheKey))
            {
                return ResolvedPaths[cacheKey];
            }
            else
            {
                // The refresh flag is also passed to the explorer, so a refresh is not answered
                // from any state it keeps.
                DirectoryItem resolvedItem = this.resourceExplorer.ResolveRootDirectoryAsTree(path, true, false, refresh, base.SearchPatterns).ToDirectoryItem(this.DirectorySeparatorChar, null);

                ResolvedPaths[cacheKey] = resolvedItem;
                return resolvedItem;
            }
        }
        public override string StoreBitmap(Bitmap bitmap, string url, ImageFormat format)
        {
            throw new NotImplementedException();
        }
        public override string StoreFile(UploadedFile file, string path, string name, params string[] arguments)
        {
            throw new NotImplementedException();
        }
        #endregion
    }
}
