/*
 * Supplies directory-service entries to the Telerik file browser through ResourceExplorer. The
 * access type, binding, user name and password come from the current dialog's CFGConnectorParam;
 * without one it uses LDAPSignAndSeal and empty strings. Resolved directories are cached in a
 * session dictionary whose key depends on those access settings. A posted toolbar value of
 * "Refresh" clears that cache the first time the root tree is requested.
 */
using CALBEREL.Atlas.AD;
using CALBEREL.Atlas.Visualization.Config.Connector;
using static CALBEREL.GUI.Framework.Web.DetailView;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Web;
using Telerik.Web.UI;
using Telerik.Web.UI.Widgets;

namespace CALBEREL.GUI.Web.ConfigurationBase
{
    /// <summary>
    /// The RadEditorFileBrowser relies on a provider model to deliver resource data. This File
    /// Browser content provider delivers directory service resources.
    /// It is best instantiated on a per request basis.
    /// </summary>
    public class ServerADContentProvider : FileBrowserContentProvider
    {
        #region === fields
        /// <summary>
        /// Ensures the posted form is scanned at most once per provider instance.
        /// </summary>
        private bool refreshHandled;

        /// <summary>
        /// Created in the constructor from the request's session and used for every directory
        /// lookup.
        /// </summary>
        private ResourceExplorer resourceExplorer = null;
        #endregion

        #region === constructors
        public ServerADContentProvider(HttpContext context, string[] searchPatterns, string[] viewPaths, string[] uploadPaths, string[] deletePaths, string selectedUrl, string selectedItemTag) :
            base(context, searchPatterns, viewPaths, uploadPaths, deletePaths, selectedUrl, selectedItemTag)
        {
            refreshHandled = false;

            this.resourceExplorer = new ResourceExplorer(this.Context.Session);            
        }
        #endregion

        #region Properties

        /// <summary>
        /// Gets if the resources should be refreshed.
        /// </summary>
        private bool Refresh
        {
            get
            {
                bool refresh = false;
                // Only the first read can return true; later reads return false even after a
                // refresh, so one request clears the cache once.
                if (!refreshHandled)
                {
                    refreshHandled = true;

                    foreach (string key in Context.Request.Form.Keys)
                    {
                        // The first form key ending in "HiddenFieldToolbarButtonValue" decides,
                        // and only the exact value "Refresh" counts.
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
        /// Gets the paths resolved by this content provider from a per session cache, one for each access of the dialog's connector.
        /// </summary>
        private Dictionary<string, DirectoryItem> ResolvedPaths
        {
            get
            {
                CFGConnectorParam configConnector = CurrentDialogActionAdapter.GetParam() as CFGConnectorParam;
                // With a connector, the access settings are joined with "|" onto the prefix, so
                // each distinct connection gets its own cache. Without one, the bare prefix is
                // used.
                string sessionKey = "ServerADContentProvider_ResolvedPaths" + (configConnector == null ? string.Empty : string.Join("|", configConnector.ADAccess.AccessType, configConnector.ADAccess.Binding, configConnector.ADAccess.Username, configConnector.ADAccess.Password));
                // Getting or creating the dictionary happens under the session's SyncRoot, so two
                // requests in one session do not both create and add it.
                lock (Context.Session.SyncRoot)
                {
                    Dictionary<string, DirectoryItem> resolvedPaths = Context.Session[sessionKey] as Dictionary<string, DirectoryItem>;
                    if (resolvedPaths == null)
                    {
                        resolvedPaths = new Dictionary<string, DirectoryItem>();
                        Context.Session.Add(sessionKey, resolvedPaths);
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
            // Falls back to LDAPSignAndSeal with empty binding and credentials when the dialog
            // holds no connector parameter.
            ATADAccessTypes accessType = ATADAccessTypes.LDAPSignAndSeal;
            string binding = string.Empty;
            CFGConnectorParam configConnector;
            string userName = string.Empty;
            string password = string.Empty;

            if ((configConnector = CurrentDialogActionAdapter.GetParam() as CFGConnectorParam) != null)
            {
                accessType = configConnector.ADAccess.AccessType;
                binding = configConnector.ADAccess.Binding;
                userName = configConnector.ADAccess.Username;
                password = configConnector.ADAccess.Password;
            }

            return this.resourceExplorer.CheckReadPermissionsAD(folderPath, accessType, binding, userName, password);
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
        /// <param name="path">The path of the directory to resolve.</param>
        /// <returns>The resolved directory object.</returns>
        public override DirectoryItem ResolveDirectory(string path)
        {
            // The method-name prefix keeps these entries apart from root-tree entries for the same
            // path.
            string cacheKey = "ResolveDirectory" + path;
            if (ResolvedPaths.ContainsKey(cacheKey))
            {
                return ResolvedPaths[cacheKey];
            }
            else
            {
                ATADAccessTypes accessType = ATADAccessTypes.LDAPSignAndSeal;
                string binding = string.Empty;
                CFGConnectorParam configConnector;
                string userName = string.Empty;
                string password = string.Empty;

                if ((configConnector = CurrentDialogActionAdapter.GetParam() as CFGConnectorParam) != null)
                {
                    accessType = configConnector.ADAccess.AccessType;
                    binding = configConnector.ADAccess.Binding;
                    userName = configConnector.ADAccess.Username;
                    password = configConnector.ADAccess.Password;
                }

                // Calls the same resolver as the root request but with different flags and no
                // refresh. The result is converted and cached.
                DirectoryItem resolvedItem = this.resourceExplorer.ResolveRootDirectoryAsTreeAD(path, false, true, false, accessType, binding, userName, password).ToDirectoryItem();

                ResolvedPaths[cacheKey] = resolvedItem;
                return resolvedItem;
            }
        }
        /// <summary>
        /// Resolves the root directory.
        /// </summary>
        /// <param name="path">The path of the root directory.</param>
        /// <returns>The resolved root directory object.</returns>
        public override DirectoryItem ResolveRootDirectoryAsTree(string path)
        {
            // Refresh is read once here. When set, the whole cache for this connection is cleared
            // before the lookup and the flag is passed on to the resolver.
            bool refresh = this.Refresh;
            if (refresh)
            {
                ResolvedPaths.Clear();
            }

            string cacheKey = "ResolveRootDirectoryAsTree" + path;
            if (ResolvedPaths.ContainsKey(cacheKey))
            {
                return ResolvedPaths[cacheKey];
            }
            else
            {
                ATADAccessTypes accessType = ATADAccessTypes.LDAPSignAndSeal;
                string binding = string.Empty;
                CFGConnectorParam configConnector;
                string userName = string.Empty;
                string password = string.Empty;

                if ((configConnector = CurrentDialogActionAdapter.GetParam() as CFGConnectorParam) != null)
                {
                    accessType = configConnector.ADAccess.AccessType;
                    binding = configConnector.ADAccess.Binding;
                    userName = configConnector.ADAccess.Username;
                    password = configConnector.ADAccess.Password;
                }

                // The result is stored under the root-tree key, so later calls for the same path
                // return it until the next refresh.
                DirectoryItem resolvedItem = this.resourceExplorer.ResolveRootDirectoryAsTreeAD(path, true, false, refresh, accessType, binding, userName, password).ToDirectoryItem();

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
