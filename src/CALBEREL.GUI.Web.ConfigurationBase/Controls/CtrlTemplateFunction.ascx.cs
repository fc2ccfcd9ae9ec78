/*
 * Lets the user choose how a template function applies to a config group (inherit, individual or
 * inactive) through a radio button list, and shows or hides the sibling items of the enclosing
 * RadPanelBar to match. Page_Init walks up the naming containers to the enclosing
 * CtrlPerformAction and subscribes to its BeforeInitializeCtrl and AfterInitializeCtrl events. The
 * before handler fills the list from the CFGTemplateBase parameter, finds the panel bar and the
 * panel item holding this control, sets the info texts and binds the list to the "FunctionMasked"
 * parameter. The after handler restyles the other panel items on postback. PreRender then applies
 * the ViewState-backed display properties and starts a client-side controller script.
 */
using System;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using CALBEREL.GUI.Framework.Web;
using System.Web.Routing;
using CALBEREL.Atlas.Visualization.Config.Template;
using Telerik.Web.UI;
using System.Configuration.Provider;
using CALBEREL.GUI.Framework;
using System.Collections.Generic;

namespace CALBEREL.GUI.Web.ConfigurationBase.Controls
{
    public partial class CtrlTemplateFunction : FRWScriptManagerControl
    {
        #region Properties

        /// <summary>
        /// Free text shown with the info paragraph, or in the heading when the paragraph is hidden.
        /// The getter stores an empty string on first read, so it never returns null, and the
        /// setter turns null into empty and trims the value.
        /// </summary>
        [System.ComponentModel.Category("Appearance")]
        [System.ComponentModel.DefaultValue("")]
        public string AdditionalInfo
        {
            get
            {
                if (this.ViewState["AdditionalInfo"] == null)
                {
                    this.ViewState.Add("AdditionalInfo", string.Empty);
                }               

                return Convert.ToString (this.ViewState["AdditionalInfo"]);
            }
            set
            {
                this.ViewState ["AdditionalInfo"] = (value ?? string.Empty).Trim ();
            }
        }


        /// <summary>
        /// Defaults to true. When false, PreRender removes the last radio item, which in both item
        /// sets built by the before handler is ConfigGroupInactive.
        /// </summary>
        [System.ComponentModel.Category("Appearance")]
        [System.ComponentModel.DefaultValue(true)]
        public bool DisplayFunctionInactive
        {
            get
            {
                if (this.ViewState["DisplayFunctionInactive"] == null)
                {
                    this.ViewState.Add("DisplayFunctionInactive", true);
                }
                return Convert.ToBoolean(this.ViewState["DisplayFunctionInactive"]);
            }
            set
            {
                this.ViewState["DisplayFunctionInactive"] = value;
            }
        }

        /// <summary>
        /// Reads and writes the radio list's own Visible flag rather than a ViewState entry, so the
        /// before handler's later visibility changes override it.
        /// </summary>
        [System.ComponentModel.Category("Appearance")]
        [System.ComponentModel.DefaultValue(true)]
        public bool DisplayFunctions
        {
            get { return this.RadioButtonListFunction.Visible; }
            set { this.RadioButtonListFunction.Visible = value; }
        }

        /// <summary>
        /// Defaults to true. PreRender copies it onto the info paragraph's visibility, replacing
        /// whatever the before handler set.
        /// </summary>
        [System.ComponentModel.Category("Appearance")]
        [System.ComponentModel.DefaultValue(true)]
        public bool DisplayInfo
        {
            get
            {
                if (this.ViewState["DisplayInfo"] == null)
                {
                    this.ViewState.Add("DisplayInfo", true);
                }
                return Convert.ToBoolean(this.ViewState["DisplayInfo"]);
            }
            set
            {
                this.ViewState["DisplayInfo"] = value;
            }
        }

        /// <summary>
        /// Defaults to true. It picks the CSS class, visible or hidden, of the panel item that
        /// contains this control.
        /// </summary>
        [System.ComponentModel.Category("Appearance")]
        [System.ComponentModel.DefaultValue(true)]
        public bool DisplayPanelItem
        {
            get
            {
                if (this.ViewState["DisplayPanelItem"] == null)
                {
                    this.ViewState.Add("DisplayPanelItem", true);
                }
                return Convert.ToBoolean(this.ViewState["DisplayPanelItem"]);
            }
            set
            {
                this.ViewState["DisplayPanelItem"] = value;
            }
        }

        #endregion

