/*
 * Fetches the documentation URL from the server settings returned by the action manager, using
 * empty GUIDs for both ids.
 */
using CALBEREL.Atlas;
using CALBEREL.Atlas.Visualization.Config.Server;
using CALBEREL.GUI.Framework;
using System;

namespace CALBEREL.GUI.Web.ConfigurationBase
{
    public static class HelpServices
    {
        public static String UrlDocumentation
        {
            get
            {
                // If the action manager returns anything other than server settings, including
                // null, the property returns null.
                if (FRWClientConnector.Instance.ActionManager.GetActionParameter("ConfigModule", "ActionManager.AtlasServer", ATGuid.EmptyGuid().ToString(), ATGuid.EmptyGuid().ToString(), "AtlasServer.Settings.ActionServerSettings") is CFGAtlasServerSettings atlasServerSettings)
                {
                    return atlasServerSettings.UrlDocumentation;
                }
                return null;
            }
        }
    }
}
