/*
 * Holds a list of saved backup passwords, one entry per device serial number with a time value.
 * Every string starts empty and the list starts empty, never null.
 */
using System.Collections.Generic;

namespace FENTATIA.ObjectModel.Settings.Data.Objects.BackupPassword
{
    public class BackupPasswordElement
    {
        public BackupPasswordElement()
        {
            SerialNumber = string.Empty;
            // This is an int, not a System.DateTime; 0 means unset.
            DateTime = 0;
            Password = string.Empty;
        }
        public string SerialNumber { get; set; }
        public int DateTime { get; set; }
        public string Password { get; set; }
    }

    public class BackupPasswordObject
    {
        public BackupPasswordObject()
        {
            BackupPasswords = new List<BackupPasswordElement>();
        }

        public List<BackupPasswordElement> BackupPasswords { get; set; }
    }
}