        #region === fields
        /// <summary>
        /// Typed as Control because the before handler walks up through ordinary naming containers
        /// while it searches. Once the search finishes it is either null or a RadPanelBar.
        /// Page_Init resets this field and the next one, and the later steps read them.
        /// </summary>
        private System.Web.UI.Control radPanelBar;
        private RadPanelItem radPanelItem;
        #endregion

        #region === Events ===

        /// <summary>
        /// AfterInitializeCtrl
        /// </summary>
        /// <param name="sender">CtrlPerformAction</param>
        /// <param name="e">EventArgs</param>
        private void CtrlTemplateFunction_AfterInitializeCtrl (object sender, EventArgs e)
        {
            // The handler is only subscribed to CtrlPerformAction events in Page_Init, so the
            // sender is that control.
            CtrlPerformAction ctrlPerformAction = (CtrlPerformAction)sender;

            CFGTemplateBase cfgTemplateBase = ctrlPerformAction.ActionAdapter.GetParam () as CFGTemplateBase;
            // Runs only on postback, when the control sits inside a panel item.
            // DefaultFunctionInvisible is skipped because the before handler has already hidden
            // every other item in that case.
            if (this.radPanelBar != null && this.radPanelItem != null && cfgTemplateBase.Function != CFGTemplateBase.FunctionTypes.DefaultFunctionInvisible && ctrlPerformAction.IsPostBack)
            {
                // List item values are enum names set by the before handler, so the selection is
                // compared against the name string, not the enum value.
                bool isConfigGroupIndividual = this.RadioButtonListFunction.SelectedItem.Value.Equals (Enum.GetName (typeof (CFGTemplateBase.FunctionTypes), CFGTemplateBase.FunctionTypes.ConfigGroupIndividual));

                foreach (RadPanelItem radPanelItem in ((RadPanelBar)this.radPanelBar).Items)
                {
                    // The control's own item is left alone; PreRender sets its class from
                    // DisplayPanelItem.
                    if (radPanelItem != this.radPanelItem)
                    {
                        // For example, choosing ConfigGroupIndividual gives every other item
                        // "panelitem_visible". Inherit or Inactive gives them "panelitem_hidden".
                        radPanelItem.CssClass = isConfigGroupIndividual ? "panelitem_visible" : "panelitem_hidden";
                    }
                }

                // The heading is hidden first and shown again only for a non-default group with
                // Inherit selected.
                this.H1Info.Style ["display"] = "none";
                if (!cfgTemplateBase.IsDefaultConfigGroup)
                {
                    this.H1Info.InnerHtml = ResX.Ids_CtrlTemplateFunction_ConfigGroupInherit_Info;
                    if (!isConfigGroupIndividual && this.RadioButtonListFunction.SelectedItem.Value.Equals(Enum.GetName(typeof(CFGTemplateBase.FunctionTypes), CFGTemplateBase.FunctionTypes.ConfigGroupInherit)))
                    {
                        this.H1Info.Style["display"] = string.Empty;
                    }
                }
            }
        }

