using System;
using System.Collections.Generic;
using System.Linq;
using FENTATIA.Extensions;

namespace FENTATIA.Model.Backup
{
   
    /// <summary>
    /// Class <c>BackupPasswordArchive</c> implements interface <see cref="IBackupPasswordArchive"/> to manage a text file as
    /// repository of {<see cref="PasswordRow"/>}.
    /// </summary>
    public class BackupPasswordArchive : IBackupPasswordArchive
    {
        // Delegates
        private readonly Action<string, string[]> _WriteLines;
        private readonly Func<string, string[]> _ReadLines;

        /// <summary>
        /// Full file name, with absolute path e= ""
        /// </summary>
        public string FileName { get; private set; }

        /// <summary>
        /// CTOR
        /// </summary>
        /// <param name="writeLines"> delegate to write file</param>
        /// <param name="readLines"> delegate to read file</param>
        /// <param name="fileName"> full file name, with absolute path e= "" </param>
        public BackupPasswordArchive(Action<string, string[]> writeLines, Func<string, string[]> readLines, string fileName = "")
        {
            FileName = fileName;
            _WriteLines = writeLines;
            _ReadLines = readLines;
        }
/// <summary>
        /// Write file with {<see cref="PasswordRow"/>}.
        /// Overwrite if already present.
        /// NEVER append.....
        /// </summary>
        /// <param name="passwordList">  list of {<see cref="PasswordRow"/>}</param>
        /// <exception cref="ArgumentNullException"> passwordList </exception>
        public void Write(IList<PasswordRow> passwordList)
        {
            if (passwordList == null)
                throw new ArgumentNullException(nameof(passwordList), "cannot be null.");

            // The array is sized from Count and filled in enumeration order, so each row becomes
            // one line and the file keeps the list order.
            string[] lines = new string[passwordList.Count()];

            int ix = 0;
            foreach (PasswordRow o in passwordList)
            {
                lines[ix++] = o.GetLine();
            }

            // The whole set of lines is handed over in one call, so the delegate replaces the
            // content; an empty list writes an empty set of lines.
            _WriteLines(FileName, lines);
        }

        /// <summary>
        /// Read file with list of {<see cref="PasswordRow"/>}.
        /// If file not exist, return empty list 
        /// </summary>
        public IList<PasswordRow> Read()
        {
            IList<PasswordRow> res = new List<PasswordRow>();

            string[] lines;

            // Any exception from the read delegate, not only a missing file, yields an empty list.
            try
            {
                lines = _ReadLines(FileName);
            }
            catch
            {
                // file not exist
                lines = new string[0];
            }
            foreach (string line in lines)
            {
                // Format is SerialNumber|Timestamp|Password; a password containing '|' splits into
                // more than three parts and the row is dropped.
                string[] parts = line.Split('|');

                if (parts.Length == 3)
                {
                    int timestamp;
                    // The timestamp is epoch seconds as int, so rows outside the int range or with
                    // non-numeric text are skipped silently.
                    if (int.TryParse(parts[1], out timestamp))
                    {
                        var row = new PasswordRow(parts[0], timestamp.GetDateTimeFromEpoch(), parts[2]);
                        res.Add(row);
                    }
                }
            }
            return res;
        }
    }
}
