/*
 * Tests web-configuration helpers against an in-process AtlasServer. Each test instance builds a
 * new server, puts it in the static AtlasServer.Instance, registers one administrator and logs in.
 * The helpers under test reach the server through that static instance. Tests store answers on the
 * server with SetActionParameter and then check that the helper hands back that value. Other tests
 * log out first to see how each helper reacts to an authentication failure. The last test drives a
 * real page through Browser.
 */
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Web.SessionState;
using CALBEREL.Atlas;
using CALBEREL.Atlas.Server;
using CALBEREL.Atlas.Visualization.Config;
using CALBEREL.Atlas.Visualization.Config.Administrator;
using CALBEREL.Atlas.Visualization.Config.FileSystem;
using CALBEREL.Atlas.Visualization.Config.Server;
using CALBEREL.GUI.Web.Configuration;
using CALBEREL.GUI.Web.ConfigurationBase;
using Xunit;

namespace WebConfigurationBase.Tests
{
    public class ServerTests
    {
        /// <summary>
        /// Assigning to AtlasServer.Instance in the initializer points the code under test at this
        /// test's server. xUnit creates a new class instance per test, so each test starts from a
        /// fresh server.
        /// </summary>
        private readonly AtlasServer server = AtlasServer.Instance = new AtlasServer();
        /// <summary>
        /// The cast picks the constructor overload that takes session state, since a bare null
        /// would not select one.
        /// </summary>
        private readonly ResourceExplorer explorer = new ResourceExplorer((HttpSessionState)null);

        public ServerTests()
        {
            // AdminGetCount and Administrator() below expect exactly this one administrator, named
            // "admin".
            server.Administrators.Add(new CFGAdministrator { Name = "admin", Password = "secret" });
            server.Login("admin", "secret");
        }

        [Fact]
        public void DocumentationUrlComesFromTheServerSettings()
        {
            // A fresh server has no settings yet, so the URL starts out null.
            Assert.Null(HelpServices.UrlDocumentation);
            // Settings are stored under the server action manager with the empty guid as object
            // id, which is where HelpServices reads them.
            server.SetActionParameter("ActionManager.AtlasServer", ATGuid.EmptyGuid().ToString(), "AtlasServer.Settings.ActionServerSettings", new CFGAtlasServerSettings { UrlDocumentation = "https://docs.example/" });

            Assert.Equal("https://docs.example/", HelpServices.UrlDocumentation);
        }

        [Fact]
        public void AppointmentStatusesComeFromTheServerAndAreEmptyWhenItFails()
        {
            ListDictionary statuses = new ListDictionary { { 1, "Free" } };
            server.SetActionParameter("ActionManager.Generic", ATGuid.EmptyGuid().ToString(), "Generic.ActionIdGetAppointmentStatusList", new CFGAppointmentStatusList { AppointmentStatusList = statuses });
            // Assert.Same checks that the very dictionary stored on the server comes back.
            Assert.Same(statuses, UserPresenceServices.GetAppointmentStatusList(null));

            server.Logout();
            // After logout the server call fails, and the helper answers with an empty collection
            // instead of throwing.
            Assert.Empty(UserPresenceServices.GetAppointmentStatusList(null));
        }

        [Fact]
        public void ResourceExplorerReturnsWhatTheServerComputed()
        {
            // A random folder under the temp path holds one subdirectory, one .wav file and one
            // .txt file.
            string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
            Directory.CreateDirectory(Path.Combine(folder, "Sounds"));
            File.WriteAllText(Path.Combine(folder, "greeting.wav"), "RIFF");
            File.WriteAllText(Path.Combine(folder, "notes.txt"), "text");

            // The "*.wav" pattern filters the files down to greeting.wav, while the Sounds
            // directory is still listed.
            CFGFileSystemDirectory directory = explorer.ResolveRootDirectoryAsTree(folder, true, true, false, new[] { "*.wav" });

            Assert.Equal(new[] { "Sounds" }, directory.Directories.Select(subDirectory => subDirectory.Name));
            Assert.Equal(new[] { "greeting.wav" }, directory.Files.Select(file => file.Name));
            Assert.True(explorer.CheckReadPermissions(folder));
            // A missing path gives false rather than an exception.
            Assert.False(explorer.CheckReadPermissions(Path.Combine(folder, "missing")));
            Assert.Equal(1, explorer.AdminGetCount());
            Assert.Equal("admin", explorer.Administrator().Name);
        }

        [Fact]
        public void ResourceExplorerOfASessionThrowsFailuresAgain()
        {
            // ThrowsAny accepts IOException or any subclass, such as the file-not-found error for
            // this random path.
            Assert.ThrowsAny<IOException>(() => explorer.GetServerFile(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())));

            server.Logout();
            // With no login, the administrator lookup throws the authentication failure instead of
            // hiding it.
            Assert.Throws<ATClientConnectorAuthenticationFailedException>(() => explorer.Administrator());
        }

        [Fact]
        public void AuthenticationFailureRedirectsThePageToLogin()
        {
            // The seed runs in the site's application domain and logs out there, so the first page
            // request meets an authentication failure.
            Browser browser = new Browser(() =>
            {
                Global.Seed();
                AtlasServer.Instance.Logout();
            });

            // Location holds the redirect target that the response sent.
            Assert.EndsWith("Login.aspx", browser.Location);
        }
    }
}
