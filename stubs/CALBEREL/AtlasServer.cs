// Stand-in for the maker's Atlas application server, reached through FRWClientConnector: an
// in-process object store that its host seeds at start. File-system calls use this machine's
// file system, directory-service calls an in-memory tree of entries; outside checks always fail.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using CALBEREL.Atlas.AD;
using CALBEREL.Atlas.UMS;
using CALBEREL.Atlas.Visualization;
using CALBEREL.Atlas.Visualization.Config.Administrator;
using CALBEREL.Atlas.Visualization.Config.AD;
using CALBEREL.Atlas.Visualization.Config.FileSystem;
using CALBEREL.Atlas.Visualization.Config.Server;
using CALBEREL.Atlas.Visualization.Wcf.Contracts.Config;

namespace CALBEREL.Atlas.Server
{
    public class AtlasServer : ICFGResourceExplorerContract
    {
        public static AtlasServer Instance { get; set; } = new AtlasServer();

        private readonly Dictionary<string, object> actionParameters = new Dictionary<string, object>();
        private CFGAdministrator loggedIn;

        public List<CFGAdministrator> Administrators { get; } = new List<CFGAdministrator>();
        public List<ATVisualObject> Resources { get; } = new List<ATVisualObject>();
        /// <summary>Directory-service entries by path ("domain/ou/name"); true for containers.</summary>
        public Dictionary<string, bool> ADEntries { get; } = new Dictionary<string, bool>(StringComparer.OrdinalIgnoreCase);
        public string ADUsername { get; set; }
        public string ADPassword { get; set; }
        public Dictionary<string, string> Languages { get; } = new Dictionary<string, string>();
        public string ServerLanguage { get; set; }
        public string UserDefaultLanguage { get; set; }
        public string UserLanguage { get; set; }
        public List<Tuple<string, bool>> PBXTypeInfoTAPI { get; } = new List<Tuple<string, bool>>();
        public List<DictionaryEntry> PBXTypes { get; } = new List<DictionaryEntry>();
        public Dictionary<int, int> PBXTypeMappings { get; } = new Dictionary<int, int>();
        public List<DictionaryEntry> SMTPEncryptionModes { get; } = new List<DictionaryEntry>();
        public UMSFaxCoverPageCollection CoverPages { get; } = new UMSFaxCoverPageCollection();
        public Dictionary<string, byte[]> CoverPageFiles { get; } = new Dictionary<string, byte[]>();
        public bool AllowChangeCoverpage { get; set; }
        public string DefaultCoverpage { get; set; }
        public bool MobileControlConfigurationEnabled { get; set; }
        public CFGWizardSetupSession WizardSetupSession { get; set; }

        public bool Login(string name, string password)
        {
            loggedIn = Administrators.FirstOrDefault(admin => admin.Name == name && admin.Password == password);
            return loggedIn != null;
        }

        public void Logout() { loggedIn = null; }

        private void CheckLogin()
        {
            if (loggedIn == null)
            {
                throw new ATClientConnectorAuthenticationFailedException();
            }
        }

        public void SetActionParameter(string manager, string objectID, string actionID, object param)
        {
            actionParameters[manager + "|" + objectID + "|" + actionID] = param;
        }

        public object GetActionParameter(string manager, string objectID, string actionID)
        {
            CheckLogin();
            actionParameters.TryGetValue(manager + "|" + objectID + "|" + actionID, out object param);
            return param;
        }

        #region Administrators, languages and stored lists

        public int AdminGetCount() { CheckLogin(); return Administrators.Count; }

        public CFGAdministrator Administrator() { CheckLogin(); return loggedIn; }

        public Dictionary<string, string> GetDefaultAnnouncementLanguages() { CheckLogin(); return new Dictionary<string, string>(Languages); }

        public Dictionary<string, string> GetSupportedAdminLanguages() { CheckLogin(); return new Dictionary<string, string>(Languages); }

        public Dictionary<string, string> GetSupportedLanguages() { CheckLogin(); return new Dictionary<string, string>(Languages); }

