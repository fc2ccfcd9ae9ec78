/*
 * Fetches the appointment status list through the client connector's action manager and always
 * returns a ListDictionary.
 */
using System;
using System.Collections.Specialized;
using System.Web;
using CALBEREL.GUI.Framework;
using System.Web.SessionState;
using CALBEREL.Atlas.Visualization.Config;
using System.Web.UI;

namespace CALBEREL.GUI.Web.ConfigurationBase
{
    public class UserPresenceServices 
    {
        #region Static methods

        public static ListDictionary GetAppointmentStatusList (Page page) 
        {
            CFGAppointmentStatusList element = null;

            try
            {
                // Requests the generic action "Generic.ActionIdGetAppointmentStatusList" from
                // "ConfigModule", passing the empty GUID for both identifier arguments.
                element =
                    FRWClientConnector.Instance.ActionManager.GetActionParameter ("ConfigModule",
                                                                                  "ActionManager.Generic",
                                                                                  Atlas.ATGuid.EmptyGuid ().ToString (),
                                                                                  Atlas.ATGuid.EmptyGuid ().ToString (),
                                                                                  "Generic.ActionIdGetAppointmentStatusList") as CFGAppointmentStatusList;
            }
            catch(Exception){}
            // Any exception leaves element null. A null result or a null list yields a new empty
            // ListDictionary instead.
            return (element != null && element.AppointmentStatusList != null)
                   ? element.AppointmentStatusList : new ListDictionary ();
        }

        #endregion
    }
}
