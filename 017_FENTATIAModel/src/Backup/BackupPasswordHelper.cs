/*
 * Copies backup password records between the workspace tool settings and pipe-separated lines of
 * the form SerialNumber|DateTime|Password. ReadBackupPasswords builds one line per stored element,
 * and WriteBackupPasswords replaces the stored collection with the elements parsed from lines.
 * Their signatures match the read and write delegates that BackupPasswordArchive takes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FENTATIA.ObjectModel.Settings.Data.Objects.BackupPassword;

namespace FENTATIA.Model.Backup
{
    public static class BackupPasswordHelper
    {
        public static readonly string ExportFileName = "BackupPasswords.txt";

        /// <summary>
        /// Resolved through the workspace singleton on every access and never cached, so each call
        /// works on the tool settings current at that moment.
        /// </summary>
        private static BackupPasswordObject _PasswordObject
        {
            get
            {
                return _WorkSpace.GetToolSettings().BackupPasswords;
            }
        }
        private static WorkSpace.WorkSpace _WorkSpace
        {
            get
            {
                return WorkSpace.WorkSpace.Instance;
            }
        }

        /// <summary>
        /// Get file from ProjectSettings backup password
        /// file format 
        /// - SerialNumber|DateTime|Password
        /// </summary>
        /// <returns></returns>
        public static string[] ReadBackupPasswords(string path)
        {
            List<string> passwords = new List<string>();

            foreach (BackupPasswordElement passwordElement in _PasswordObject.BackupPasswords)
            {
                // DateTime is written as its stored integer, so WriteBackupPasswords can read it
                // back with int.TryParse.
                passwords.Add($"{passwordElement.SerialNumber}|{passwordElement.DateTime}|{passwordElement.Password}");
            }

            return passwords.ToArray();
        }

        /// <summary>
        /// Write lines on BackupPassword collection.
        /// Delete previous content
        /// </summary>
        /// <param name="lines"></param>
        public static void WriteBackupPasswords(string path, string[] lines)
        {
            // Clearing happens before any parsing, so an empty lines array leaves the collection
            // empty. A line must split into exactly three parts with an integer middle part:
            // "A1|123|pw" is kept, while "A1|x|pw" is dropped without error.
            _PasswordObject.BackupPasswords.Clear();

            foreach (string line in lines)
            {
                string[] passwordParts = line.Split('|');

                // read DateTime as int
                if (passwordParts.Length == 3 && int.TryParse(passwordParts[1], out int timestamp))
                {
                    BackupPasswordElement passwordElement = new BackupPasswordElement();
                    passwordElement.SerialNumber = passwordParts[0];
                    passwordElement.DateTime = timestamp;
                    passwordElement.Password = passwordParts[2];
                    _PasswordObject.BackupPasswords.Add(passwordElement);
                }
            }
        }
    }
}