        /// <summary>
        /// BeforeInitializeCtrl
        /// </summary>
        /// <param name="sender">CtrlPerformAction</param>
        /// <param name="e">EventArgs</param>
        private void CtrlTemplateFunction_BeforeInitializeCtrl (object sender, EventArgs e)
        {
            CtrlPerformAction ctrlPerformAction = (CtrlPerformAction)sender;

            CFGTemplateBase cfgTemplateBase = ctrlPerformAction.ActionAdapter.GetParam () as CFGTemplateBase;
            // Clearing before AddRange keeps repeated initializations from adding the items twice.
            this.RadioButtonListFunction.Items.Clear ();
            // A default config group gets two choices, Individual and Inactive. Other groups get
            // three, with Inherit first. The steps below rely on Items[0] being Inherit and the
            // last item being Inactive.
            this.RadioButtonListFunction.Items.AddRange(
                cfgTemplateBase.IsDefaultConfigGroup ?
                new ListItem[] {
                    new ListItem(ResX.Ids_CtrlTemplateFunction_ConfigGroupIndividual_Default, Enum.GetName(typeof(CFGTemplateBase.FunctionTypes), CFGTemplateBase.FunctionTypes.ConfigGroupIndividual)),
                    new ListItem(ResX.Ids_CtrlTemplateFunction_ConfigGroupInactive_Default, Enum.GetName(typeof(CFGTemplateBase.FunctionTypes), CFGTemplateBase.FunctionTypes.ConfigGroupInactive)) }
                :
                new ListItem[] {
                    new ListItem(ResX.Ids_CtrlTemplateFunction_ConfigGroupInherit, Enum.GetName(typeof(CFGTemplateBase.FunctionTypes), CFGTemplateBase.FunctionTypes.ConfigGroupInherit)),
                    new ListItem(ResX.Ids_CtrlTemplateFunction_ConfigGroupIndividual, Enum.GetName(typeof(CFGTemplateBase.FunctionTypes), CFGTemplateBase.FunctionTypes.ConfigGroupIndividual)),
                    new ListItem(ResX.Ids_CtrlTemplateFunction_ConfigGroupInactive, Enum.GetName(typeof(CFGTemplateBase.FunctionTypes), CFGTemplateBase.FunctionTypes.ConfigGroupInactive)) }
                );

            // Walks up the naming containers until a RadPanelBar is found or the chain ends.
            this.radPanelBar = this.NamingContainer;
            this.radPanelItem = null;
            while (this.radPanelBar != null && !(this.radPanelBar is RadPanelBar))
            {
                this.radPanelBar = this.radPanelBar.NamingContainer;
            }
            if (this.radPanelBar != null)
            {
                foreach (RadPanelItem radPanelItem in ((RadPanelBar)this.radPanelBar).Items)
                {
                    // The first panel item that contains a control with this control's ID is taken
                    // as the control's own item.
                    if (radPanelItem.FindControl(this.ID) != null)
                    {
                        this.radPanelItem = radPanelItem;
                        break;
                    }
                }
            }

            // Text and visibility are only adjusted on postback inside a panel item.
            if (this.radPanelBar != null && this.radPanelItem != null && ctrlPerformAction.IsPostBack)
            {
                // DefaultFunctionInvisible turns the control into a notice: only the
                // inactive-branch text is shown. A sub-admin hint is appended when an
                // administrator is found who is not a superadmin.
                if (cfgTemplateBase.Function == CFGTemplateBase.FunctionTypes.DefaultFunctionInvisible)
                {
                    ResourceExplorer res = new ResourceExplorer (this.Page);
                    Atlas.Visualization.Config.Administrator.CFGAdministrator cfgAdministrator = res.Administrator ();

                    this.H1Info.InnerHtml = ResX.Ids_CtrlTemplateFunction_BranchInactive + ((cfgAdministrator != null && !cfgAdministrator.RoleSuperadmin) ? " " + ResX.Ids_CtrlTemplateFunction_BranchInactive_SubAdmin : string.Empty);
                    this.H1Info.Style ["display"] = string.Empty;
                    this.PInfo.Visible = false;
                    this.RadioButtonListFunction.Visible = false;

                    ((RadPanelBar)this.radPanelBar).PersistStateInCookie = false;
                    foreach (RadPanelItem radPanelItem in ((RadPanelBar) this.radPanelBar).Items)
                    {
                        // Only the control's own panel item stays visible.
                        radPanelItem.Visible = (radPanelItem == this.radPanelItem);
                    }

                    if (this.radPanelBar != null)
                    {
                        // Looks up the header and the button bar by ID in the panel bar's naming
                        // container. It then switches off the header's SaveSymbol and leaves only
                        // the button with ID "PushButtonBarButtonCancel" visible.
                        CtrlDetailHeader ctrlDetailHeader = this.radPanelBar.NamingContainer.FindControl ("CtrlDetailHeader") as CtrlDetailHeader;
                        PushButtonBar pushButtonBar = this.radPanelBar.NamingContainer.FindControl ("PushButtonBar") as PushButtonBar;

                        ctrlDetailHeader.SaveSymbol = false;
                        
                        foreach (PushButtonBarButton pushButtonBarButton in pushButtonBar.Buttons)
                        {
                            pushButtonBarButton.Visible = pushButtonBarButton.ID.Equals ("PushButtonBarButtonCancel");
                        }
                   }
                }
                else
                {
                    // For the required products count, 0 hides the info paragraph, 1 uses the
                    // single-license text and any higher count uses the plural text.
                    // AdditionalInfo is appended and the whole string trimmed.
                    int requiredProductsCount = cfgTemplateBase.GetRequiredProductsCountForBaseFeatures ();
                    this.H1Info.InnerHtml = string.Empty;
                    this.H1Info.Style ["display"] = "none";
                    if (requiredProductsCount.Equals (0))
                    {
                        this.PInfo.Visible = false;
                    }
                    else
                    {
                        this.PInfo.Visible = true;
                        this.PInfo.InnerHtml = (RequiredProductsUi.GetTextRequiredProducts (requiredProductsCount.Equals (1) ? ResX.Ids_Feature_License (cfgTemplateBase.GetRequiredProductsForBaseFeatures ()) : ResX.Ids_Feature_Licenses (cfgTemplateBase.GetRequiredProductsForBaseFeatures ())) + ' ' + this.AdditionalInfo).Trim ();
                        this.PInfo.Style ["display"] = string.Empty;
                    }
                    this.RadioButtonListFunction.Visible = true;

                    // For a non-default group whose function has the DefaultFunctionInactive bit
                    // set, Items[0] is the Inherit choice. It is disabled and given an extra note.
                    if (!cfgTemplateBase.IsDefaultConfigGroup && ((cfgTemplateBase.Function & CFGTemplateBase.FunctionTypes.DefaultFunctionInactive) == CFGTemplateBase.FunctionTypes.DefaultFunctionInactive))
                    {
                        this.RadioButtonListFunction.Items[0].Enabled = false;
                        this.RadioButtonListFunction.Items[0].Text += ' ' + ResX.Ids_CtrlTemplateFunction_ConfigGroupInherit_Default;
                    }
                }
            }

            // The radio list is bound to "FunctionMasked" only when the function is not
            // DefaultFunctionInvisible, so the notice-only case binds no selection.
            if (cfgTemplateBase.Function != CFGTemplateBase.FunctionTypes.DefaultFunctionInvisible)
            {
                ctrlPerformAction.ActionAdapter.AddParamMapping (new FRWParamMapping ("FunctionMasked", new FRWMappingRadioButtonList (this.RadioButtonListFunction), null));
            }
        }