        public string GetServerLanguage() { CheckLogin(); return ServerLanguage; }

        public string GetUserDefaultLanguage() { CheckLogin(); return UserDefaultLanguage; }

        public void SetUserDefaultLanguage(string a_language) { CheckLogin(); UserDefaultLanguage = a_language; }

        public void SetUserLanguage(string a_language) { CheckLogin(); UserLanguage = a_language; }

        public List<Tuple<string, bool>> GetPBXTypeInfoTAPI() { CheckLogin(); return PBXTypeInfoTAPI; }

        public List<DictionaryEntry> GetPBXTypeList() { CheckLogin(); return PBXTypes; }

        public Dictionary<int, int> GetPBXTypeMappingList() { CheckLogin(); return PBXTypeMappings; }

        public List<DictionaryEntry> GetSMTPEncryptionModes() { CheckLogin(); return SMTPEncryptionModes; }

        public Dictionary<string, byte[]> GetUserCoverpageFileDatas(string[] coverPageGuids)
        {
            CheckLogin();
            return coverPageGuids.Where(CoverPageFiles.ContainsKey).ToDictionary(guid => guid, guid => CoverPageFiles[guid]);
        }

        public UMSFaxCoverPageCollection GetUserCoverpageInfos(ref bool allowChangeCoverpage, ref string defaultCoverpage)
        {
            CheckLogin();
            allowChangeCoverpage = AllowChangeCoverpage;
            defaultCoverpage = DefaultCoverpage;
            return CoverPages;
        }

        public bool IsMobileControlConfigurationEnabled() { CheckLogin(); return MobileControlConfigurationEnabled; }

        public CFGWizardSetupSession GetDefaultConfigurationAssistentDatas() { CheckLogin(); return WizardSetupSession ?? new CFGWizardSetupSession(); }

        public bool IsConfigurationAssistentAlreadyStarted() { CheckLogin(); return WizardSetupSession != null; }

        public void SetConfigurationAssistentDatas(CFGWizardSetupSession cfgWizardSetupSession) { CheckLogin(); WizardSetupSession = cfgWizardSetupSession; }

        #endregion

        #region Outside services: no network here, a licence service refuses

        public string CheckOlive(string uri, string host, int port, bool authenticationEnabled, ATCltDefines.ProxyAuthenticationModes authenticationMode, string authenticationUsername, string authenticationPassword)
        {
            CheckLogin();
            return "The licence service " + uri + " cannot be reached.";
        }

        public (bool Result, string ErrorMessage) CheckConnectivity(WebProxy a_proxy)
        {
            CheckLogin();
            return (false, "No connection to the internet.");
        }

        public string CheckPBX(int pbxType, string pbxHostIPAddress, string pbxPort, string pwd, string user, string axlIPAddress, string axlUsername, string axlPassword, bool axlSSL, bool sipProxySecure, string switchName, string dialParamCountryCode, string dialParamAreaCode, string dialParamHomeNumber, string dialParamInternalCnoLength, string dialParamTrkAccessCode)
        {
            CheckLogin();
            return "The PBX " + pbxHostIPAddress + ":" + pbxPort + " cannot be reached.";
        }

        #endregion

        #region Resource tree

        private IEnumerable<ATVisualObject> Below(string containerID, bool recursive)
        {
            foreach (ATVisualObject child in Resources.Where(resource => resource.ParentID == containerID))
            {
                yield return child;
                if (recursive)
                {
                    foreach (ATVisualObject descendant in Below(child.ID, true))
                    {
                        yield return descendant;
                    }
                }
            }
        }

        private static IATVisualResourceContainer Container(IEnumerable<ATVisualObject> objects)
        {
            ATVisualResourceContainer container = new ATVisualResourceContainer();
            container.Objects.AddRange(objects);
            return container;
        }

        public IATVisualResourceContainer GetContextList(bool a_recursiv, ATVisualResourceTypes a_resType, bool a_withActionDatas)
        {
            CheckLogin();
            return Container(Below(null, a_recursiv));
        }

