using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using NLog;
using FENTATIA.Extensions;

namespace FENTATIA.Model.WorkSpace
{
    /// <summary>
    /// Files of the workspace: the working folder a configuration (.uwp, a zip) is unpacked into,
    /// its sub-project folders, the imported drivers, the map file and the backups.
    /// Layout: &lt;temp&gt;/IxritorUWP/Workspace/&lt;guid&gt;/Work/{map, Global/, IXRITOR_01..IXRITOR_10/};
    /// the backups lie beside Work in the same workspace folder.
    /// </summary>
    public static class WorkSpaceFileHelper
    {
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        public const string MapFileName = "map.json";
        private const string WorkFolderName = "Work";

        /// <summary>
        /// Folder holding every workspace (CheckWorkingFolder keeps the newest ones).
        /// </summary>
        public static string PathTempWorkspaceRoot => Path.Combine(Path.GetTempPath(), "IxritorUWP", "Workspace");

        /// <summary>
        /// The current workspace folder, null before the first CreateNewWorkspace.
        /// </summary>
        public static string PathTempWorkspace { get; private set; }

        /// <summary>
        /// The working folder: what is zipped into the configuration file.
        /// </summary>
        public static string PathTempWorkspaceWork => Path.Combine(PathTempWorkspace, WorkFolderName);

        /// <summary>
        /// The Global folder: installation and sub-project databases, imported drivers.
        /// </summary>
        public static string PathTempWorkGlobal => Path.Combine(PathTempWorkspaceWork, Constants.GLOBALFOLDERNAME);

        /// <summary>
        /// Folder of a sub-project (1 to 10), IXRITOR_01 to IXRITOR_10.
        /// </summary>
        public static string PathTempWorkSubProject(int projectNum) => Path.Combine(PathTempWorkspaceWork, Constants.CONFIGURATIONSTARTPATH + projectNum.ToString("00"));

        /// <summary>
        /// Lays out an empty working folder. With newWorkspace (or when there is none yet) a new
        /// workspace folder is made; otherwise the working folder of the current one is emptied.
        /// </summary>
        public static void CreateNewWorkspace(bool newWorkspace)
        {
            if (newWorkspace || PathTempWorkspace == null)
            {
                PathTempWorkspace = Path.Combine(PathTempWorkspaceRoot, Guid.NewGuid().ToString());
            }
            DeleteDirectory(PathTempWorkspaceWork);
            Directory.CreateDirectory(PathTempWorkGlobal);
            for (int i = 1; i <= 10; i++)
            {
                Directory.CreateDirectory(PathTempWorkSubProject(i));
            }
        }

        /// <summary>
        /// Deletes a folder with all it holds, read-only files too. Errors are logged.
        /// </summary>
        public static void DeleteDirectory(string path)
        {
            if (!Directory.Exists(path)) return;
            try
            {
                foreach (string file in Directory.GetFiles(path, "*", SearchOption.AllDirectories))
                {
                    File.SetAttributes(file, FileAttributes.Normal);
                }
                Directory.Delete(path, true);
            }
            catch (Exception ex)
            {
                Logger.AddError($"Delete folder {path}: {ex.Message}", "WorkSpace");
            }
        }

        /// <summary>
        /// Unpacks a configuration file into the working folder (files of the same name are
        /// replaced). False when the file is missing or is no valid zip.
        /// </summary>
        public static bool UnZipFile(string sourceFile)
        {
            if (string.IsNullOrEmpty(sourceFile) || !File.Exists(sourceFile)) return false;
            try
            {
                Directory.CreateDirectory(PathTempWorkspaceWork);
                ZipFile.ExtractToDirectory(sourceFile, PathTempWorkspaceWork, true);
                return true;
            }
            catch (Exception ex)
            {
                Logger.AddError($"Unzip {sourceFile}: {ex.Message}", "Load");
                return false;
            }
        }

        /// <summary>
        /// Packs the working folder into the configuration file. The zip is written beside the
        /// destination first, so a failure leaves an existing file as it was.
        /// </summary>
        public static bool ZipWorkspace(string destinationFile, bool overwrite)
        {
            if (File.Exists(destinationFile) && !overwrite) return false;
            string tmpFile = destinationFile + ".tmp";
            try
            {
                File.Delete(tmpFile);
                ZipFile.CreateFromDirectory(PathTempWorkspaceWork, tmpFile, CompressionLevel.Optimal, false);
                File.Move(tmpFile, destinationFile, true);
                return true;
            }
            catch (Exception ex)
            {
                Logger.AddError($"Zip {destinationFile}: {ex.Message}", "Save");
                try { File.Delete(tmpFile); } catch { }
                return false;
            }
        }

