using System;
using System.Text;
using ICSharpCode.SharpZipLib.Zip;

namespace FENTATIA.Model.Configurations.Helpers
{
    /// <summary>
    /// Writes text into the zip archives of the configuration workspace.
    /// </summary>
    internal static class ZipHelper
    {
        /// <summary>
        /// Adds one entry named <paramref name="entryName"/> holding <paramref name="content"/> as
        /// UTF-8 text (no byte order mark).
        /// </summary>
        internal static void AddStringAsFileEntry(string entryName, string content, ZipOutputStream zipOutput)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(content);
            var entry = new ZipEntry(entryName) { DateTime = DateTime.Now, Size = bytes.Length };
            zipOutput.PutNextEntry(entry);
            zipOutput.Write(bytes, 0, bytes.Length);
            zipOutput.CloseEntry();
        }
    }
}