        public IATVisualResourceContainer GetContextList(string a_containerID, string a_containerObjectType, bool a_recursiv, ATVisualResourceTypes a_resType, bool a_withActionDatas)
        {
            return GetContextList(a_containerID, a_containerObjectType, a_recursiv, a_resType, a_withActionDatas, null);
        }

        public IATVisualResourceContainer GetContextList(string a_containerID, string a_containerObjectType, bool a_recursiv, ATVisualResourceTypes a_resType, bool a_withActionDatas, IATVisualFilter a_filter)
        {
            CheckLogin();
            return Container(Below(a_containerID, a_recursiv).Where(resource => a_filter == null || resource.ObjectType == a_filter.ObjectType));
        }

        public IATVisualFilter GetFilterObject(string a_objectType) { CheckLogin(); return new ATVisualFilter { ObjectType = a_objectType }; }

        public IATVisualObject GetResource(string a_parentID, string a_objectID, string a_objectType)
        {
            CheckLogin();
            return Resources.FirstOrDefault(resource => resource.ID == a_objectID && resource.ObjectType == a_objectType);
        }

        private Dictionary<string, string> Users(IEnumerable<ATVisualObject> objects)
        {
            return objects.Where(resource => resource.ObjectType == "User.ObjectType").ToDictionary(user => user.ID, user => user.Name);
        }

        public Dictionary<string, string> GetUsersForBranch(string guidBranch) { CheckLogin(); return Users(Below(guidBranch, true)); }

        public Dictionary<string, string> GetUsersForConfigGroup(string guidConfigGroup) { CheckLogin(); return Users(Below(guidConfigGroup, false)); }

        public string GetUserContainerId(string guidConfigGroup)
        {
            CheckLogin();
            return Resources.FirstOrDefault(resource => resource.ID == guidConfigGroup)?.ParentID;
        }

        #endregion

        #region File system of this machine

        public char GetDirectorySeparatorChar() { CheckLogin(); return Path.DirectorySeparatorChar; }

