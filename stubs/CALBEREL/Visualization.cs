// Stand-in for the maker's CALBEREL.Atlas.Visualization library: the visual object interfaces,
// the CFG* data classes and the resource explorer contract of the Atlas server, members as called.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.Linq;
using System.Net;
using CALBEREL.Atlas.AD;
using CALBEREL.Atlas.License;
using CALBEREL.Atlas.Template;
using CALBEREL.Atlas.UMS;
using CALBEREL.Atlas.Visualization.Config.Administrator;
using CALBEREL.Atlas.Visualization.Config.AD;
using CALBEREL.Atlas.Visualization.Config.FileSystem;
using CALBEREL.Atlas.Visualization.Config.Server;
using CALBEREL.Atlas.Visualization.Wcf.Contracts;

namespace CALBEREL.Atlas.Visualization
{
    public interface IATVisualObject
    {
        string ID { get; }
        string ParentID { get; }
        string ObjectType { get; }
    }

    /// <summary>A node of the server's resource tree.</summary>
    [Serializable]
    public class ATVisualObject : IATVisualObject
    {
        public string ID { get; set; }
        public string ParentID { get; set; }
        public string ObjectType { get; set; }
        public string Name { get; set; }
    }

    public interface IATVisualParamObjectExtendedSettings
    {
        bool ExtendedSettingsModified { get; set; }
    }

    [Flags]
    public enum ATVisualResourceTypes { Container = 1, Object = 2, All = Container | Object }

    public interface IATVisualFilter
    {
        string ObjectType { get; }
    }

    public class ATVisualFilter : IATVisualFilter
    {
        public string ObjectType { get; set; }
    }

    public interface IATVisualResourceContainer
    {
        List<IATVisualObject> Objects { get; }
    }

    public class ATVisualResourceContainer : IATVisualResourceContainer
    {
        public List<IATVisualObject> Objects { get; } = new List<IATVisualObject>();
    }
}

namespace CALBEREL.Atlas.Visualization.Wcf.Contracts
{
    public interface IATVisualResourceExplorerContract
    {
        IATVisualResourceContainer GetContextList(bool a_recursiv, ATVisualResourceTypes a_resType, bool a_withActionDatas);
        IATVisualResourceContainer GetContextList(string a_containerID, string a_containerObjectType, bool a_recursiv, ATVisualResourceTypes a_resType, bool a_withActionDatas);
        IATVisualResourceContainer GetContextList(string a_containerID, string a_containerObjectType, bool a_recursiv, ATVisualResourceTypes a_resType, bool a_withActionDatas, IATVisualFilter a_filter);
        IATVisualFilter GetFilterObject(string a_objectType);
        IATVisualObject GetResource(string a_parentID, string a_objectID, string a_objectType);
    }
}

namespace CALBEREL.Atlas.Visualization.Wcf.Contracts.Config
{
    public interface ICFGResourceExplorerContract : IATVisualResourceExplorerContract
    {
        int AdminGetCount();
        CFGAdministrator Administrator();
        string CheckAccessAD(string path, ATADAccessTypes accessType, string binding, string username, string password);
        string CheckOlive(string uri, string host, int port, bool authenticationEnabled, ATCltDefines.ProxyAuthenticationModes authenticationMode, string authenticationUsername, string authenticationPassword);
        string CheckPBX(int pbxType, string pbxHostIPAddress, string pbxPort, string pwd, string user, string axlIPAddress, string axlUsername, string axlPassword, bool axlSSL, bool sipProxySecure, string switchName, string dialParamCountryCode, string dialParamAreaCode, string dialParamHomeNumber, string dialParamInternalCnoLength, string dialParamTrkAccessCode);
        (bool Result, string ErrorMessage) CheckConnectivity(WebProxy a_proxy);
        bool CheckReadPermissions(string path);
        bool CheckReadPermissionsAD(string folderPath, ATADAccessTypes accessType, string binding, string username, string password);
        string[] CheckSearchQueryAD(string serverBase, string serverFilter, bool recursive, string username, string password);
        string[] CheckSecurityGroupAD(string securityGroup, string username, string password);
        Dictionary<string, string> GetDefaultAnnouncementLanguages();
        CFGWizardSetupSession GetDefaultConfigurationAssistentDatas();
        char GetDirectorySeparatorChar();
        int GetNoOfImportableUsers();
        string[] GetPathHierarchy(string pathType, string path, ATADAccessTypes accessType, string binding, string username, string password);
        List<Tuple<string, bool>> GetPBXTypeInfoTAPI();
        List<DictionaryEntry> GetPBXTypeList();
        Dictionary<int, int> GetPBXTypeMappingList();
        byte[] GetServerFile(string path);
        string GetServerLanguage();
        Dictionary<string, string> GetSupportedAdminLanguages();
        List<DictionaryEntry> GetSMTPEncryptionModes();
        Dictionary<string, string> GetSupportedLanguages();
        string GetUserContainerId(string guidConfigGroup);
        Dictionary<string, byte[]> GetUserCoverpageFileDatas(string[] coverPageGuids);
        UMSFaxCoverPageCollection GetUserCoverpageInfos(ref bool allowChangeCoverpage, ref string defaultCoverpage);
        string GetUserDefaultLanguage();
        Dictionary<string, string> GetUsersForBranch(string guidBranch);
        Dictionary<string, string> GetUsersForConfigGroup(string guidConfigGroup);
        bool IsConfigurationAssistentAlreadyStarted();
        bool IsMobileControlConfigurationEnabled();
        string ResolvePathAD(string path);
        CFGFileSystemDirectory ResolveRootDirectoryAsTree(string path, bool includeDirectories, bool includeFiles, bool refresh, string[] searchPatterns);
        CFGADDirectoryEntry ResolveRootDirectoryAsTreeAD(string path, bool includeParents, bool includeChildren, bool refresh, ATADAccessTypes accessType, string binding, string username, string password);
        void SetConfigurationAssistentDatas(CFGWizardSetupSession cfgWizardSetupSession);
        void SetUserDefaultLanguage(string a_language);
        void SetUserLanguage(string a_language);
    }
}

