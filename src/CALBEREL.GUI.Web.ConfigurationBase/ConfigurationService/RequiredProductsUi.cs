/*
 * Rewrites a required-products text into a localized license message. If the text contains the
 * product name for code 44, compared case-insensitively, only that product is named. Otherwise, if
 * it contains the name for code 0, both names are offered, joined by a culture-dependent word.
 * Otherwise the text comes back as given.
 */
using CALBEREL.Atlas.License;
using CALBEREL.Atlas.Resource;
using System;

namespace CALBEREL.GUI.Web.ConfigurationBase
{
    public static class RequiredProductsUi
    {
        public static string GetTextRequiredProducts(string a_text)
        {
            // Any exception, such as the NullReferenceException from ToLower on a null text, is
            // swallowed and the input returned unchanged, so null in gives null out.
            try
            {
                // A text containing both names gets the single-product message because code 44 is
                // tested first.
                if (ContainsOfficePlus(a_text))
                {
                    return GetTextOnlyOfficePlus();
                }

                if (ContainsOffice(a_text))
                {
                    return GetTextOfficeOrOfficePlus();
                }

                return a_text;
            }
            catch (Exception)
            {
                // Do nothing
            }

            return a_text;
        }

        private static bool ContainsOfficePlus(string a_text)
        {
            var officePlusName = ATProductCode.GetName(44).ToLower();
            return a_text.ToLower().Contains(officePlusName);
        }

        private static string GetTextOnlyOfficePlus()
        {
            return ResX.Ids_Feature_License($"<strong>{ATProductCode.GetName(44)}</strong>");
        }

        private static bool ContainsOffice(string a_text)
        {
            var officeName = ATProductCode.GetName(0).ToLower();
            return a_text.ToLower().Contains(officeName);
        }

        private static string GetTextOfficeOrOfficePlus()
        {
            string officeName = ATProductCode.GetName(0);
            string officePlusName = ATProductCode.GetName(44);
            // Cultures whose name starts with "en-", e.g. en-US, get " or "; every other culture,
            // including a bare "en", gets " oder ".
            string orStringDependingOnCurrentUiCulture = IsEnglishUi() ? " or " : " oder ";
            return ResX.Ids_Feature_Licenses($"<strong>{officeName}</strong>{orStringDependingOnCurrentUiCulture}<strong>{officePlusName}</strong>");
        }

        private static bool IsEnglishUi()
        {
            return ATResourceServices.CurrentResourceCultureInfo.Name.StartsWith("en-");
        }
    }
}
