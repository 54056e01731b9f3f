using System.Collections.Generic;
using System.IO;
using System.Text;

namespace FENTATIA.DataAccess.PlantDbManager.Helpers
{
    /// <summary>
    /// Thin wrapper over System.IO.File so file access can be replaced through IFileHelper;
    /// exceptions from the file system pass straight through.
    /// </summary>
    class FileHelper : IFileHelper
    {
        //
        //|| Public properties.
        //

        // Get/Set the text encoding we will use.
        public Encoding TextEncoding { get; set; }

        //
        //|| Constructors.
        //

        /// <summary>
        /// Constructor.
        /// </summary>
        public FileHelper(Encoding textEncoding = null)
        {
            // Set text encoding to use.
            TextEncoding = Encoding.Default;
            // A null argument keeps Encoding.Default, which on .NET 8 is UTF-8.
            if (textEncoding != null)
            {
                TextEncoding = textEncoding;
            }
        }

        // Read the contents of a file as a string.
        public string ReadFileAsText(string filePath)
        {
            return System.IO.File.ReadAllText(filePath, TextEncoding);
        }

        // Read the contents of a file as a collection of strings (lines of text).
        public IEnumerable<string> ReadFileAsLines(string filePath)
        {
            // Unlike the other methods, this one ignores TextEncoding and relies on the default
            // detection of File.ReadAllLines.
            return System.IO.File.ReadAllLines(filePath);
        }

        // Write text to a file.
        public bool WriteFileAsText(string filePath, string contents)
        {
            System.IO.File.WriteAllText(filePath,
                contents,
                TextEncoding);
            // Always true; a failure surfaces as an exception, never as false.
            return true;
        }

        // Write text to a file.
        public bool WriteFileAsLines(string filePath, IEnumerable<string> contents)
        {
            System.IO.File.WriteAllLines(filePath,
                contents,
                TextEncoding);
            return true;
        }

        /// <summary>
        /// Open a read-only stream to a file.
        /// </summary>
        /// <param name="filePath">File path of the file to read.</param>
        /// <returns></returns>
        public Stream OpenReadStream(string filePath)
        {
            return System.IO.File.OpenRead(filePath);
        }

        /// <summary>
        /// Open a write-only stream to a file.
        /// </summary>
        /// <param name="filePath">File path of the file to write or overwrite.</param>
        /// <returns></returns>
        public Stream OpenWriteStream(string filePath)
        {
            // Creates the file or truncates an existing one to zero length.
            return System.IO.File.Create(filePath);
        }

        // Check existence of a file.
        public bool Exists(string filePath)
        {
            return File.Exists(filePath);
        }

        // Copy file.
        public bool CopyFile(string sourceFilePath, string destFilePath, bool overwriteExisting = true)
        {
            // Defaults to overwriting the destination; a failed copy throws rather than returning
            // false.
            System.IO.File.Copy(sourceFilePath, destFilePath, overwriteExisting);
            return true;
        }
    }
}
