/*
 * Writes embedded resources of the executing assembly into the temp folder. The two script getters
 * rewrite their file on every call before returning its path. GetKeyPath writes the key file whose
 * path the firmware task passes to the remote client.
 */
using System.IO;
using System.Reflection;

namespace FENTATIA.Model.Tasks.FirmwareUpdate
{
    public static class TaskFirmwareUpdateHelper
    {
        private const string UPGRADE_SCRIPT = "upgrade.sh";
        private const string CLEAN_SCRIPT = "clean.sh";

        private static readonly string _tempPathUpdateScript = Path.Combine(Path.GetTempPath(), UPGRADE_SCRIPT);
        private static readonly string _tempPathCleanScript = Path.Combine(Path.GetTempPath(), CLEAN_SCRIPT);

        /// <summary>
        /// The resource name is the assembly name plus "Tasks.FirmwareUpdate." plus the file name,
        /// e.g. "&lt;assembly&gt;.Tasks.FirmwareUpdate.upgrade.sh". A missing resource returns an
        /// empty string, which the callers then write out as an empty file.
        /// </summary>
        private static string ReadEmbeddedResource(string nameFile)
        {
            Assembly assembly = Assembly.GetExecutingAssembly();
            string resourcePath = $@"{Assembly.GetExecutingAssembly().GetName().Name}.Tasks.FirmwareUpdate.{nameFile}";

            using (Stream stream = assembly.GetManifestResourceStream(resourcePath))
            {
                if (stream != null)
                {
                    string result;
                    using (var reader = new StreamReader(stream))
                    {
                        result = reader.ReadToEnd();
                    }
                    return result;
                }
            }

            return string.Empty;
        }

        private static void SaveUpdateScript()
        {
            string content = ReadEmbeddedResource(UPGRADE_SCRIPT);
            File.WriteAllText(_tempPathUpdateScript, content);
        }

        private static void SaveCleanScript()
        {
            string content = ReadEmbeddedResource(CLEAN_SCRIPT);
            File.WriteAllText(_tempPathCleanScript, content);
        }

        /// <summary>
        /// Writes the script before returning its path, overwriting any earlier copy at the same
        /// location.
        /// </summary>
        public static string GetTempPathUpdateScript()
        {
            SaveUpdateScript();
            return _tempPathUpdateScript;
        }

        public static string GetTempPathCleanScript()
        {
            SaveCleanScript();
            return _tempPathCleanScript;
        }

        private static Stream GetResourceStream(string resourceName)
        {
            return Assembly.GetExecutingAssembly().GetManifestResourceStream(resourceName);
        }

        /// <summary>
        /// If the resource is missing, nothing is written and any older file at the path stays in
        /// place. Otherwise File.Create replaces the file's contents.
        /// </summary>
        private static void CreateFileFromResource(string resourceName, string path)
        {
            using (Stream input = GetResourceStream(resourceName))
            {
                if (input != null)
                {
                    using (Stream output = File.Create(path))
                    {
                        input.CopyTo(output);
                    }
                }
            }
        }

        /// <summary>
        /// Uses a fully written resource name, not the assembly-name prefix that
        /// ReadEmbeddedResource builds. The file is rewritten in the temp folder on each call
        /// whenever the resource exists.
        /// </summary>
        public static string GetKeyPath()
        {
            string path = $@"{Path.GetTempPath()}\fwupdate_id_key.ppk";
            CreateFileFromResource("FENTATIA.Model.Tasks.FirmwareUpdate.Resources.fwupdate_id_key.ppk", path);
            return path;
        }
    }
}
