/*
 * Builds the application's start state in a new AtlasServer: resource strings, two administrators,
 * two languages and server-wide settings. It also adds branches and config groups with their fax
 * templates, plus one AD connector with directory entries, and finally logs in. AddNode stores
 * each node with its config-group properties and, when one is given, a template that takes the
 * node's ID and name. ExtendedSettings builds the DataSet each template carries. Because Seed
 * replaces AtlasServer.Instance, each call discards all earlier server state.
 */
using System;
using System.Collections.Specialized;
using System.Data;
using System.Web;
using CALBEREL.Atlas;
using CALBEREL.Atlas.AD;
using CALBEREL.Atlas.DirectoryConnector;
using CALBEREL.Atlas.Resource;
using CALBEREL.Atlas.Server;
using CALBEREL.Atlas.Template;
using CALBEREL.Atlas.Visualization;
using CALBEREL.Atlas.Visualization.Config;
using CALBEREL.Atlas.Visualization.Config.Administrator;
using CALBEREL.Atlas.Visualization.Config.ConfigGroup;
using CALBEREL.Atlas.Visualization.Config.Connector;
using CALBEREL.Atlas.Visualization.Config.Server;
using CALBEREL.GUI.Web.ConfigurationBase;
using CALBEREL.GUI.Web.ConfigurationBase.Controls;
using FunctionTypes = CALBEREL.Atlas.Visualization.Config.Template.CFGTemplateBase.FunctionTypes;

namespace CALBEREL.GUI.Web.Configuration
{
    /// <summary>
    /// Registers the strings, seeds the Atlas server stand-in and logs in, as the host site does.
    /// </summary>
    public class Global : HttpApplication
    {
        /// <summary>
        /// Fixed node IDs, shared between the resources, the template and connector parameters
        /// stored under them, and any code that needs a known node.
        /// </summary>
        public const string HeadOffice = "11111111-1111-1111-1111-111111111111";
        public const string DefaultGroup = "22222222-2222-2222-2222-222222222222";
        public const string SalesGroup = "33333333-3333-3333-3333-333333333333";
        public const string ClosedBranch = "44444444-4444-4444-4444-444444444444";
        public const string Connector = "55555555-5555-5555-5555-555555555555";

        protected void Application_Start(object sender, EventArgs e)
        {
            Seed();
        }

        /// <summary>Registers the strings and gives the server stand-in its start state, logged in as admin.</summary>
        public static void Seed()
        {
            ATResourceServices.RegisterResource(Defines.Resource.ResourceIdentifier, Defines.Resource.SatelliteAssemblyBaseName, Defines.Resource.ResourceBaseName);

            // Assigning Instance first means every later call here, and all code after startup,
            // uses this new server.
            AtlasServer server = AtlasServer.Instance = new AtlasServer();
            // One superadmin and one ordinary administrator.
            server.Administrators.Add(new CFGAdministrator { Name = "admin", Password = "admin", RoleSuperadmin = true });
            server.Administrators.Add(new CFGAdministrator { Name = "subadmin", Password = "subadmin" });
            server.Languages.Add("en", "English");
            server.Languages.Add("de", "Deutsch");
            server.ServerLanguage = "en";

            // Server-wide parameters belong to no node, so they are stored under the empty GUID.
            server.SetActionParameter("ActionManager.AtlasServer", ATGuid.EmptyGuid().ToString(), "AtlasServer.Settings.ActionServerSettings", new CFGAtlasServerSettings { UrlDocumentation = "https://docs.calberel.invalid/configuration/" });
            server.SetActionParameter("ActionManager.Generic", ATGuid.EmptyGuid().ToString(), "Generic.ActionIdGetAppointmentStatusList", new CFGAppointmentStatusList { AppointmentStatusList = new ListDictionary { { 1, "Free" }, { 2, "Busy" }, { 3, "Out of office" } } });

            // Head office gets no template, so no Template.Fax parameter is stored for it.
            AddNode(server, HeadOffice, null, "Branch.ObjectType", "Head office", ATTemplateFunctionTypes.ALLOWED, null);
            // The default group is marked IsDefaultConfigGroup and starts as ConfigGroupInactive,
            // which is the state TemplateDialog.Apply spreads to the other templates.
            AddNode(server, DefaultGroup, HeadOffice, "ConfigGroup.ObjectType", "Default config group", ATTemplateFunctionTypes.ALLOWED,
                new TemplateParam { Function = FunctionTypes.ConfigGroupInactive, IsDefaultConfigGroup = true, Integration = ATTemplateIntegrationTypes.Commander, RequiredProducts = { 0 }, ExtendedSettings = ExtendedSettings(DefaultGroup) });
            // Sales already carries DefaultFunctionInactive, matching the inactive default group.
            // Its own settings give Resolution and FaxHeader values that differ from the defaults.
            AddNode(server, SalesGroup, HeadOffice, "ConfigGroup.ObjectType", "Sales", ATTemplateFunctionTypes.ALLOWED | ATTemplateFunctionTypes.MUST,
                new TemplateParam { Function = FunctionTypes.ConfigGroupIndividual | FunctionTypes.DefaultFunctionInactive, Integration = ATTemplateIntegrationTypes.CommanderAndGroupware, RequiredProducts = { 44 }, ExtendedSettings = ExtendedSettings(SalesGroup, "Resolution", "Standard", "FaxHeader", "<Sales> Fax") });
            // A Function of DefaultFunctionInvisible alone is the one value that Apply leaves
            // untouched when spreading the default group's state.
            AddNode(server, ClosedBranch, null, "Branch.ObjectType", "Closed branch", ATTemplateFunctionTypes.DENIED,
                new TemplateParam { Function = FunctionTypes.DefaultFunctionInvisible, ExtendedSettings = ExtendedSettings(ClosedBranch) });

            // Added directly instead of through AddNode, so the connector has no config-group
            // properties. Its ObjectType is the one for which the main page opens the connector
            // dialog.
            server.Resources.Add(new ATVisualObject { ID = Connector, ObjectType = "Connector.ObjectType", Name = "AD connector" });
            server.SetActionParameter("ActionManager.Connector", Connector, "Connector.Properties", new CFGConnectorParam
            {
                Name = "AD connector",
                ADAccess = new CFGADAccess { AccessType = ATADAccessTypes.LDAPSignAndSeal, Binding = "example.local", Username = "reader", Password = "secret" },
                DCObjectInfo = new DCObjectInfo { ConnectorName = "AD connector", MarkedForDeletion = true, DeletionRun = 1 }
            });
            // The server's directory credentials match the connector's ADAccess account.
            server.ADUsername = "reader";
            server.ADPassword = "secret";
            // Containers are added with true, and the entries below them are added with false.
            foreach (string container in new[] { "example.local", "example.local/Users", "example.local/Groups", "example.local/Groups/Sales" })
            {
                server.ADEntries.Add(container, true);
            }
            foreach (string entry in new[] { "example.local/Users/Jane Doe", "example.local/Users/John Roe", "example.local/Groups/Sales/Jane Doe" })
            {
                server.ADEntries.Add(entry, false);
            }

            // Logs in with the seeded superadmin account.
            server.Login("admin", "admin");
        }

