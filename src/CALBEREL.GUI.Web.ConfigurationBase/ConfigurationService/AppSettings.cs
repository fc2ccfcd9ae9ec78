/*
 * Reads two values from the application's appSettings: a check page string returned as stored, and
 * an absolute URI whose key is chosen by the current brand resource.
 */
using System;
using System.Configuration;

namespace CALBEREL.GUI.Web.ConfigurationBase
{
    public static class AppSettings
    {
        public static string OliveCheckPage
        {
            get { return ConfigurationManager.AppSettings["OliveCheckPage"]; }
        }

        public static Uri OliveUri
        {
            get
            {
                // A missing key becomes an empty string, which fails absolute parsing, so the
                // property then returns null.
                string uriString = ConfigurationManager.AppSettings["Olive_" + ResX.Ids_Brand] ?? String.Empty;

                Uri uri = null;
                if (uriString != null && Uri.TryCreate(uriString, UriKind.Absolute, out uri))
                {
                    return uri;
                }

                return null;
            }
        }
    }
}
