/*
 * Decides whether a workstation function may be offered for the node selected on the current page.
 * It returns false unless a request is running and the page handler exposes the main form
 * configuration. The selected node must also be a branch or config group for which the action
 * manager supplies a config group. The function's setting is then read by reflection from that
 * config group.
 */
using System.Web;
using CALBEREL.Atlas.Config;
using CALBEREL.Atlas.Template;
using CALBEREL.Atlas.Visualization.Config.ConfigGroup;
using CALBEREL.GUI.Framework;
using CALBEREL.GUI.Framework.Web;

namespace CALBEREL.GUI.Web.ConfigurationBase
{
    public class ConfigGroupServices
    {
        public static bool FunctionAvailable(string workstationFunction)
        {
            bool functionAvailable = false;

            if (HttpContext.Current != null)
            {
                IApplicationMainFormConfiguration configuration = null;
                if ((configuration = HttpContext.Current.CurrentHandler as IApplicationMainFormConfiguration) != null)
                {
                    var visualObjectInfo = configuration.SelectedNodeObjectInfo;
                    if (visualObjectInfo != null && (visualObjectInfo.ObjectType == "Branch.ObjectType" || visualObjectInfo.ObjectType == "ConfigGroup.ObjectType"))
                    {
                        var configGroup = FRWClientConnector.Instance.ActionManager.GetActionParameter("ConfigModule", "ActionManager.Container", visualObjectInfo.ParentID, visualObjectInfo.ID, "ConfigGroup.ActionProperties") as CFGConfigGroup;
                        if (configGroup != null)
                        {
                            // The property name is "Function" plus the argument, matched
                            // case-insensitively, so "print" reads FunctionPrint.
                            ATTemplateFunctionTypes configGroupFunctionTypes = (ATTemplateFunctionTypes)typeof(CFGConfigGroup).GetProperty("Function" + workstationFunction, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.GetProperty | System.Reflection.BindingFlags.IgnoreCase).GetValue(configGroup);
                            // Available means not DENIED and without the MUST flag; a value
                            // carrying MUST counts as unavailable whatever other flags it has.
                            functionAvailable = (configGroupFunctionTypes != ATTemplateFunctionTypes.DENIED) && !((configGroupFunctionTypes & ATTemplateFunctionTypes.MUST) == ATTemplateFunctionTypes.MUST);
                        }
                    }
                }
            }

            return functionAvailable;
        }
    }
}
