/*
 * Gives the brand-specific stylesheet name, e.g. brand X yields "X.css", plus a fixed namespace
 * string and this class's Type.
 */
using System;

namespace CALBEREL.GUI.Web.ConfigurationBase
{
    public class CSSServices
    {
        public static String CssFile => ResX.Ids_Brand + ".css";

        public static String CssNamespace => "CALBEREL.GUI.Web.ConfigurationBase.CSS";
        public static Type CssType => typeof(CSSServices);
    }
}
