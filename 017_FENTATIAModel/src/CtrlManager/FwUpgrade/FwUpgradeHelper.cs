/*
 * Extracts a key file embedded in this assembly into the temp folder and returns its path.
 * GetKeyPath calls CreateFileFromResource, which copies the manifest resource stream into a newly
 * created file and replaces any file already there. If the resource is missing, nothing is
 * written, but the path is still returned, so callers cannot assume the file exists.
 */
using NLog;
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace FENTATIA.Model.CtrlManager.FwUpgrade
{
    public static class FwUpgradeHelper
    {
        private const string UpgradeScript = "upgrade.sh";
        private const string CleanVarCacheScript = "cleanVarCache.sh";
        private const string CleanVarCacheDbScript = "cleanVarCacheDatabase.sh";

        /// <summary>
        /// Returns null when the assembly has no resource with that name.
        /// </summary>
        static Stream GetResourceStream(string resourceName)
        {
            var assembly = Assembly.GetExecutingAssembly();
            var stream = assembly.GetManifestResourceStream(resourceName);
            return stream;
        }

        static void CreateFileFromResource(string resourceName, string path)
        {
            var stream = GetResourceStream(resourceName);
            if (stream != null) 
            {
                // Both the resource stream and the file are disposed when the copy finishes or
                // throws.
                using (stream)
                {
                    using (var file = File.Create(path))
                    {
                        stream.CopyTo(file);
                    }
                }
            }
        }

        public static string GetKeyPath()
        {
            // File.Create does not create folders, so the IxritorUWP folder under the temp path
            // must already exist.
            var idKey = Path.Combine(Path.GetTempPath(), "IxritorUWP", "fwupdate_id_key");
            CreateFileFromResource("UWP.Model.CtrlManager.FwUpgrade.fwupdate_id_key", idKey);
            return idKey;
        }
    }
}
