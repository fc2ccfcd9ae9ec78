namespace CALBEREL.GUI.Web.ConfigurationBase
{
    /// <summary>
    /// Diese Klasse dient zur Aufnahme von Konstanten, Enumerations etc.
    /// </summary>
    public static class Defines
    {

        ///<summary>
        /// Diese Klasse dient zur Aufnahme von Resourceconstanten.
        ///</summary>
        public static class Resource
        {
            /// <summary>
            /// Eindeutiger Bezeichner
            /// </summary>
            public const string ResourceIdentifier = "WebConfigurationBase";

            /// <summary>
            /// Basisbezeichner der Satelittenassembly
            /// </summary>
            public const string SatelliteAssemblyBaseName = "WebConfigurationBase";

            /// <summary>
            /// Basispfad der hinterlegten Resourcestrings
            /// </summary>
            public const string ResourceBaseName = "CALBEREL.GUI.Web.ConfigurationBase.WebConfigurationBase";
		}
    }
}
