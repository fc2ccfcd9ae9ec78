using System.Linq;
using System.Web;
using CALBEREL.Atlas.Visualization.Config.AD;
using CALBEREL.Atlas.Visualization.Config.FileSystem;
using Telerik.Web.UI.Widgets;

namespace CALBEREL.GUI.Web.ConfigurationBase
{
    /// <summary>
    /// Turns the directory trees of the server into the items of the file browser.
    /// </summary>
    public static class DirectoryItemExtensions
    {
        /// <summary>
        /// Converts a server file system directory; paths use '/' as separator.
        /// </summary>
        /// <param name="directory">The directory resolved by the server.</param>
        /// <param name="directorySeparatorChar">The directory separator of the server file system.</param>
        /// <param name="uploadUrlTemplate">The URL of a file, {0} being its server path; null for none.</param>
        public static DirectoryItem ToDirectoryItem(this CFGFileSystemDirectory directory, char directorySeparatorChar, string uploadUrlTemplate)
        {
            // A null directory gives null, including for a null subdirectory in the recursion.
            if (directory == null)
            {
                return null;
            }

            // Display paths use '/', but the URL encodes the unchanged server path. With '\' as
            // separator, "D:\Up\a.txt" shows as "D:/Up/a.txt" while {0} gets "D%3a%5cUp%5ca.txt".
            return new DirectoryItem(directory.Name, directory.Path.Replace(directorySeparatorChar, '/'),
                directory.Files.Select(file => new FileItem(file.Name, file.Path.Replace(directorySeparatorChar, '/'), uploadUrlTemplate == null ? null : string.Format(uploadUrlTemplate, HttpUtility.UrlEncode(file.Path)), file.Length)).ToArray(),
                directory.Directories.Select(subDirectory => subDirectory.ToDirectoryItem(directorySeparatorChar, uploadUrlTemplate)).ToArray());
        }

        /// <summary>
        /// Converts a directory service entry: containers become directories, other entries files.
        /// </summary>
        /// <param name="entry">The entry resolved by the server.</param>
        public static DirectoryItem ToDirectoryItem(this CFGADDirectoryEntry entry)
        {
            if (entry == null)
            {
                return null;
            }

            // Directory service paths are kept as they are. Leaf entries get no URL and a length
            // of 0, and only containers are walked further.
            return new DirectoryItem(entry.Name, entry.Path,
                entry.Children.Where(child => !child.IsContainer).Select(child => new FileItem(child.Name, child.Path, null, 0)).ToArray(),
                entry.Children.Where(child => child.IsContainer).Select(child => child.ToDirectoryItem()).ToArray());
        }
    }
}
