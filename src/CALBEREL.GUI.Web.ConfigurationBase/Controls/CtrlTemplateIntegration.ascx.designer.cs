namespace CALBEREL.GUI.Web.ConfigurationBase.Controls
{
    public partial class CtrlTemplateIntegration
    {
        protected global::System.Web.UI.UpdatePanel UpdatePanelIntegration;

        protected global::System.Web.UI.WebControls.RadioButton RadioButtonIntegrationCommander;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl PIntegrationGroupware;

        protected global::System.Web.UI.WebControls.RadioButton RadioButtonIntegrationGroupware;

        protected global::System.Web.UI.WebControls.RadioButton RadioButtonIntegrationCommanderGroupware;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl PIntegration;

        protected global::System.Web.UI.WebControls.Literal LiteralIntegration;
    }
}
