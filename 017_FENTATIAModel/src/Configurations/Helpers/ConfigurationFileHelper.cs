/*
 * Keeps a configuration as plain files in a temporary workspace (SxWeb\<guid> under the system
 * temp path), made of a Global folder and ten sub-project folders, and moves it to and from a
 * single zip archive. CreateConfiguration builds a fresh workspace. SaveSubProjectInTempFolder and
 * LoadSubProjectFromTemp write and read one sub-project's text files. CreateConfigurationFile
 * writes map.xml and packs the whole workspace into the chosen file. ExtractFileInTempFolder goes
 * the other way, unpacking a zip from a file or from bytes and sorting each entry into a folder by
 * its name and extension. All state is static and shared by every caller, and the workspace field
 * is set only through CreateConfiguration.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;

using NLog;


using FENTATIA.Extensions;


using ICSharpCode.SharpZipLib.Checksum;
using ICSharpCode.SharpZipLib.Core;
using ICSharpCode.SharpZipLib.Zip;
using ZipFile = ICSharpCode.SharpZipLib.Zip.ZipFile;

#endregion Using Directives

namespace FENTATIA.Model.Configurations.Helpers
{
    public class ConfigurationFileHelper
    {
        private static readonly Logger _logger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Holds the last archive path, set when a zip is loaded from a file and when
        /// CreateConfigurationFile writes one.
        /// </summary>
        public static FileInfo SourceFilePath { get; set; }
        /// <summary>
        /// Names the workspace folder; ReadAllFiles and the file overload of
        /// ExtractFileInTempFolder rebuild the workspace path from it.
        /// </summary>
        public static Guid TemporaryRootGuid { get; private set; }

        /// <summary>
        /// Chunk size in characters for the text copies; the zip byte copies use their own
        /// 4096-byte buffers.
        /// </summary>
        private const int BUFFERSIZE = 50000;
        /// <summary>
        /// Root of the current workspace, null until CreateNewGuidPath runs; every path in this
        /// class is built from it.
        /// </summary>
        private static DirectoryInfo _tmpConfigDirectoryInfo;

        /// <summary>
        /// A new Guid on every call gives each configuration its own folder; CreateSubdirectory
        /// also creates SxWeb when it is missing and returns the new folder.
        /// </summary>
        private static void CreateNewGuidPath()
        {
            TemporaryRootGuid = Guid.NewGuid();
            var tmpPath = new DirectoryInfo(System.IO.Path.GetTempPath());
            _tmpConfigDirectoryInfo = tmpPath.CreateSubdirectory(@"SxWeb\" + TemporaryRootGuid.ToString());
        }

	    /// <summary>
	    /// Recursively removes the current workspace. Returns true when there is nothing to delete
	    /// or the delete succeeds, and false only when Directory.Delete throws.
	    /// </summary>
	    internal static bool DeleteTempGuidPath()
        {
            bool resultOk = true;

            if (_tmpConfigDirectoryInfo != null && Directory.Exists(_tmpConfigDirectoryInfo.FullName))
            {
                try
                {
                    Directory.Delete(_tmpConfigDirectoryInfo.FullName, true);
                }
                catch 
                {
                    resultOk = false;
                }
            }

            return resultOk;
        }

        /// <summary>
        /// The old workspace must be deleted before CreateNewGuidPath runs, because afterwards the
        /// field points at the new folder and the old one can no longer be reached from here.
        /// </summary>
        internal static void CreateConfiguration()
        {
            DeleteTempGuidPath();
            //When a new main folder is created we need to change
            //the temporary root path, otherwise we can delete it.
            CreateNewGuidPath();
            // The workspace always holds Global plus exactly ten sub-project folders, IXRITOR_01
            // to IXRITOR_10, and GetSubProjectTempPathString and NameContainsFolder rely on those
            // names.
            _tmpConfigDirectoryInfo.Create();

            _tmpConfigDirectoryInfo.CreateSubdirectory("Global");

            _tmpConfigDirectoryInfo.CreateSubdirectory("IXRITOR_01");
            _tmpConfigDirectoryInfo.CreateSubdirectory("IXRITOR_02");
            _tmpConfigDirectoryInfo.CreateSubdirectory("IXRITOR_03");
            _tmpConfigDirectoryInfo.CreateSubdirectory("IXRITOR_04");
            _tmpConfigDirectoryInfo.CreateSubdirectory("IXRITOR_05");
            _tmpConfigDirectoryInfo.CreateSubdirectory("IXRITOR_06");
            _tmpConfigDirectoryInfo.CreateSubdirectory("IXRITOR_07");
            _tmpConfigDirectoryInfo.CreateSubdirectory("IXRITOR_08");
            _tmpConfigDirectoryInfo.CreateSubdirectory("IXRITOR_09");
            _tmpConfigDirectoryInfo.CreateSubdirectory("IXRITOR_10");
        }

        /// <summary>
        /// Each key is a file name and each value is its text. Files are overwritten as UTF-8
        /// without a byte order mark, and an empty value deletes the file instead. A failure on one
        /// file is logged, and the loop goes on with the next, so the other files are still
        /// written.
        /// </summary>
        internal static void SaveSubProjectInTempFolder(Dictionary<string, StringBuilder> dictionary, int configurationIndex)
        {
            // One buffer is reused for every file in the dictionary.
            char[] charBuffer = new char[BUFFERSIZE];

            foreach (var dct in dictionary)
            {
                try
                {
                    // An index outside 1 to 10 resolves to IXRITOR_01, so such a call writes into
                    // the first sub-project.
                    string tmpFile = Path.Combine(_tmpConfigDirectoryInfo.FullName, GetSubProjectTempPathString(configurationIndex), dct.Key);

                    // if file already existed and does not contain anything (no Io, no drivers, no bin, no maps) we need to delete the empty file
                    if (dct.Value.Length <= 0)
                    {
                        if (File.Exists(tmpFile))
                            File.Delete(tmpFile);
                        continue;
                    }
                    // The false argument truncates an existing file, and UTF8Encoding(false) keeps
                    // the byte order mark out.
                    using (var sw = new StreamWriter(tmpFile, false, new UTF8Encoding(false)))
                    {
                        var sb = dct.Value;
                        // Copying in chunks avoids building the whole text with ToString. For
                        // example, a length of 120000 gives offsets 0, 50000 and 100000 with chunk
                        // sizes 50000, 50000 and 20000.
                        for (var offset = 0; offset < sb.Length; offset += BUFFERSIZE)
                        {
                            var chunkSize = Math.Min(BUFFERSIZE, sb.Length - offset);

                            sb.CopyTo(offset, charBuffer, 0, chunkSize);
                            sw.Write(charBuffer, 0, chunkSize);
                        }
                    }
                }
                catch (Exception ex)
                {
                    _logger.AddError($"{MethodBase.GetCurrentMethod().Name}, Exception: {ex} ", new[] { "Model" });
                }
            }
        }

        /// <summary>
        /// Encoding.UTF8.GetBytes emits no byte order mark, so the bytes are the text alone.
        /// </summary>
        public static byte[] GetStringAsBytes(string str)
        {
            return Encoding.UTF8.GetBytes(str);
        }

        /// <summary>
        /// StreamReader picks the encoding from a byte order mark when one is present and reads
        /// UTF-8 otherwise.
        /// </summary>
        private static StringBuilder ReadFileAsStringBuilder(string filePath)
        {
            StringBuilder sb = new StringBuilder();

            using (StreamReader sr = new StreamReader(filePath))
            {
                AppendTextReader(sr, sb);
            }

            return sb;
        }

        /// <summary>
        /// Read returns 0 only at the end of the reader, which ends the loop. Appending with the
        /// returned count keeps stale characters from a partly filled last buffer out of the
        /// result.
        /// </summary>
        private static void AppendTextReader(TextReader textReader, StringBuilder content)
        {
            char[] charBuffer = new char[BUFFERSIZE];
            int numRetVal = 0;

            while ((numRetVal = textReader.Read(charBuffer, 0, charBuffer.Length)) > 0)
            {
                content.Append(charBuffer, 0, numRetVal);
            }
        }

        /// <summary>
        /// The writer creates or truncates the file; the target folder must already exist.
        /// </summary>
        private static void CopyTextReaderToFile(TextReader textReader, string filePath)
        {
            using (StreamWriter outfile = new StreamWriter(filePath))
            {
                char[] charBuffer = new char[BUFFERSIZE];
                int numRetVal = 0;

                while ((numRetVal = textReader.Read(charBuffer, 0, charBuffer.Length)) > 0)
                {
                    outfile.Write(charBuffer, 0, numRetVal);
                }
            }
        }

        /// <summary>
        /// Writes the first dictionary pair as the only entry of a new zip at destinationFile. It
        /// returns false on an empty dictionary, when write permission is not part of the app
        /// domain's grant set, when the attributes equal exactly ReadOnly plus Archive, or when
        /// writing throws.
        /// </summary>
        internal static bool SaveIpSettingsFile(FileInfo destinationFile, Dictionary<string, StringBuilder> filesToSave)
        {
            if (filesToSave.Count == 0)
                return false;

            bool resulOk = false;

            //Always only one file.
            string fileName = filesToSave.Keys.ToList()[0];
            // A Dictionary enumerates keys and values in the same order, so index 0 of both lists
            // is the same pair.
            StringBuilder content = filesToSave.Values.ToList()[0];

            // A permission set holding only write access to this one path is tested as a subset of
            // what the current app domain is granted.
            var fileIoPermission = new System.Security.Permissions.FileIOPermission(System.Security.Permissions.FileIOPermissionAccess.Write, destinationFile.FullName);

            var permSet = new System.Security.PermissionSet(System.Security.Permissions.PermissionState.None);

            permSet.AddPermission(fileIoPermission);

            // The attribute test compares for equality with that exact combination of flags, so a
            // file with other flags set passes it.
            if (permSet.IsSubsetOf(AppDomain.CurrentDomain.PermissionSet) && destinationFile.Attributes != (FileAttributes.ReadOnly | FileAttributes.Archive))
            {
                using (var outputStream = destinationFile.Create())
                using (var zipOutput = new ZipOutputStream(outputStream))
                {
                    try
                    {
                        if (Thread.CurrentThread.CurrentCulture.TextInfo.OEMCodePage == 1)
                            ZipStrings.CodePage = 850; // Set default encoding (OEM multilingual Latin 1)

                        Crc32 crc = new Crc32();
                        ZipEntry zEntry = new ZipEntry(fileName);
                        zEntry.DateTime = DateTime.Now;
                        byte[] bytes = GetStringAsBytes(content.ToString());
                        // The CRC is computed over the same UTF-8 bytes that are written, and it
                        // is stored on the entry together with the byte count.
                        crc.Reset();
                        zipOutput.PutNextEntry(zEntry);
                        crc.Update(bytes);
                        zEntry.Crc = crc.Value;
                        zipOutput.Write(bytes, 0, bytes.Length);
                        zEntry.Size = bytes.Length;
                        zipOutput.CloseEntry();
                        zipOutput.Flush();
                        // Close writes the zip directory and also closes the file stream, before
                        // the using blocks dispose both again.
                        zipOutput.Close();
                        resulOk = true;
                    }
                    catch (Exception)
                    {
                        resulOk = false;
                    }
                }
            }
            return resulOk;
        }

        /// <summary>
        /// Stores the given files in the sub-project folder for indexToReplace, then repacks the
        /// whole workspace into destinationfile. It always returns true, and exceptions from the
        /// repack reach the caller.
        /// </summary>
        internal static bool ReplaceConfigurationFiles(FileInfo destinationfile, Dictionary<string, StringBuilder> dictionary, int indexToReplace)
        {
            //upload user selection
            SaveSubProjectInTempFolder(dictionary, indexToReplace);
            CreateConfigurationFile(destinationfile);
            return true;
        }

        /// <summary>
        /// Repacks the workspace as it is, which also writes a fresh map.xml into the archive.
        /// </summary>
        internal static bool UpdateMapConfigurationFiles(FileInfo destinationfile)
        {
            CreateConfigurationFile(destinationfile);
            return true;
        }

        /// <summary>
        /// Records the source path and makes sure the folder for the current Guid exists. The
        /// entries are then written under the workspace field, which names that same folder once
        /// CreateConfiguration has run.
        /// </summary>
        internal static bool ExtractFileInTempFolder(FileInfo fileToLoad)
        {
            SourceFilePath = fileToLoad;
            var tmpPath = new DirectoryInfo(System.IO.Path.GetTempPath());
            tmpPath.CreateSubdirectory(@"SxWeb\" + TemporaryRootGuid.ToString());

            return UnizipToTemporaryFolder(SourceFilePath);
        }

        /// <summary>
        /// ZipFile needs a seekable stream, so the bytes are copied into an array-backed
        /// MemoryStream. This overload leaves SourceFilePath unchanged.
        /// </summary>
        internal static bool ExtractFileInTempFolder(IList<byte> configurationToUpload)
        {
            var resultOk = false;

            using (MemoryStream ms = new MemoryStream(configurationToUpload.ToArray()))
            {
                resultOk = ExtractZipFileInTempFolder(new ZipFile(ms));
            }

            return resultOk;
        }

        /// <summary>
        /// Reads every file directly inside the sub-project folder, without subfolders, keyed by
        /// file name. Directory.GetFiles throws when that folder does not exist.
        /// </summary>
        internal static IDictionary<string, StringBuilder> LoadSubProjectFromTemp(int configurationIndex)
        {
            var supDct = new Dictionary<string, StringBuilder>();

            foreach (string supDirectory in Directory.GetFiles(_tmpConfigDirectoryInfo?.ToString() + "\\" + GetSubProjectTempPathString(configurationIndex)))
            {
                var fileInfo = new FileInfo(supDirectory);
                var fileContent = ReadFileAsStringBuilder(supDirectory);

                if (!supDct.ContainsKey(fileInfo.Name))
                {
                    supDct.Add(fileInfo.Name, fileContent);
                }
            }

            return supDct;
        }

        /// <summary>
        /// True when the folder holds at least one file; Any stops at the first one.
        /// </summary>
        internal static bool SubProjectHasFiles(int configurationIndex)
        {
            return Directory.GetFiles(_tmpConfigDirectoryInfo?.ToString() + "\\" + GetSubProjectTempPathString(configurationIndex)).Any();
        }

        /// <summary>
        /// Returns the text of each file entry in Global\driverDct.zip keyed by entry name, or an
        /// empty dictionary when the archive does not exist. Add throws if two entries share a
        /// name.
        /// </summary>
        internal static IDictionary<string, StringBuilder> LoadImportedDriversDct()
        {
            var dct = new Dictionary<string, StringBuilder>();
            var importedDriversFileInfo = new FileInfo(_tmpConfigDirectoryInfo?.ToString() + "\\Global\\driverDct.zip");

            if (!importedDriversFileInfo.Exists)
                return dct;

            using (var fs = File.OpenRead(importedDriversFileInfo.FullName))
            {
                using (ZipFile zf = new ZipFile(fs))
                {
                    foreach (ZipEntry z in zf)
                    {
                        if (z.IsFile)
                        {
                            using (Stream s = zf.GetInputStream(z))
                            {
                                using (StreamReader tw = new StreamReader(s))
                                {
                                    StringBuilder sbCurr = new StringBuilder();
                                    AppendTextReader(tw, sbCurr);
                                    dct.Add(z.Name, sbCurr);
                                }
                            }
                        }
                    }

                    zf.Close();
                }
            }

            return dct;
        }

        /// <summary>
        /// Rebuilds Global\driverDct.zip from scratch with one entry for each pair. File.Delete
        /// does not throw when the file is absent. Errors during writing are printed to the console
        /// and are not passed on.
        /// </summary>
        internal static void SaveImportedDriverDctFiles(Dictionary<string, StringBuilder> importedDriversDct)
        {
            string importedDriversZip = _tmpConfigDirectoryInfo?.ToString() + "\\Global\\driverDct.zip";

            File.Delete(importedDriversZip);
            using (var zipFile = File.Create(importedDriversZip))
                try
                {
                    using (var zipOutput = new ZipOutputStream(zipFile))
                    {
                        foreach (var pair in importedDriversDct)
                        {
                            // Each pair is passed to ZipHelper.AddStringAsFileEntry with its key
                            // as the entry name and its text as the content.
                            ZipHelper.AddStringAsFileEntry(pair.Key, importedDriversDct[pair.Key].ToString(), zipOutput);
                        }

                        // Finish writes the zip directory, without which the archive cannot be
                        // opened by LoadImportedDriversDct.
                        zipOutput.Finish();
                        zipOutput.Flush();
                        zipOutput.Dispose();
                    }

                    zipFile.Close();
                    zipFile.Dispose();
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.ToString());
                }
        }

        /// <summary>
        /// A null target does nothing. map.xml is written into the workspace root first so that it
        /// is packed with the rest, and then the whole workspace is zipped into the target file.
        /// </summary>
        internal static void CreateConfigurationFile(FileInfo userSelectedSourceFilePath)
        {
            if (userSelectedSourceFilePath == null)
                return;

            // This will create and save the map.xml file into the project folder
            string configurationsMapContent = SerializationManager.CreateConfigurationInfosAsString();
            // The writer creates or overwrites map.xml as UTF-8.
            var streamWriter = new StreamWriter(_tmpConfigDirectoryInfo?.ToString() + "\\map.xml");
            streamWriter.Write(configurationsMapContent);
            streamWriter.Flush();
            streamWriter.Close();


            //now that Document is generated for the map, let's create the huge zip file that contains all the sub projects
            SourceFilePath = userSelectedSourceFilePath;

            // File.Create truncates an existing archive. Level 9 is the strongest deflate setting.
            ZipOutputStream z = new ZipOutputStream(File.Create(SourceFilePath.FullName));
            z.SetLevel(9);
            string folderToZip = _tmpConfigDirectoryInfo.FullName;

            ZipFolder(folderToZip, folderToZip, z);
            z.Flush();
            // Finish writes the zip directory, and Close then closes the file stream.
            z.Finish();
            z.Close();
        }

        /// <summary>
        /// Walks depth first, adding subfolders before the files of the current folder. File names
        /// listed in FileListToAvoidSerialize are skipped at every level.
        /// </summary>
        private static void ZipFolder(string rootFolder, string currentFolder, ZipOutputStream zStream)
        {
            string relativePath;

            //Adding content from sub folders
            string[] subFolderIterator = Directory.GetDirectories(currentFolder);

            foreach (string sub in subFolderIterator)
                ZipFolder(rootFolder, sub, zStream);

            // The root gives "/" (length 1), so its files get no prefix; a sub-project gives
            // "\IXRITOR_01/".
            relativePath = currentFolder.Substring(rootFolder.Length) + @"/";
            if (relativePath.Length > 1)
            {
                ZipEntry dirEntry = new ZipEntry(relativePath);
                dirEntry.DateTime = DateTime.Now;
            }

            // For example, a.xml in IXRITOR_02 is stored as "\IXRITOR_02/a.xml", while map.xml in
            // the root is stored as "map.xml".
            string[] fileIterator = Directory.GetFiles(currentFolder);
            foreach (string file in fileIterator)
                if (!FENTATIA.Constants.FileListToAvoidSerialize.Contains(Path.GetFileName(file)))
                    AddFileToZip(zStream, relativePath, file);
        }

        /// <summary>
        /// A relative path of length 1 is the root's "/", so root files get their bare name as the
        /// entry name. The entry stays open until the next PutNextEntry or Finish closes it.
        /// </summary>
        private static void AddFileToZip(ZipOutputStream zStream, string relativePath, string file)
        {
            byte[] buffer = new byte[4096];        //To hold file contents
            ZipEntry fileEntry = new ZipEntry(((relativePath.Length > 1) ? relativePath : string.Empty) + Path.GetFileName(file))
            { DateTime = DateTime.Now };

            zStream.PutNextEntry(fileEntry);

            using (FileStream fs = File.OpenRead(file))
            {
                int bytesRead;

                // The loop ends when Read returns 0; that last write has a count of 0 and adds
                // nothing.
                do
                {
                    bytesRead = fs.Read(buffer, 0, buffer.Length);
                    zStream.Write(buffer, 0, bytesRead);
                } while (bytesRead > 0);
            }
        }

        /// <summary>
        /// Setting IsStreamOwner makes zf.Close close fs as well, before fs is closed and disposed
        /// again.
        /// </summary>
        private static bool UnizipToTemporaryFolder(FileInfo fileInfoPath)
        {
            var resultOk = false;

            using (FileStream fs = File.OpenRead(fileInfoPath.FullName))
            {
                using (ZipFile zf = new ZipFile(fs))
                {
                    resultOk = ExtractZipFileInTempFolder(zf);
                    zf.IsStreamOwner = true;
                    zf.Close();
                }

                fs.Close();
                fs.Dispose();
            }

            return resultOk;
        }

        /// <summary>
        /// Sorts each file entry by name: installation.zip, XML or JSON files other than map.xml,
        /// .sqlite files, and names containing driverDct.zip; all other entries are ignored. The
        /// first exception stops the walk and returns false, and files already written stay in
        /// place. With copyFiles false, nothing is written.
        /// </summary>
        private static bool ExtractZipFileInTempFolder(ZipFile zf, bool copyFiles = true)
        {
            bool resulOk = true;
            try
            {
                foreach (ZipEntry z in zf)
                {
                    if ((z).IsFile)
                    {
                        using (Stream s = zf.GetInputStream(z))
                        {
                            byte[] buffer = new byte[4096];        // 4K is optimum

                            // The embedded installation archive is buffered in memory because
                            // ZipFile needs a seekable stream; every file in it is copied as text
                            // into IXRITOR_01.
                            if (z.Name.Equals(@"installation.zip", StringComparison.InvariantCultureIgnoreCase))
                            {
                                using (MemoryStream inMemoryStream = new MemoryStream())
                                {
                                    StreamUtils.Copy(s, inMemoryStream, buffer);
                                    inMemoryStream.Position = 0;

                                    ZipFile seconZipFile = new ZipFile(inMemoryStream);

                                    foreach (ZipEntry zione in seconZipFile)
                                    {
                                        if ((zione).IsFile)
                                        {
                                            // Concatenating the entry uses ZipEntry.ToString,
                                            // which gives its name, so nested names keep their "/"
                                            // separators.
                                            string installationPath = _tmpConfigDirectoryInfo?.ToString() + "\\IXRITOR_01\\" + zione;
                                            // IsInTempFolder skips any name that resolves outside
                                            // the workspace, for example one containing "..".
                                            if (copyFiles && IsInTempFolder(installationPath))
                                            {
                                                using (Stream sione = seconZipFile.GetInputStream(zione))
                                                {
                                                    using (StreamReader twione = new StreamReader(sione))
                                                        CopyTextReaderToFile(twione, installationPath);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            else if (z.Name.EndsWith(".xml") || z.Name.EndsWith(".json"))
                            {
                                // The name tests are case-sensitive. The root map.xml is skipped,
                                // and CreateConfigurationFile writes a new one on the next save.
                                if (!z.Name.Equals("map.xml"))
                                {
                                    string path;
                                    // Names that contain a workspace folder name keep their
                                    // folder, and all other XML or JSON files go to IXRITOR_01.
                                    if (NameContainsFolder(z.Name))
                                        path = _tmpConfigDirectoryInfo?.ToString() + "\\" + z.Name.Replace("/", "\\");
                                    else
                                        path = _tmpConfigDirectoryInfo?.ToString() + "\\IXRITOR_01\\" + z.Name;

                                    if (copyFiles && IsInTempFolder(path))
                                    {
                                        using (var tw = new StreamReader(s))
                                            CopyTextReaderToFile(tw, path);
                                    }
                                }
                            }
                            else if (z.Name.EndsWith(".sqlite"))
                            {
                                // GetFileName drops any folder part, so the database always lands
                                // in Global and is copied as raw bytes rather than as text.
                                string filename = Path.GetFileName(z.Name);
                                string path = _tmpConfigDirectoryInfo?.ToString() + "\\Global\\" + filename;

                                if (copyFiles)
                                {
                                    File.Delete(path);
                                    using (FileStream streamWriter = new FileStream(path, FileMode.Create, FileAccess.Write))
                                        StreamUtils.Copy(s, streamWriter, buffer);
                                }
                            }
                            else if (z.Name.Contains("driverDct.zip"))
                            {
                                // Contains also matches the name inside a folder, such as
                                // "x/driverDct.zip". The archive is copied unchanged as bytes, and
                                // LoadImportedDriversDct reads it later.
                                string filename = Path.GetFileName(z.Name);
                                string path = _tmpConfigDirectoryInfo?.ToString() + "\\Global\\" + filename;

                                if (copyFiles)
                                {
                                    File.Delete(path);
                                    using (FileStream streamWriter = new FileStream(path, FileMode.Create, FileAccess.Write))
                                        StreamUtils.Copy(s, streamWriter, buffer);
                                }
                            }
                        }
                    }
                }
            }
            catch
            {
                resulOk = false;
            }

            return resulOk;
        }

        /// <summary>
        /// GetFullPath resolves "." and "..", so &lt;root&gt;\IXRITOR_01\..\..\x.xml ends outside
        /// the workspace and fails. The trailing separator on the base keeps a sibling folder whose
        /// name starts with the Guid from matching.
        /// </summary>
        private static bool IsInTempFolder(string path)
        {
            string basePath = Path.GetFullPath(_tmpConfigDirectoryInfo?.ToString() + "\\");
            return Path.GetFullPath(path).StartsWith(basePath, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// This is a substring test anywhere in the name. "a_Global.xml" therefore counts as having
        /// a folder and is written to the workspace root.
        /// </summary>
        private static bool NameContainsFolder(string fileName)
        {
            return fileName.Contains("IXRITOR_01")
                || fileName.Contains("IXRITOR_02")
                || fileName.Contains("IXRITOR_03")
                || fileName.Contains("IXRITOR_04")
                || fileName.Contains("IXRITOR_05")
                || fileName.Contains("IXRITOR_06")
                || fileName.Contains("IXRITOR_07")
                || fileName.Contains("IXRITOR_08")
                || fileName.Contains("IXRITOR_09")
                || fileName.Contains("IXRITOR_10")
                || fileName.Contains("Global");
        }

        /// <summary>
        /// Returns only the .xml files directly in the workspace root, not those in the sub-project
        /// folders, keyed by file name. It first recreates the root folder from TemporaryRootGuid
        /// if that folder is missing.
        /// </summary>
        public static Dictionary<string, StringBuilder> ReadAllFiles()
        {
            DirectoryInfo tmpPath = new DirectoryInfo(System.IO.Path.GetTempPath());
            DirectoryInfo supConfigDirectoryInfo = tmpPath.CreateSubdirectory(@"SxWeb\" + TemporaryRootGuid.ToString());
            var returnDict = new Dictionary<string, StringBuilder>();

            foreach (string configurationFile in Directory.EnumerateFiles(supConfigDirectoryInfo.FullName, "*.xml"))
            {
                var fileInfo = new FileInfo(configurationFile);
                var fileContent = ReadFileAsStringBuilder(configurationFile);

                if (!returnDict.ContainsKey(fileInfo.Name))
                {
                    returnDict.Add(fileInfo.Name, fileContent);
                }
            }
            return returnDict;
        }

        /// <summary>
        /// Returns an empty string when the file does not exist.
        /// </summary>
        internal static string LoadFileAsText(FileInfo sourceFileInfo)
        {
            var subProjectFileText = string.Empty;

            if (File.Exists(sourceFileInfo.FullName))
            {
                subProjectFileText = System.IO.File.ReadAllText(sourceFileInfo.FullName);
            }

            return subProjectFileText;
        }

        /// <summary>
        /// Throws NullReferenceException until CreateConfiguration has set the workspace, unlike
        /// GetDataBaseConfigurationPath, which returns an empty string in that case.
        /// </summary>
        public static string GetTempConfigurationPath()
        {
            return _tmpConfigDirectoryInfo.FullName;
        }

        public static string GetDataBaseConfigurationPath()
        {
            return _tmpConfigDirectoryInfo != null ? _tmpConfigDirectoryInfo.FullName + "\\Global" : string.Empty;
        }

        /// <summary>
        /// Maps 1 to 10 to IXRITOR_01 through IXRITOR_10. Any other value, such as 0 or 11, keeps
        /// the IXRITOR_01 default.
        /// </summary>
        private static string GetSubProjectTempPathString(int configurationIndex)
        {
            var subProjectFolder = "IXRITOR_01";
            switch (configurationIndex)
            {
                case 1:
                    subProjectFolder = "IXRITOR_01";
                    break;

                case 2:
                    subProjectFolder = "IXRITOR_02";
                    break;

                case 3:
                    subProjectFolder = "IXRITOR_03";
                    break;

                case 4:
                    subProjectFolder = "IXRITOR_04";
                    break;

                case 5:
                    subProjectFolder = "IXRITOR_05";
                    break;

                case 6:
                    subProjectFolder = "IXRITOR_06";
                    break;

                case 7:
                    subProjectFolder = "IXRITOR_07";
                    break;

                case 8:
                    subProjectFolder = "IXRITOR_08";
                    break;

                case 9:
                    subProjectFolder = "IXRITOR_09";
                    break;

                case 10:
                    subProjectFolder = "IXRITOR_10";
                    break;
            }

            return subProjectFolder;
        }

        /// <summary>
        /// Turns the text into UTF-8 bytes, compresses them as raw deflate with no zlib or gzip
        /// header, and returns Base64. Reversing it takes a Base64 decode followed by DeflateStream
        /// decompression.
        /// </summary>
        internal static string CompressString(string configurationString)
        {
            byte[] buffer = null;
            byte[] data = System.Text.Encoding.UTF8.GetBytes(configurationString);

            using (MemoryStream ms = new MemoryStream())
            {
                // leaveOpen true keeps ms usable after the DeflateStream is disposed. That dispose
                // writes the final compressed block, so ms is read only after it.
                using (DeflateStream zip = new DeflateStream(ms, CompressionMode.Compress, true))
                {
                    zip.Write(data, 0, data.Length);
                }

                ms.Position = 0;
                buffer = new byte[ms.Length];
                ms.Read(buffer, 0, buffer.Length);
                ms.Close();
                ms.Dispose();
            }

            return Convert.ToBase64String(buffer);
        }

        /// <summary>
        /// Deletes only the files directly in the sub-project folder and leaves the folder and any
        /// subfolders in place. An idx outside 1 to 10 clears IXRITOR_01.
        /// </summary>
        public static void RemoveSubProjectFolder(int idx)
        {
            var directoryInfo = new DirectoryInfo(_tmpConfigDirectoryInfo.FullName + "\\" + GetSubProjectTempPathString(idx));

            foreach (var file in directoryInfo.GetFiles())
            {
                file.Delete();
            }
        }
    }
}
