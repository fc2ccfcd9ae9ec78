// Stand-in for the maker's CALBEREL.Atlas base library (guids, enums, product codes, resources,
// exceptions, data extensions): only the members this project calls, doing the plain work.
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Resources;

namespace CALBEREL.Atlas
{
    public class ATGuid
    {
        private readonly Guid guid;

        public ATGuid(string a_guid) { guid = Guid.Parse(a_guid); }

        public static ATGuid EmptyGuid() { return new ATGuid(Guid.Empty.ToString()); }

        public static ATGuid NewGuid() { return new ATGuid(Guid.NewGuid().ToString()); }

        public static bool IsValidGuid(string a_guid) { return a_guid != null && Guid.TryParse(a_guid, out _); }

        public bool IsEmptyGuid => guid == Guid.Empty;

        public override string ToString() { return guid.ToString(); }
    }

    public class ATGuidCollection : List<string>
    {
        public ATGuidCollection(IEnumerable<string> guids) : base(guids) { }
    }

    public class ATUserException : Exception
    {
        public ATUserException(string message) : base(message) { }
    }

    public class ATUserExceptionInterlock : ATUserException
    {
        public ATUserExceptionInterlock(string message) : base(message) { }
    }

    public class ATClientConnectorAuthenticationFailedException : Exception
    {
        public ATClientConnectorAuthenticationFailedException() : base("Not logged in.") { }
    }

    public static class ATCltDefines
    {
        public enum ProxyAuthenticationModes { Basic, Ntlm }
    }
}

namespace CALBEREL.Atlas.AD
{
    public enum ATADAccessTypes { LDAP, LDAPSignAndSeal, LDAPS }
}

namespace CALBEREL.Atlas.Config
{
    /// <summary>Only makes the namespace that the project imports exist.</summary>
    internal static class NamespaceConfig
    {
    }
}

namespace CALBEREL.Atlas.Template
{
    [Flags]
    public enum ATTemplateFunctionTypes { DENIED = 0, ALLOWED = 1, MUST = 2 }

    [Flags]
    public enum ATTemplateIntegrationTypes { NoIntegration = 0, Commander = 1, Groupware = 2, CommanderAndGroupware = Commander | Groupware }
}

namespace CALBEREL.Atlas.License
{
    public static class ATProductCode
    {
        private static readonly Dictionary<int, string> names = new Dictionary<int, string> { { 0, "Office" }, { 44, "Office Plus" } };

        public static string GetName(int code) { return names[code]; }
    }
}

namespace CALBEREL.Atlas.DirectoryConnector
{
    public interface IDCObjectInfo
    {
        string ConnectorName { get; }
        bool MarkedForDeletion { get; }
        int DeletionRun { get; }
        bool ContainsNonConnectorObjects { get; }
    }

    public class DCObjectInfo : IDCObjectInfo
    {
        public string ConnectorName { get; set; }
        public bool MarkedForDeletion { get; set; }
        public int DeletionRun { get; set; } = -1;
        public bool ContainsNonConnectorObjects { get; set; }
    }
}

namespace CALBEREL.Atlas.UMS
{
    public class UMSFaxCoverPageCollection : Dictionary<string, string>
    {
    }
}

namespace CALBEREL.Atlas.ExtensionMethods.Data
{
    public static class DataRowCollectionExtensions
    {
        public static IEnumerable<DataRow> Undeleted(this DataRowCollection rows)
        {
            return rows.Cast<DataRow>().Where(row => row.RowState != DataRowState.Deleted && row.RowState != DataRowState.Detached);
        }
    }
}

namespace CALBEREL.Atlas.Resource
{
    public static class ATResourceServices
    {
        private static readonly Dictionary<string, ResourceManager> resources = new Dictionary<string, ResourceManager>();

        public static CultureInfo CurrentResourceCultureInfo => CultureInfo.CurrentUICulture;

        /// <summary>Registers the resource set of an identifier: base name in the named assembly.</summary>
        public static void RegisterResource(string identifier, string assemblyName, string resourceBaseName)
        {
            resources[identifier] = new ResourceManager(resourceBaseName, Assembly.Load(assemblyName));
        }

        public static string GetString(string identifier, string key)
        {
            return resources[identifier].GetString(key, CurrentResourceCultureInfo) ?? key;
        }

        public static string Format(string identifier, string key, object[] args)
        {
            return string.Format(CurrentResourceCultureInfo, GetString(identifier, key), args);
        }
    }

    public class ATResourceString
    {
        public ATResourceString(string identifier, string key, object[] args = null)
        {
            Identifier = identifier;
            Key = key;
            Args = args;
        }

        public string Identifier { get; }
        public string Key { get; }
        public object[] Args { get; }
    }
}
