/*
 * Offers three radio buttons for Commander, Groupware or combined integration, and maps them to
 * and from ATTemplateIntegrationTypes through Value. PreRender hides the groupware choice in
 * Telephony mode and shows a localized description. That text is looked up by reflection on ResX,
 * using a property name built from the selected integration and the display mode.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using CALBEREL.Atlas.Template;
using CALBEREL.GUI.Framework;
using System.Reflection;

namespace CALBEREL.GUI.Web.ConfigurationBase.Controls
{
    public partial class CtrlTemplateIntegration : UserControl, IFRWUserControl
    {
        #region Events
        /// <summary>
        /// Page_Load
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">EventArgs</param>
        protected void Page_Load (object sender, EventArgs e)
        {
            // Button captions are set on every load from the ResX resources.
            this.RadioButtonIntegrationCommander.Text = ResX.Ids_CtrlTemplateIntegration_RadioButtonIntegrationCommander_Text;
            this.RadioButtonIntegrationCommanderGroupware.Text = ResX.Ids_CtrlTemplateIntegration_RadioButtonIntegrationCommanderGroupware_Text;
            this.RadioButtonIntegrationGroupware.Text = ResX.Ids_CtrlTemplateIntegration_RadioButtonIntegrationGroupware_Text;
        }

        /// <summary>
        /// Page_PreRender
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">EventArgs</param>
        protected void Page_PreRender (object sender, EventArgs e)
        {
            // The groupware paragraph is hidden only for Telephony; Fax, SMS and Voicemail show
            // it.
            this.PIntegrationGroupware.Visible = ! (this.DisplayMode == DisplayModes.Telephony);
            
            string displayMode = Enum.GetName (typeof (DisplayModes), this.DisplayMode);
            // Removing ", " and "And" from the value's text turns, for example,
            // "CommanderAndGroupware" into "CommanderGroupware" for the resource name.
            string integration = Convert.ToString (this.Value).Replace(", ", string.Empty).Replace("And", string.Empty);

            if (integration.Equals (Enum.GetName (typeof (ATTemplateIntegrationTypes), ATTemplateIntegrationTypes.NoIntegration)))
            {
                this.PIntegration.Visible = false;
            }
            else
            {
                this.PIntegration.Visible = true;
                // For Commander in SMS mode the property looked up is
                // "Ids_CtrlTemplateIntegration_LiteralIntegrationCommander_SMS". IgnoreCase lets
                // the name match regardless of letter case.
                this.LiteralIntegration.Text = (string)typeof (ResX).GetProperty ("Ids_CtrlTemplateIntegration_LiteralIntegration" + integration + '_' + displayMode, BindingFlags.IgnoreCase | BindingFlags.Static | BindingFlags.Public | BindingFlags.GetProperty).GetValue (null, null);
            }
        }
        #endregion

        #region Properties

        /// <summary>
        /// Not stored in ViewState, so the owner must set it on each request. Unset, it is Fax, the
        /// first member.
        /// </summary>
        public DisplayModes DisplayMode
        {
            get;
            set;
        }

        public enum DisplayModes
        {
            Fax,
            SMS,
            Telephony,
            Voicemail
        }

        public object Value
        {
            get
            {
                // The combined button is checked first, so it wins over the single choices.
                if (this.RadioButtonIntegrationCommanderGroupware.Checked)
                {
                    return ATTemplateIntegrationTypes.CommanderAndGroupware;
                }
                if (this.RadioButtonIntegrationCommander.Checked)
                {
                    return ATTemplateIntegrationTypes.Commander;
                }
                if (this.RadioButtonIntegrationGroupware.Checked)
                {
                    return ATTemplateIntegrationTypes.Groupware;
                }
                return ATTemplateIntegrationTypes.NoIntegration;
            }
            set
            {
                // All three buttons are cleared first, so at most one ends up checked.
                this.RadioButtonIntegrationCommander.Checked = this.RadioButtonIntegrationCommanderGroupware.Checked = this.RadioButtonIntegrationGroupware.Checked = false;

                // A null value skips parsing and keeps Commander. A string that does not parse
                // becomes NoIntegration.
                ATTemplateIntegrationTypes atTemplateIntegrationTypes = ATTemplateIntegrationTypes.Commander;
                if (value != null && !Enum.TryParse<ATTemplateIntegrationTypes> (Convert.ToString (value), out atTemplateIntegrationTypes))
                {
                    atTemplateIntegrationTypes = ATTemplateIntegrationTypes.NoIntegration;
                }

                // A value carrying both the Commander and Groupware bits selects the combined
                // button. A value with neither bit leaves all buttons unchecked from the reset
                // above.
                if ((atTemplateIntegrationTypes & ATTemplateIntegrationTypes.Commander) == ATTemplateIntegrationTypes.Commander && (atTemplateIntegrationTypes & ATTemplateIntegrationTypes.Groupware) == ATTemplateIntegrationTypes.Groupware)
                {
                    this.RadioButtonIntegrationCommanderGroupware.Checked = true;
                    return;
                }
                if ((atTemplateIntegrationTypes & ATTemplateIntegrationTypes.Commander) == ATTemplateIntegrationTypes.Commander)
                {
                    this.RadioButtonIntegrationCommander.Checked = true;
                    return;
                }
                if ((atTemplateIntegrationTypes & ATTemplateIntegrationTypes.Groupware) == ATTemplateIntegrationTypes.Groupware)
                {
                    this.RadioButtonIntegrationGroupware.Checked = true;
                    return;
                }
            }            
        }
        #endregion
    }
}
