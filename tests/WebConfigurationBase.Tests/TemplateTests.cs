/*
 * Exercises the fax template page of the example site through Browser. Each test instance gets its
 * own Browser seeded with Global.Seed, which means a new session. Tests click a node in the host
 * page's list and then check the function radio buttons, the panel visibility classes, the licence
 * notice and the integration options. Functions and PanelItemClass read these from the current
 * HTML with regular expressions. Some tests replace the browser with one seeded differently, for
 * example logged in as a subadministrator or with a changed template.
 */
using System.Linq;
using System.Text.RegularExpressions;
using CALBEREL.Atlas.Server;
using CALBEREL.Atlas.Template;
using CALBEREL.GUI.Web.Configuration;
using CALBEREL.GUI.Web.ConfigurationBase.Controls;
using Xunit;

namespace WebConfigurationBase.Tests
{
    public class TemplateTests
    {
        private Browser browser = new Browser(Global.Seed);

        /// <summary>
        /// Lists each function radio button in page order as its value plus " disabled" and "
        /// checked" flags taken from the rest of the tag, for example "ConfigGroupInherit
        /// disabled".
        /// </summary>
        private string[] Functions => Regex.Matches(browser.Html, "RadioButtonListFunction\" value=\"(\\w+)\"([^>]*)>").Cast<Match>().Select(match => match.Groups[1].Value + (match.Groups[2].Value.Contains("disabled") ? " disabled" : string.Empty) + (match.Groups[2].Value.Contains("checked") ? " checked" : string.Empty)).ToArray();

        /// <summary>
        /// Gives the class of the element whose id ends with "_" plus the item name, or an empty
        /// string if there is none.
        /// </summary>
        private string PanelItemClass(string item) => Regex.Match(browser.Html, "_" + item + "\" class=\"(\\w+)\"").Groups[1].Value;

        [Theory]
        [InlineData("Head office", "Fax available for Head office")]
        [InlineData("Sales", "Fax not available for Sales")]
        [InlineData("Closed branch", "Fax not available for Closed branch")]
        [InlineData("AD connector", "Fax not available for AD connector")]
        public void FaxAvailabilityFollowsTheSelectedNode(string node, string expected)
        {
            browser.ClickNode(node);

            // The expected text must sit between '>' and '<', so it has to be an element's whole
            // text.
            Assert.Contains(">" + expected + "<", browser.Html);
        }

        [Fact]
        public void DefaultConfigGroupOffersIndividualAndInactive()
        {
            browser.ClickNode("Default config group");

            // The default config group shows no Inherit option; only Individual and Inactive are
            // offered.
            Assert.Equal(new[] { "ConfigGroupIndividual", "ConfigGroupInactive checked" }, Functions);
            Assert.Contains("This feature requires one of the licences <strong>Office</strong> or <strong>Office Plus</strong>.", browser.Html);
            Assert.Equal("panelitem_visible", PanelItemClass("RadPanelItemFunction"));
            Assert.Equal("panelitem_hidden", PanelItemClass("RadPanelItemExtendedSettings"));
            Assert.Contains("new TemplateFunctionGuiController (", browser.Html);
        }

        [Fact]
        public void InheritIsDisabledAndMarkedWhenTheDefaultFunctionIsInactive()
        {
            browser.ClickNode("Sales");

            // Sales could inherit from the default config group, but the function is inactive
            // there, so Inherit is disabled and the label says so.
            Assert.Equal(new[] { "ConfigGroupInherit disabled", "ConfigGroupIndividual checked", "ConfigGroupInactive" }, Functions);
            Assert.Contains("Inherit the settings of the default config group (inactive in the default config group)", browser.Html);
            Assert.Contains("This feature requires the licence <strong>Office Plus</strong>.", browser.Html);
            Assert.Equal("panelitem_visible", PanelItemClass("RadPanelItemExtendedSettings"));
        }

        [Theory]
        [InlineData("admin", "This function is inactive for the branch.<")]
        [InlineData("subadmin", "This function is inactive for the branch. Please ask a superadministrator to activate it.<")]
        public void InactiveBranchShowsOnlyItsNoticeAndCancel(string administrator, string notice)
        {
            // Each administrator gets its own browser and session. For "subadmin", the seed also
            // logs in as that user in the site's domain.
            browser = new Browser(administrator == "admin" ? (System.CrossAppDomainDelegate)Global.Seed : () =>
            {
                Global.Seed();
                AtlasServer.Instance.Login("subadmin", "subadmin");
            });
            browser.ClickNode("Closed branch");

            Assert.Contains(notice, browser.Html);
            // The inactive branch shows only its notice. There are no function or integration
            // choices, no extended settings, no Apply button and no save marker, and Cancel
            // remains.
            Assert.Empty(Functions);
            Assert.DoesNotContain("RadioButtonIntegration", browser.Html);
            Assert.DoesNotContain("_RadPanelItemExtendedSettings\"", browser.Html);
            Assert.DoesNotContain("PushButtonBarButtonApply", browser.Html);
            Assert.Contains("PushButtonBarButtonCancel", browser.Html);
            Assert.DoesNotContain("class=\"save\"", browser.Html);
        }

        [Fact]
        public void ChosenModeAndIntegrationAreSaved()
        {
            browser.ClickNode("Sales");
            Assert.Contains("value=\"RadioButtonIntegrationCommanderGroupware\" checked", browser.Html);
            Assert.Contains("Faxes are shown in the Commander and in the groupware.", browser.Html);

            // Posts the function, the integration and the Apply button together. Field names are
            // looked up by suffix because their full names carry container prefixes.
            browser.Post(browser.Field("RadioButtonListFunction"), "ConfigGroupInactive", browser.Field("$Integration"), "RadioButtonIntegrationGroupware", browser.Field("PushButtonBarButtonApply"), "Apply");
            // Clicking the node again reloads the page for Sales, so the assertions below check
            // what was saved rather than the posted form.
            browser.ClickNode("Sales");

            Assert.Equal(new[] { "ConfigGroupInherit disabled", "ConfigGroupIndividual", "ConfigGroupInactive checked" }, Functions);
            Assert.Equal("panelitem_hidden", PanelItemClass("RadPanelItemExtendedSettings"));
            Assert.Contains("value=\"RadioButtonIntegrationGroupware\" checked", browser.Html);
            Assert.Contains("Faxes are shown in the groupware.", browser.Html);
        }

        [Fact]
        public void TelephonyOffersNoGroupware()
        {
            // The seed changes the Sales group's fax template to telephony display with no
            // integration before the first page load.
            browser = new Browser(() =>
            {
                Global.Seed();
                TemplateParam template = (TemplateParam)AtlasServer.Instance.GetActionParameter("ActionManager.Container", Global.SalesGroup, "Template.Fax");
                template.DisplayMode = CtrlTemplateIntegration.DisplayModes.Telephony;
                template.Integration = ATTemplateIntegrationTypes.NoIntegration;
            });
            browser.ClickNode("Sales");

            // In telephony mode only the Commander integration option is rendered, and no "Faxes
            // are shown" description appears.
            Assert.Contains("RadioButtonIntegrationCommander\"", browser.Html);
            Assert.DoesNotContain("RadioButtonIntegrationGroupware", browser.Html);
            Assert.DoesNotContain("Faxes are shown", browser.Html);
        }
    }
}
