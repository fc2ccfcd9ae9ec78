/*
 * Tests the library's static helpers: localized resource strings, the embedded stylesheet, values
 * read from the application configuration, HTML headers for connector-managed objects, licence
 * notice texts and the no-op list collector. The static constructor registers the resource set
 * once for the class. Each instance sets the UI culture to en-US so localized strings match the
 * English expectations. Test parallelization is turned off for the whole assembly, because tests
 * change the thread culture and share static state such as AtlasServer.Instance and the hosted
 * site.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Web.UI;
using CALBEREL.Atlas.DirectoryConnector;
using CALBEREL.Atlas.Resource;
using CALBEREL.GUI.Web.ConfigurationBase;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace WebConfigurationBase.Tests
{
    public class ServiceTests
    {
        /// <summary>
        /// Runs once before the class is first used, so every test can resolve ResX strings.
        /// </summary>
        static ServiceTests()
        {
            ATResourceServices.RegisterResource(Defines.Resource.ResourceIdentifier, Defines.Resource.SatelliteAssemblyBaseName, Defines.Resource.ResourceBaseName);
        }

        public ServiceTests()
        {
            // This is reset per test because RequiredProductsTextNamesTheLicences changes the
            // thread's culture.
            Thread.CurrentThread.CurrentUICulture = new CultureInfo("en-US");
        }

        [Fact]
        public void EveryResXStringIsInTheResources()
        {
            Assert.Equal("CALBEREL", ResX.Ids_Brand);
            // The format string takes the run count, so passing 3 yields "...in 3 connector runs."
            Assert.Equal("Will be deleted in 3 connector runs.", ResX.Ids_ConnectorServices_DCObjectInfo_Delete_Run(3));
            // Every public string property of ResX is read. The test treats a value that still
            // contains the id prefix "ids_" as a resource that was not found.
            foreach (PropertyInfo property in typeof(ResX).GetProperties().Where(p => p.PropertyType == typeof(string)))
            {
                Assert.DoesNotContain("ids_", (string)property.GetValue(null));
            }
        }

        [Fact]
        public void TheBrandStylesheetIsAWebResource()
        {
            // The manifest resource name is the namespace, a dot and the file name. A
            // WebResourceAttribute with that exact name and the text/css type must exist on the
            // same assembly.
            string name = CSSServices.CssNamespace + "." + CSSServices.CssFile;
            Assert.Contains(CSSServices.CssType.Assembly.GetCustomAttributes<WebResourceAttribute>(), attribute => attribute.WebResource == name && attribute.ContentType == "text/css");
            using (StreamReader reader = new StreamReader(CSSServices.CssType.Assembly.GetManifestResourceStream(name)))
            {
                // Reads the embedded file to check that it is the stylesheet with the panel
                // visibility classes.
                Assert.Contains(".panelitem_hidden", reader.ReadToEnd());
            }
        }

        [Theory]
        [InlineData("https://olive.example/check", "https://olive.example/check")]
        [InlineData("olive/check", null)]
        [InlineData(null, null)]
        public void OliveUriIsReadFromTheSettings(string setting, string expected)
        {
            // Each case writes its own config file. OliveCheckPage is always present, and the
            // Olive key is added only when the setting is not null.
            string configurationFile = Path.GetTempFileName();
            File.WriteAllText(configurationFile, "<configuration><appSettings><add key=\"OliveCheckPage\" value=\"check.aspx\" />" +
                (setting == null ? string.Empty : "<add key=\"Olive_CALBEREL\" value=\"" + setting + "\" />") + "</appSettings></configuration>");
            // A new application domain uses that file as its configuration, so app settings are
            // read from it rather than from the test runner's config.
            AppDomain domain = AppDomain.CreateDomain("Settings", null, new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory, ConfigurationFile = configurationFile });
            domain.DoCallBack(() =>
            {
                // Static state is separate in the new domain, so the resources must be registered
                // there again.
                ATResourceServices.RegisterResource(Defines.Resource.ResourceIdentifier, Defines.Resource.SatelliteAssemblyBaseName, Defines.Resource.ResourceBaseName);
                // The values come back to the test domain as a string array through SetData. The
                // cases show that a relative value such as "olive/check" gives a null OliveUri,
                // just as a missing key does.
                AppDomain.CurrentDomain.SetData("Settings", new[] { AppSettings.OliveCheckPage, AppSettings.OliveUri?.ToString() });
            });

            Assert.Equal(new[] { "check.aspx", expected }, (string[])domain.GetData("Settings"));
            AppDomain.Unload(domain);
        }

        [Theory]
        [InlineData(null, false, -1, false, "")]
        [InlineData("  AD ", false, -1, false, "<p>Managed by the connector AD.</p>")]
        [InlineData("AD", true, -1, true, "<p>Managed by the connector AD.</p>")]
        [InlineData("AD", true, 2, true, "<p>Managed by the connector AD. | Marked for deletion; it still contains objects that no connector manages.</p>")]
        [InlineData("AD", true, 0, false, "<p>Managed by the connector AD. | Marked for deletion.</p>")]
        [InlineData("AD", true, 1, false, "<p>Managed by the connector AD. | Will be deleted in the next connector run.</p>")]
        [InlineData("AD", true, 3, false, "<p>Managed by the connector AD. | Will be deleted in 3 connector runs.</p>")]
        public void ConnectorHeaderShowsTheDeletionState(string connector, bool marked, int run, bool dependents, string expected)
        {
            // Traced through the cases: a null connector gives an empty string, and "  AD " is
            // trimmed. Marked with run -1 shows only the connector line, even with dependents. Run
            // 0 adds "Marked for deletion.", run 1 adds "the next connector run" and run 3 adds
            // the count. Dependents with run 2 replace the run text with the note about unmanaged
            // objects.
            DCObjectInfo info = new DCObjectInfo { ConnectorName = connector, MarkedForDeletion = marked, DeletionRun = run, ContainsNonConnectorObjects = dependents };

            Assert.Equal(expected, ConnectorServices.GetDCObjectInfoForDetailHeader(info));
            // A null info gives null, whereas an info with a null connector name gives the empty
            // string.
            Assert.Null(ConnectorServices.GetDCObjectInfoForDetailHeader(null));
        }

        [Theory]
        [InlineData("en-US", "Needs Office Plus", "This feature requires the licence <strong>Office Plus</strong>.")]
        [InlineData("en-US", "Needs office", "This feature requires one of the licences <strong>Office</strong> or <strong>Office Plus</strong>.")]
        [InlineData("de-DE", "Needs Office", "This feature requires one of the licences <strong>Office</strong> oder <strong>Office Plus</strong>.")]
        [InlineData("en-US", "Needs nothing", "Needs nothing")]
        public void RequiredProductsTextNamesTheLicences(string culture, string text, string expected)
        {
            // Each case sets its own culture. The de-DE case expects the English sentence with
            // only the conjunction localized.
            Thread.CurrentThread.CurrentUICulture = new CultureInfo(culture);

            // A text naming the two-word licence yields the single-licence sentence. One naming
            // only the shorter licence, matched without regard to case ("office"), yields the
            // sentence listing both. A text naming neither comes back unchanged.
            Assert.Equal(expected, RequiredProductsUi.GetTextRequiredProducts(text));
        }

        [Fact]
        public void ListCollectorDummyCollectsNothing()
        {
            ListCollectorDummy visitor = new ListCollectorDummy();
            visitor.SetListView(new CALBEREL.GUI.Framework.FRWListView());

            // Visit gives null even after a list view has been set.
            Assert.Null(visitor.Visit(null, null));
        }
    }
}
