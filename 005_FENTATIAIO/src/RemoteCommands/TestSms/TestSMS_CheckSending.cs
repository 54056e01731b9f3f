using System;

namespace FENTATIA.IO.RemoteCommands.TestSms
{
    using Dispatcher.Library;
    using DataFormatter;
    using RemoteCommands.BaseCommand;

    /// <summary>
    /// Class TestSMS_CheckSending.
    /// </summary>
    [Serializable()]
    public class TestSMS_CheckSending : BaseCommand
    {
        /// <summary>
        /// The phone number
        /// </summary>
        private string _phoneNumber = string.Empty;

        /// <summary>
        /// Initializes a new instance of the <see cref="TestSMS_CheckSending"/> class.
        /// </summary>
        public TestSMS_CheckSending() : base(ConfiguratorCommands.Sms_SendingTest)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TestSMS_CheckSending"/> class.
        /// </summary>
        /// <param name="phoneNumber">The phone number.</param>
        public TestSMS_CheckSending(string phoneNumber) : this()
        {
            // A null phone number is stored as given, and the formatter then writes nothing for
            // this field.
            this._phoneNumber = phoneNumber;
        }

        /// <summary>
        /// Only derived classes know about the special needed fields to serialize.
        /// </summary>
        /// <param name="formatter">The memory object where the command will be serialized.</param>
        protected override void SerializeOptionalParams(IDataFormatter formatter)
        {
            // This is the only parameter. It is a string with a full header: type byte, 2-byte
            // length, then ASCII bytes.
            formatter.WriteObjectAs(this._phoneNumber);
        }

        /// <summary>
        /// Converts to string.
        /// </summary>
        /// <returns>Command to string.</returns>
        public override string ToString()
        {
            return base.ToString() + Environment.NewLine +
                ">> " + "Phone number: " + this._phoneNumber;
        }
    }
}