namespace CALBEREL.Atlas.Visualization.Config
{
    public class CFGAppointmentStatusList
    {
        public ListDictionary AppointmentStatusList { get; set; }
    }
}

namespace CALBEREL.Atlas.Visualization.Config.Administrator
{
    public class CFGAdministrator
    {
        public string Name { get; set; }
        public string Password { get; set; }
        public bool RoleSuperadmin { get; set; }
    }
}

namespace CALBEREL.Atlas.Visualization.Config.Server
{
    public class CFGAtlasServerSettings
    {
        public string UrlDocumentation { get; set; }
    }

    public class CFGWizardSetupSession
    {
    }
}

namespace CALBEREL.Atlas.Visualization.Config.ConfigGroup
{
    public class CFGConfigGroup
    {
        public ATTemplateFunctionTypes FunctionFax { get; set; }
    }
}

namespace CALBEREL.Atlas.Visualization.Config.Connector
{
    public class CFGADAccess
    {
        public ATADAccessTypes AccessType { get; set; }
        public string Binding { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }
    }

    public class CFGConnectorParam
    {
        public string Name { get; set; }
        public CFGADAccess ADAccess { get; set; } = new CFGADAccess();
        public DirectoryConnector.IDCObjectInfo DCObjectInfo { get; set; }
    }
}

namespace CALBEREL.Atlas.Visualization.Config.FileSystem
{
    public class CFGFileSystemFile
    {
        public string Name { get; set; }
        public string Path { get; set; }
        public long Length { get; set; }
    }

    public class CFGFileSystemDirectory
    {
        public string Name { get; set; }
        public string Path { get; set; }
        public List<CFGFileSystemDirectory> Directories { get; } = new List<CFGFileSystemDirectory>();
        public List<CFGFileSystemFile> Files { get; } = new List<CFGFileSystemFile>();
    }
}

namespace CALBEREL.Atlas.Visualization.Config.AD
{
    public class CFGADDirectoryEntry
    {
        public string Name { get; set; }
        public string Path { get; set; }
        public bool IsContainer { get; set; }
        public List<CFGADDirectoryEntry> Children { get; } = new List<CFGADDirectoryEntry>();
    }
}

namespace CALBEREL.Atlas.Visualization.Config.Template
{
    public class CFGTemplateBase
    {
        [Flags]
        public enum FunctionTypes
        {
            ConfigGroupInherit = 1,
            ConfigGroupIndividual = 2,
            ConfigGroupInactive = 4,
            DefaultFunctionInactive = 8,
            DefaultFunctionInvisible = 16
        }

        private const FunctionTypes Selectable = FunctionTypes.ConfigGroupInherit | FunctionTypes.ConfigGroupIndividual | FunctionTypes.ConfigGroupInactive;

        public FunctionTypes Function { get; set; }

        /// <summary>The selectable bits of <see cref="Function"/>.</summary>
        public FunctionTypes FunctionMasked
        {
            get { return Function & Selectable; }
            set { Function = (Function & ~Selectable) | (value & Selectable); }
        }

        public bool IsDefaultConfigGroup { get; set; }

        public List<int> RequiredProducts { get; } = new List<int>();

        public int GetRequiredProductsCountForBaseFeatures() { return RequiredProducts.Count; }

        public string GetRequiredProductsForBaseFeatures() { return string.Join(", ", RequiredProducts.Select(ATProductCode.GetName)); }
    }
}