        private static void AddNode(AtlasServer server, string id, string parentID, string objectType, string name, ATTemplateFunctionTypes fax, TemplateParam template)
        {
            // Nodes appear in Resources in the order of the AddNode calls.
            server.Resources.Add(new ATVisualObject { ID = id, ParentID = parentID, ObjectType = objectType, Name = name });
            server.SetActionParameter("ActionManager.Container", id, "ConfigGroup.ActionProperties", new CFGConfigGroup { FunctionFax = fax });
            if (template != null)
            {
                // The template takes the node's ID and name. The template dialog uses them for its
                // title and as the ID under which it stores the template back.
                template.ID = id;
                template.Name = name;
                server.SetActionParameter("ActionManager.Container", id, "Template.Fax", template);
            }
        }

        /// <summary>The extended settings of a template with the info rows of the known settings.</summary>
        private static DataSet ExtendedSettings(string parentID, params string[] namesAndValues)
        {
            DataSet dataSet = new DataSet();
            // Uses the same table name and ObjectID column that TemplateDialog's add/modify
            // handlers look up.
            DataTable settings = dataSet.Tables.Add("ExtendedSettings");
            settings.Columns.Add("ObjectID");
            settings.Columns.Add("ObjectType");
            settings.Columns.Add("Selected", typeof(bool));
            settings.Columns.Add("ParentID");
            settings.Columns.Add("Name");
            settings.Columns.Add("Value");
            // Arguments are read as name/value pairs. ("Resolution", "Standard", "FaxHeader",
            // "<Sales> Fax") gives two rows, no arguments give an empty table, and an odd count
            // throws for lack of a value after the last name.
            for (int index = 0; index < namesAndValues.Length; index += 2)
            {
                // Each row gets a new GUID as its ObjectID, starts unselected and has the
                // template's node as its ParentID.
                settings.Rows.Add(ATGuid.NewGuid().ToString(), "ExtendedSetting", false, parentID, namesAndValues[index], namesAndValues[index + 1]);
            }

            DataTable info = dataSet.Tables.Add("ExtendedSettingsInfo");
            foreach (string column in new[] { "Name", "DefaultValue", "Description", "DescriptionPredefinedValues", "Help" })
            {
                info.Columns.Add(column);
            }
            // Info rows for the three known settings, with each one's default, description,
            // predefined values and help text.
            info.Rows.Add("FaxHeader", "<Company> Fax", "Text in the header line of sent faxes.", null, "Example: <Sales> Fax");
            info.Rows.Add("Resolution", "Fine", "Resolution of sent faxes.", "Standard, Fine", "Example: Fine");
            info.Rows.Add("RetryCount", "3", "How often sending a fax is retried.", null, "Example: 5");
            // Marks every row as unchanged, so only edits made after seeding count as changes.
            dataSet.AcceptChanges();
            return dataSet;
        }
    }
}