        #endregion
        #region Event handlers

        /// <summary>
        /// Page_Init
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">EventArgs</param>
        protected void Page_Init (Object sender, EventArgs e)
        {
            // Clears state left from an earlier pass; the fields are filled again by the before
            // handler.
            this.radPanelBar = null;
            this.radPanelItem = null;

            Control ctr = this.NamingContainer;
            // If no CtrlPerformAction encloses the control, no handlers are attached, the fields
            // stay null and PreRender does nothing.
            while (ctr != null && !(ctr is CtrlPerformAction))
            {
                ctr = ctr.NamingContainer;
            }
            if (ctr != null)
            {
                ((CtrlPerformAction)ctr).AfterInitializeCtrl += new EventHandler (CtrlTemplateFunction_AfterInitializeCtrl);
                ((CtrlPerformAction)ctr).BeforeInitializeCtrl += new EventHandler (CtrlTemplateFunction_BeforeInitializeCtrl);
            }
        }

        /// <summary>
        /// Page_PreRender
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">EventArgs</param>
        protected void Page_PreRender (object sender, EventArgs e)
        {
            // Nothing is rendered specially unless the before handler located both the panel bar
            // and the control's own item.
            if (this.radPanelBar != null && this.radPanelItem != null)
            {
                this.radPanelItem.CssClass = this.DisplayPanelItem ? "panelitem_visible" : "panelitem_hidden";
                this.PInfo.Visible = this.DisplayInfo;
                // When the info paragraph is hidden but AdditionalInfo has text, that text
                // replaces the heading's content and the heading is shown.
                if (!string.IsNullOrEmpty (this.AdditionalInfo) && !this.PInfo.Visible)
                {
                    this.H1Info.Style["display"] = string.Empty;
                    this.H1Info.InnerHtml = this.AdditionalInfo;
                }

                if (!this.DisplayFunctionInactive && this.RadioButtonListFunction.Items.Count > 0)
                {
                    // Removes the last item, which is the Inactive choice in both item sets.
                    this.RadioButtonListFunction.Items.RemoveAt (this.RadioButtonListFunction.Items.Count - 1);
                }

                this.ScriptManagerId = "ScriptManager";
                this.AddScriptReference ("CALBEREL.GUI.Web.Configuration.Script.TemplateFunctionGuiController.js", "WebConfiguration");
                // The key pairs the control type with "TemplateFunction", so only one startup
                // script is registered per page even with several instances. It receives the
                // client IDs of the heading, the paragraph, the list and the panel bar.
                if (!this.Page.ClientScript.IsStartupScriptRegistered (typeof (CtrlTemplateFunction), "TemplateFunction"))
                {
                    this.Page.ClientScript.RegisterStartupScript (typeof (CtrlTemplateFunction), "TemplateFunction", "<script language=\"javascript\" type=\"text/javascript\">var templateFunctionGuiController = new TemplateFunctionGuiController (\"" + this.H1Info.ClientID + "\",\"" + this.PInfo.ClientID + "\",\"" + this.RadioButtonListFunction.ClientID + "\",\"" + this.radPanelBar.ClientID + "\");templateFunctionGuiController.Start();</script>");
                }
            }
        }

        #endregion
    }
}
