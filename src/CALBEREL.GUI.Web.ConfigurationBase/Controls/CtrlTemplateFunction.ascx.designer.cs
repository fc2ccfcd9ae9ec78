namespace CALBEREL.GUI.Web.ConfigurationBase.Controls
{
    public partial class CtrlTemplateFunction
    {
        protected global::System.Web.UI.WebControls.RadioButtonList RadioButtonListFunction;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl PInfo;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl H1Info;
    }
}
