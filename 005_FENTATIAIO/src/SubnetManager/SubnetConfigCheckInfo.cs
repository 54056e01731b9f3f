using System;

namespace FENTATIA.IO.SubnetManager
{
    /// <summary>
    /// Subnet config check info
    /// </summary>
    [Serializable()]
    public class SubnetConfigCheckInfo
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SubnetConfigCheckInfo"/> class.
        /// </summary>
        /// <param name="errorType">Type of the error.</param>
        /// <param name="macAddress">The mac Address.</param>
        /// <param name="matchedAddress">The matched address.</param>
        public SubnetConfigCheckInfo(RemoteCommands.Notifications.NotifyEnumerations.SubnetConfigurationErrors errorType, uint macAddress, uint matchedAddress)
        {
            // The values are stored as given and cannot change after construction.
            this.ErrorType = errorType;
            this.MacAddress = macAddress;
            this.MatchedAddress = matchedAddress;
        }

        /// <summary>
        /// Gets the type of the error.
        /// </summary>
        /// <value>The type of the error.</value>
        public RemoteCommands.Notifications.NotifyEnumerations.SubnetConfigurationErrors ErrorType { get; private set; }

        /// <summary>
        /// Gets the mac Address.
        /// </summary>
        /// <value>The mac Address.</value>
        public uint MacAddress { get; private set; }

        /// <summary>
        /// Gets the matched address.
        /// </summary>
        /// <value>The matched address.</value>
        public uint MatchedAddress { get; private set; }

        /// <summary>
        /// Errors to string.
        /// </summary>
        /// <returns>The error enumerate message to string.</returns>
        public string ErrorToString()
        {
            // This returns the enum member name, or the number as text when the value has no named
            // member.
            return this.ErrorType.ToString();
        }
    }
}
