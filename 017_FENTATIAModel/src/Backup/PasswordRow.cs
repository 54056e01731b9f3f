using System;
using FENTATIA.Extensions;

namespace FENTATIA.Model.Backup
{
    /// <summary>
    /// Model of password row containing <see cref="SerialNumber"/>, <see cref="Timestamp"/>, <see cref="Password"/>
    /// </summary>
    public class PasswordRow : IEquatable<PasswordRow>
    {
        /// <summary>
        /// serial number
        /// </summary>
        public string SerialNumber { get; set; }

        /// <summary>
        /// DateTime of backup
        /// </summary>
        public DateTime Timestamp { get; set; }

        /// <summary>
        /// password
        /// </summary>
        public string Password { get; set; }

        /// <summary>
        /// CTOR
        /// </summary>
        /// <param name="serialNumber"></param>
        /// <param name="timestamp"></param>
        /// <param name="password"></param>
        public PasswordRow(string serialNumber, DateTime timestamp, string password)
        {
            SerialNumber = serialNumber;
            Timestamp = timestamp;
            Password = password;
        }

        /// <summary>
        /// retrive password as formatted string
        /// </summary>
        /// <returns></returns>
        public string GetLine()
        {
            // Time is written as UTC epoch, so a round trip through the file may change Kind and
            // drops sub-second precision.
            return $"{SerialNumber}|{Timestamp.ToEpochUtc()}|{Password}";
        }

        /// <inheritdoc cref="IEquatable{PasswordRow}.Equals(PasswordRow)"/>
        public bool Equals(PasswordRow other)
        {
            // GetHashCode is not overridden, so this equality does not carry over to hashed
            // collections.
            return other != null && SerialNumber == other.SerialNumber && Timestamp == other.Timestamp && Password == other.Password;
        }
    }
}