        public bool CheckReadPermissions(string path)
        {
            CheckLogin();
            try
            {
                if (File.Exists(path))
                {
                    File.OpenRead(path).Dispose();
                    return true;
                }
                Directory.GetFileSystemEntries(path);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public byte[] GetServerFile(string path) { CheckLogin(); return File.ReadAllBytes(path); }

        public CFGFileSystemDirectory ResolveRootDirectoryAsTree(string path, bool includeDirectories, bool includeFiles, bool refresh, string[] searchPatterns)
        {
            CheckLogin();
            DirectoryInfo directoryInfo = new DirectoryInfo(path);
            CFGFileSystemDirectory directory = new CFGFileSystemDirectory { Name = directoryInfo.Name, Path = directoryInfo.FullName };
            if (includeDirectories)
            {
                directory.Directories.AddRange(directoryInfo.GetDirectories().OrderBy(info => info.Name).Select(info => new CFGFileSystemDirectory { Name = info.Name, Path = info.FullName }));
            }
            if (includeFiles)
            {
                string[] patterns = searchPatterns == null || searchPatterns.Length == 0 ? new[] { "*" } : searchPatterns;
                directory.Files.AddRange(patterns.SelectMany(directoryInfo.GetFiles).Distinct().OrderBy(info => info.Name).Select(info => new CFGFileSystemFile { Name = info.Name, Path = info.FullName, Length = info.Length }));
            }
            return directory;
        }

        #endregion

        #region Directory service (in-memory tree)

        private void CheckCredentials(string username, string password)
        {
            CheckLogin();
            if (username != ADUsername || password != ADPassword)
            {
                throw new UnauthorizedAccessException("The directory service refused the credentials of " + username + ".");
            }
        }

        private IEnumerable<string> ChildPaths(string path, bool recursive)
        {
            string prefix = string.IsNullOrEmpty(path) ? string.Empty : path.TrimEnd('/') + "/";
            return ADEntries.Keys.Where(key => key.StartsWith(prefix, StringComparison.OrdinalIgnoreCase) && key.Length > prefix.Length && (recursive || key.IndexOf('/', prefix.Length) < 0)).OrderBy(key => key);
        }

        private static string NameOf(string path) { return path.Substring(path.LastIndexOf('/') + 1); }

        /// <summary>Whether the directory server that a binding names holds an entry: those of its domain; any entry for no binding.</summary>
        private static bool Holds(string binding, string path) { return string.IsNullOrEmpty(binding) || (path + "/").StartsWith(binding.TrimEnd('/') + "/", StringComparison.OrdinalIgnoreCase); }

        public string CheckAccessAD(string path, ATADAccessTypes accessType, string binding, string username, string password)
        {
            CheckCredentials(username, password);
            return ADEntries.ContainsKey(path) && Holds(binding, path) ? null : "The entry " + path + " does not exist.";
        }

        public bool CheckReadPermissionsAD(string folderPath, ATADAccessTypes accessType, string binding, string username, string password)
        {
            CheckCredentials(username, password);
            return string.IsNullOrEmpty(folderPath) || ADEntries.ContainsKey(folderPath) && Holds(binding, folderPath);
        }

        public string[] CheckSearchQueryAD(string serverBase, string serverFilter, bool recursive, string username, string password)
        {
            CheckCredentials(username, password);
            Regex filter = new Regex("^" + Regex.Escape(serverFilter ?? "*").Replace("\\*", ".*") + "$", RegexOptions.IgnoreCase);
            return ChildPaths(serverBase, recursive).Where(path => filter.IsMatch(NameOf(path))).ToArray();
        }

        public string[] CheckSecurityGroupAD(string securityGroup, string username, string password)
        {
            CheckCredentials(username, password);
            return ChildPaths(ResolvePathAD(securityGroup), false).Select(NameOf).ToArray();
        }

        public int GetNoOfImportableUsers() { CheckLogin(); return ADEntries.Count(entry => !entry.Value); }

        public string[] GetPathHierarchy(string pathType, string path, ATADAccessTypes accessType, string binding, string username, string password)
        {
            char separator = '/';
            if (pathType == "AD")
            {
                CheckCredentials(username, password);
            }
            else
            {
                CheckLogin();
                separator = Path.DirectorySeparatorChar;
            }
            string[] parts = path.Split(new[] { separator }, StringSplitOptions.RemoveEmptyEntries);
            string root = path.StartsWith(separator.ToString()) ? separator.ToString() : string.Empty;
            return Enumerable.Range(1, parts.Length).Select(count => root + string.Join(separator.ToString(), parts.Take(count))).ToArray();
        }

        public string ResolvePathAD(string path)
        {
            CheckLogin();
            return ADEntries.Keys.FirstOrDefault(key => key.Equals(path, StringComparison.OrdinalIgnoreCase) || NameOf(key).Equals(path, StringComparison.OrdinalIgnoreCase));
        }

        public CFGADDirectoryEntry ResolveRootDirectoryAsTreeAD(string path, bool includeParents, bool includeChildren, bool refresh, ATADAccessTypes accessType, string binding, string username, string password)
        {
            CheckCredentials(username, password);
            path = (path ?? string.Empty).Trim('/');
            if (path.Length > 0 && !(ADEntries.ContainsKey(path) && Holds(binding, path)))
            {
                throw new DirectoryNotFoundException("The directory holds no entry '" + path + "'.");
            }
            CFGADDirectoryEntry entry = new CFGADDirectoryEntry { Name = path.Length == 0 ? string.Empty : NameOf(path), Path = path, IsContainer = true };
            entry.Children.AddRange(ChildPaths(path, false).Where(child => Holds(binding, child) && (ADEntries[child] ? includeParents : includeChildren)).Select(child => new CFGADDirectoryEntry { Name = NameOf(child), Path = child, IsContainer = ADEntries[child] }));
            return entry;
        }

        #endregion
    }
}
