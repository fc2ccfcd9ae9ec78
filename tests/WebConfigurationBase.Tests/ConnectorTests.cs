/*
 * Drives the connector dialog's path listing through a browser set up by Global.Seed. Each test
 * opens a connector node, posts a path with the file system or directory service button, and
 * checks the returned HTML. The file system test builds its own temporary folder and fetches a
 * file through the link it lists. The directory tests cover entries, an unknown entry, a second
 * connector with its own binding, and a changed password.
 */
using System.IO;
using CALBEREL.Atlas.AD;
using CALBEREL.Atlas.DirectoryConnector;
using CALBEREL.Atlas.Server;
using CALBEREL.Atlas.Visualization;
using CALBEREL.Atlas.Visualization.Config.Connector;
using CALBEREL.GUI.Web.Configuration;
using Xunit;

namespace WebConfigurationBase.Tests
{
    public class ConnectorTests
    {
        private Browser browser = new Browser(Global.Seed);

        /// <summary>
        /// The pressed button goes with its caption as value, and HiddenFieldToolbarButtonValue is
        /// "Refresh" only when refresh is set and null otherwise.
        /// </summary>
        private void List(string path, string button, bool refresh = false)
        {
            browser.Post(browser.Field("TextBoxPath"), path, browser.Field(button), button == "ButtonFileSystem" ? "Server file system" : "Directory service", "HiddenFieldToolbarButtonValue", refresh ? "Refresh" : null);
        }

        [Fact]
        public void ServerFileSystemIsListedFromThePerSessionCacheUntilRefreshed()
        {
            // A random folder under the temp path keeps runs apart. It holds one subfolder and a
            // file whose content is the four characters "RIFF", which the download must return
            // exactly.
            string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
            Directory.CreateDirectory(Path.Combine(folder, "Sounds"));
            File.WriteAllText(Path.Combine(folder, "greeting.wav"), "RIFF");
            browser.ClickNode("AD connector");
            // The status paragraph shows that the AD connector's dialog is open before anything is
            // listed.
            Assert.Contains("<p>Managed by the connector AD connector. | Will be deleted in the next connector run.</p>", browser.Html);

            List(folder, "ButtonFileSystem");
            Assert.Contains("<p class=\"read\">Readable</p>", browser.Html);
            Assert.Contains("<li>" + folder + "/Sounds</li>", browser.Html);
            // The file link is the upload wizard page with the file's full path, URL-encoded, as
            // its whole query string.
            string link = "Wizards/Connector/WizardConnector_Upload.aspx?" + System.Web.HttpUtility.UrlEncode(Path.Combine(folder, "greeting.wav"));
            Assert.Contains("<li>greeting.wav <a href=\"" + link + "\">", browser.Html);
            browser.Get(link);
            Assert.Equal("RIFF", browser.Html);
            browser.Get("Default.aspx");

            // goodbye.wav is written after the first listing, so a plain listing must still show
            // the earlier result. Only the listing with "Refresh" shows the new file.
            File.WriteAllText(Path.Combine(folder, "goodbye.wav"), "RIFF");
            List(folder, "ButtonFileSystem");
            Assert.DoesNotContain("goodbye.wav", browser.Html);
            List(folder, "ButtonFileSystem", true);
            Assert.Contains("<li>goodbye.wav ", browser.Html);

            // A missing subfolder gives an error block, and the earlier listing is not shown with
            // it.
            List(Path.Combine(folder, "missing"), "ButtonFileSystem");
            Assert.Contains("class=\"error\"", browser.Html);
            Assert.DoesNotContain("<li>greeting.wav ", browser.Html);
        }

        [Fact]
        public void DirectoryServiceIsListedWithTheDialogsAccess()
        {
            browser.ClickNode("AD connector");

            List("example.local", "ButtonDirectoryService");
            Assert.Contains("<li>example.local/Groups</li><li>example.local/Users</li>", browser.Html);
            List("example.local/Users", "ButtonDirectoryService");
            Assert.Contains("<ul class=\"files\"><li>Jane Doe</li><li>John Roe</li></ul>", browser.Html);
            Assert.Contains("<p class=\"read\">Readable</p>", browser.Html);

            // The apostrophes around the unknown path come back HTML-encoded as &#39;, and the
            // users listed before are gone.
            List("example.local/Nope", "ButtonDirectoryService");
            Assert.Contains("<div class=\"error\">The directory holds no entry &#39;example.local/Nope&#39;.</div>", browser.Html);
            Assert.DoesNotContain("Jane Doe", browser.Html);
        }

        [Fact]
        public void DirectoryServiceIsNotListedFromAnotherConnectorsCache()
        {
            // The seed adds a second connector resource bound to other.local and adds other.local
            // to ADEntries. The two connectors therefore reach different roots.
            browser = new Browser(() =>
            {
                Global.Seed();
                AtlasServer.Instance.Resources.Add(new ATVisualObject { ID = "66666666-6666-6666-6666-666666666666", ObjectType = "Connector.ObjectType", Name = "Other connector" });
                AtlasServer.Instance.SetActionParameter("ActionManager.Connector", "66666666-6666-6666-6666-666666666666", "Connector.Properties", new CFGConnectorParam
                {
                    Name = "Other connector",
                    ADAccess = new CFGADAccess { AccessType = ATADAccessTypes.LDAPSignAndSeal, Binding = "other.local", Username = "reader", Password = "secret" },
                    DCObjectInfo = new DCObjectInfo { ConnectorName = "Other connector" }
                });
                AtlasServer.Instance.ADEntries.Add("other.local", true);
            });
            browser.ClickNode("AD connector");
            // An empty path lists the root directories this connector reaches: example.local here.
            List(string.Empty, "ButtonDirectoryService");
            Assert.Contains("<ul class=\"directories\"><li>example.local</li></ul>", browser.Html);

            browser.ClickNode("Other connector");
            // The same empty path on the other connector must list other.local, not the AD
            // connector's example.local listed just before.
            List(string.Empty, "ButtonDirectoryService");

            Assert.Contains("<ul class=\"directories\"><li>other.local</li></ul>", browser.Html);
        }

        [Fact]
        public void DirectoryServiceRefusesWrongCredentials()
        {
            // ADPassword is changed after seeding, and listing must then fail with an error that
            // names the user reader.
            browser = new Browser(() =>
            {
                Global.Seed();
                AtlasServer.Instance.ADPassword = "changed";
            });
            browser.ClickNode("AD connector");

            List("example.local", "ButtonDirectoryService");

            Assert.Contains("<div class=\"error\">The directory service refused the credentials of reader.</div>", browser.Html);
        }
    }
}
