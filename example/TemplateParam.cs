/*
 * Holds one node's fax template fields. Clone lets stored and edited copies keep separate extended
 * settings.
 */
using System;
using System.Data;
using CALBEREL.Atlas.Template;
using CALBEREL.Atlas.Visualization;
using CALBEREL.Atlas.Visualization.Config.Template;
using CALBEREL.GUI.Web.ConfigurationBase.Controls;

namespace CALBEREL.GUI.Web.Configuration
{
    /// <summary>
    /// The fax template of a config group or branch, as the server stand-in stores it.
    /// </summary>
    public class TemplateParam : CFGTemplateBase, IATVisualParamObjectExtendedSettings
    {
        public string ID { get; set; }
        public string Name { get; set; }
        public CtrlTemplateIntegration.DisplayModes DisplayMode { get; set; }
        public ATTemplateIntegrationTypes Integration { get; set; }
        public DataSet ExtendedSettings { get; set; }
        public bool ExtendedSettingsModified { get; set; }

        public TemplateParam Clone()
        {
            // MemberwiseClone is shallow, and only ExtendedSettings is copied deeply with
            // DataSet.Copy. So ExtendedSettings must not be null, and other reference members stay
            // shared.
            TemplateParam copy = (TemplateParam)MemberwiseClone();
            copy.ExtendedSettings = ExtendedSettings.Copy();
            return copy;
        }
    }
}