        /// <summary>
        /// Keeps a copy of the working folder as &lt;tag&gt;.zip in the workspace folder.
        /// </summary>
        public static void BackUpWork(string tag)
        {
            try
            {
                string backup = Path.Combine(PathTempWorkspace, tag + ".zip");
                File.Delete(backup);
                ZipFile.CreateFromDirectory(PathTempWorkspaceWork, backup);
            }
            catch (Exception ex)
            {
                Logger.AddError($"Backup {tag}: {ex.Message}", "Save");
            }
        }

        /// <summary>
        /// Writes the sub-files of a sub-project (UTF-8 without byte order mark). An empty content
        /// deletes a file of that name left from before.
        /// </summary>
        public static void SubProjecSaveAllFiles(int projectNum, IDictionary<string, StringBuilder> files)
        {
            string folder = PathTempWorkSubProject(projectNum);
            Directory.CreateDirectory(folder);
            foreach (var file in files)
            {
                string path = Path.Combine(folder, file.Key);
                if (file.Value == null || file.Value.Length == 0)
                {
                    File.Delete(path);
                    continue;
                }
                File.WriteAllText(path, file.Value.ToString(), new UTF8Encoding(false));
            }
        }

        /// <summary>
        /// Writes the map file (the workspace's projects, from WorkSpace.GetWorkSpaceMapJson).
        /// </summary>
        public static void CreateMapFile()
        {
            File.WriteAllText(Path.Combine(PathTempWorkspaceWork, MapFileName), WorkSpace.Instance.GetWorkSpaceMapJson(), new UTF8Encoding(false));
        }

        /// <summary>
        /// Stores the drivers the configuration uses as Global/driverDct.zip, one entry a driver.
        /// </summary>
        public static void DriverDctSaveImported(IDictionary<string, StringBuilder> drivers)
        {
            string path = Path.Combine(PathTempWorkGlobal, Constants.DRIVERDCT);
            File.Delete(path);
            using ZipArchive zip = ZipFile.Open(path, ZipArchiveMode.Create);
            foreach (var driver in drivers)
            {
                using var writer = new StreamWriter(zip.CreateEntry(driver.Key).Open(), new UTF8Encoding(false));
                writer.Write(driver.Value.ToString());
            }
        }

        /// <summary>
        /// Reads Global/driverDct.zip back; empty when the configuration has none.
        /// </summary>
        public static IDictionary<string, StringBuilder> DriversDctLoadImported()
        {
            var drivers = new Dictionary<string, StringBuilder>();
            string path = Path.Combine(PathTempWorkGlobal, Constants.DRIVERDCT);
            if (!File.Exists(path)) return drivers;
            using ZipArchive zip = ZipFile.OpenRead(path);
            foreach (ZipArchiveEntry entry in zip.Entries.Where(e => !string.IsNullOrEmpty(e.Name)))
            {
                using var reader = new StreamReader(entry.Open());
                drivers[entry.FullName] = new StringBuilder(reader.ReadToEnd());
            }
            return drivers;
        }

        /// <summary>
        /// Writes the IP settings as a zip holding the one file given. False when there is none
        /// or the file cannot be written.
        /// </summary>
        public static bool SaveIpSettingsFile(FileInfo destinationFile, Dictionary<string, StringBuilder> filesToSave)
        {
            if (filesToSave.Count == 0) return false;
            try
            {
                var file = filesToSave.First();
                destinationFile.Delete();
                using ZipArchive zip = ZipFile.Open(destinationFile.FullName, ZipArchiveMode.Create);
                using var writer = new StreamWriter(zip.CreateEntry(file.Key).Open(), new UTF8Encoding(false));
                writer.Write(file.Value.ToString());
                return true;
            }
            catch (Exception ex)
            {
                Logger.AddError($"Save {destinationFile.FullName}: {ex.Message}", "Save");
                return false;
            }
        }
    }
}
