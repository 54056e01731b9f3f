using System;
using System.Collections.Generic;
using System.Linq;
using FENTATIA.Extensions;

namespace FENTATIA.Model.Backup
{
    /// <summary>
    /// Class <c>BackupPasswordManager</c> provides method to manage project backup password
    /// </summary>
    public class BackupPasswordManager
    {
        /// <summary>
        /// reference to backup password interface
        /// </summary>
        private readonly IBackupPasswordArchive _PasswordArchive;

        /// <summary>
        /// Never null once the constructor has run, because the setter replaces null with an empty
        /// list.
        /// </summary>
        private IList<PasswordRow> _PasswordList;

        /// <summary>
        /// Expose internal password list
        /// </summary>
        protected IList<PasswordRow> PasswordList
        {
            get
            {
                return _PasswordList;
            }
            set
            {
                // A null from the archive becomes an empty list, so Add and Clear below never hit
                // null.
                if (value == null)
                {
                    _PasswordList = new List<PasswordRow>();
                }
                else
                {
                    _PasswordList = value;
                }
            }
        }

        /// <summary>
        /// retrive password list
        /// </summary>
        /// <returns></returns>
        public IList<PasswordRow> GetPasswordList()
        {
            return PasswordList;
        }

        /// <summary>
        /// CTOR
        /// </summary>
        /// <param name="passwordArchive"></param>
        public BackupPasswordManager(IBackupPasswordArchive passwordArchive)
        {
            _PasswordArchive = passwordArchive;

            // Loaded once at construction; later changes to the file by others are not seen.
            PasswordList = _PasswordArchive.Read();
        }

        /// <summary>
        /// Reset password list
        /// </summary>
        public void ResetPasswords()
        {
            // reset password list
            PasswordList.Clear();

            // An empty list is written, which empties the archive.
            _PasswordArchive.Write(PasswordList);
        }

        /// <summary>
        /// if backup password is already present does nothing, else add backup password
        /// to the list
        /// </summary>
        /// <param name="backupSerialNumber"></param>
        /// <param name="backupTime"></param>
        /// <param name="backupPassword"></param>
        public void SavePassword(string backupSerialNumber, DateTime backupTime, string backupPassword)
        {
            // warranties serial number is not null
            if (backupSerialNumber.IsNullOrWhiteSpace())
            {
                // Blank serial numbers and passwords are ignored without error, so nothing is
                // stored that could never be matched.
                return;
            }

            // warranties password is not null
            if (backupPassword.IsNullOrWhiteSpace())
            {
                return;
            }

            // add only if not already present on the list
            if (IsNotAlreadyPresent(backupSerialNumber, backupPassword))
            {
                // Duplicates are judged on serial and password only; the same pair with a newer
                // time is not added again, so recovery keeps the first time it was seen.
                PasswordList.Add(new PasswordRow(backupSerialNumber, backupTime, backupPassword));

                // The whole list is rewritten on every addition.
                _PasswordArchive.Write(PasswordList);
            }
        }

        /// <summary>
        /// check that the pair of serial number and password is not already in the list
        /// </summary>
        /// <param name="backupSerialNumber"></param>
        /// <param name="backupPassword"></param>
        /// <returns></returns>
        private bool IsNotAlreadyPresent(string backupSerialNumber, string backupPassword)
        {
            // get password by serialNumber
            var oldPasswordRow = PasswordList.FirstOrDefault(o => o.SerialNumber == backupSerialNumber
                                                                  && o.Password == backupPassword);
            // Timestamp is not part of the check, unlike PasswordRow.Equals.
            return oldPasswordRow == null;
        }

        /// <summary>
        /// search password on repository by serial number and timestamp
        /// </summary>
        /// <param name="backupSerialNumber"></param>
        /// <param name="backupTime"></param>
        /// <returns>empty string if password combination are not present</returns>
        public string RecoverPassword(string backupSerialNumber, DateTime backupTime)
        {
            var passwordRow = SearchBySerialNameAndClosestTime(backupSerialNumber, backupTime);

            // password not found
            if (passwordRow == null)
            {
                // Returned when no row for this serial has a time at or before backupTime.
                return string.Empty;
            }

            // return result
            return passwordRow.Password;
        }

        /// <summary>
        /// retrive password using serial number does sort it by time and search the 
        /// match of closest time in second sort
        /// </summary>
        /// <param name="backupSerialNumber"></param>
        /// <param name="backupTime"></param>
        /// <returns></returns>
        private PasswordRow SearchBySerialNameAndClosestTime(string backupSerialNumber, DateTime backupTime)
        {
            // read list of password sorted by timestamp
            return PasswordList.OrderBy(pwdRow => pwdRow.Timestamp)
                               .LastOrDefault(pwdRow => pwdRow.SerialNumber == backupSerialNumber && pwdRow.Timestamp <= backupTime);
        }
    }
}
