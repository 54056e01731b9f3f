using System.Text;
using System.Runtime.InteropServices;

namespace FENTATIA.IO
{
    using Microsoft.Win32;

    /// <summary>
    /// Class FileAssociation to manage affiliated applications with different file extensions.
    /// </summary>
    public class FileAssociation
    {
        /// <summary>
        /// Imported method to get the short path name in systems with long path names.
        /// </summary>
        /// <param name="lpszLongPath">The long path name.</param>
        /// <param name="lpszShortPath">The short path name to be returned.</param>
        /// <param name="cchBuffer">The length of the command.</param>
        /// <returns>The number of characters of the copied buffer, such as the filename is returned.</returns>
        [DllImport("Kernel32.dll")]
        private static extern uint GetShortPathName(
            string lpszLongPath,
            [Out] StringBuilder lpszShortPath,
            uint cchBuffer);

        /// <summary>
        /// Adds a new key for the specified extension in the registry.
        /// </summary>
        /// <param name="extension">The file extension.</param>
        /// <param name="progID">The PROG ID.</param>
        /// <param name="description">The file extension description.</param>
        /// <param name="icon">The path to the icon associated to this extension.</param>
        /// <param name="application">The application to launch when opening file.</param>
        public static void Associate(string extension, string progID, string description, string icon, string application)
        {
            // The extension key's default value names the ProgID; an empty or null ProgID leaves
            // it pointing nowhere and the ProgID block below is skipped.
            Registry.ClassesRoot.CreateSubKey(extension).SetValue(string.Empty, progID);
            if (progID != null && progID.Length > 0)
            {
                // The ProgID key is disposed here, but the keys opened by CreateSubKey on the
                // extension, DefaultIcon and Shell\Open\Command are not wrapped in using.
                using (RegistryKey key = Registry.ClassesRoot.CreateSubKey(progID))
                {
                    if (description != null)
                    {
                        key.SetValue(string.Empty, description);
                    }

                    if (icon != null)
                    {
                        // The icon path is stored in its short form, so a path with spaces needs
                        // no quoting in the registry value.
                        key.CreateSubKey("DefaultIcon").SetValue(string.Empty, ToShortPathName(icon));
                    }

                    if (application != null)
                    {
                        // The executable goes in short form without quotes, and "%1" is quoted so
                        // a file path with spaces reaches it as one argument.
                        key.CreateSubKey(@"Shell\Open\Command").SetValue(string.Empty, ToShortPathName(application) + " \"%1\"");
                    }
                }
            }
        }

        /// <summary>
        /// Checks if the system already has an application associated to the extension.
        /// </summary>
        /// <param name="extension">The file extension.</param>
        /// <returns>True if the system has an associated application, false otherwise.</returns>
        public static bool IsAssociated(string extension)
        {
            // This only checks that a key for the extension exists under HKEY_CLASSES_ROOT; it
            // does not check that a ProgID or open command is set.
            return (Registry.ClassesRoot.OpenSubKey(extension, false) != null);
        }

        private static string ToShortPathName(string longName)
        {
            // The buffer holds 1000 characters; the return value of GetShortPathName is ignored,
            // so on failure or a longer result the builder's contents are returned unchecked.
            StringBuilder s = new StringBuilder(1000);
            uint iSize = (uint)s.Capacity;
            GetShortPathName(longName, s, iSize);
            return s.ToString();
        }
    }
}
