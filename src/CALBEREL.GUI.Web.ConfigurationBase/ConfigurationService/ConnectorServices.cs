/*
 * Builds the HTML paragraph shown in a detail header for an object managed by a directory
 * connector. Null input yields null, and a missing or blank connector name yields an empty string.
 * Otherwise the paragraph states the trimmed connector name. When the object is marked for
 * deletion, it also appends exactly one deletion status after a " | " separator.
 */
using System.Text;
using CALBEREL.Atlas.DirectoryConnector;

namespace CALBEREL.GUI.Web.ConfigurationBase
{
    public class ConnectorServices
    {
        public static string GetDCObjectInfoForDetailHeader(IDCObjectInfo dcObjectInfo)
        {
            if (dcObjectInfo != null)
            {
                StringBuilder dcObjectInfoForDetailHeaderBuilder = new StringBuilder();
                if (dcObjectInfo.ConnectorName != null && dcObjectInfo.ConnectorName.Trim() != string.Empty)
                {
                    dcObjectInfoForDetailHeaderBuilder.Append("<p>");
                    dcObjectInfoForDetailHeaderBuilder.Append(ResX.Ids_ConnectorServices_DCObjectInfo_ManagedBy(dcObjectInfo.ConnectorName.Trim()));
                    // A DeletionRun of -1 or less suppresses the status even when the object is
                    // marked. A flag for contained non-connector objects takes precedence over the
                    // run count. Otherwise 0 gives the marked text, 1 the next-run text, and any
                    // higher value, say 3, is passed into the run text.
                    if (dcObjectInfo.MarkedForDeletion && dcObjectInfo.DeletionRun > -1)
                    {
                        if (dcObjectInfo.ContainsNonConnectorObjects)
                        {
                            dcObjectInfoForDetailHeaderBuilder.Append(" | ");
                            dcObjectInfoForDetailHeaderBuilder.Append(ResX.Ids_ConnectorServices_DCObjectInfo_Delete_Dependents);
                        }
                        else if (dcObjectInfo.DeletionRun == 0)
                        {
                            dcObjectInfoForDetailHeaderBuilder.Append(" | ");
                            dcObjectInfoForDetailHeaderBuilder.Append(ResX.Ids_ConnectorServices_DCObjectInfo_Delete_Marked);
                        }
                        else if (dcObjectInfo.DeletionRun == 1)
                        {
                            dcObjectInfoForDetailHeaderBuilder.Append(" | ");
                            dcObjectInfoForDetailHeaderBuilder.Append(ResX.Ids_ConnectorServices_DCObjectInfo_Delete_NextRun);
                        }
                        else
                        {
                            dcObjectInfoForDetailHeaderBuilder.Append(" | ");
                            dcObjectInfoForDetailHeaderBuilder.Append(ResX.Ids_ConnectorServices_DCObjectInfo_Delete_Run(dcObjectInfo.DeletionRun));
                        }
                    }
                    dcObjectInfoForDetailHeaderBuilder.Append("</p>");
                }
                return dcObjectInfoForDetailHeaderBuilder.ToString();
            }

            return null;
        }
    }
}
