using System;

namespace FENTATIA.IO.RemoteCommands.TestMail
{
    using RemoteCommands.BaseCommand;
    using FENTATIA.IO.DataFormatter;

    /// <summary>
    /// Test mail command class.
    /// </summary>
    [Serializable()]
    public class TestMail_CheckSending : BaseCommand
    {
        /// <summary>
        /// The smtp user name string.
        /// </summary>
        private string _smtpUserName = string.Empty;

        /// <summary>
        /// The smtp password
        /// </summary>
        private string _smtpPassword = string.Empty;

        /// <summary>
        /// Smtp server.
        /// </summary>
        private string _smtpServer = string.Empty;

        /// <summary>
        /// The sender name string.
        /// </summary>
        private string _senderName = string.Empty;

        /// <summary>
        /// The subject of the mail.
        /// </summary>
        private string _mailSubject = string.Empty;

        /// <summary>
        /// The mail address of the sent mail.
        /// </summary>
        private string _mailAddress = string.Empty;

        /// <summary>
        /// Enable SSL bool data.
        /// </summary>
        private bool _smtpEnableSSL = true;

        /// <summary>
        /// Initializes a new instance of the <see cref="TestMail_CheckSending"/> class.
        /// </summary>
        public TestMail_CheckSending() : base(ConfiguratorCommands.Mail_SendingTest)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TestMail_CheckSending"/> class.
        /// </summary>
        /// <param name="smtpUserName">The SMTP user name.</param>
        /// <param name="smtpPassword">The SMTP password.</param>
        /// <param name="smtpServer">SMTP server.</param>
        /// <param name="senderName">The sender name.</param>
        /// <param name="mailSubject">The mail subject.</param>
        /// <param name="mailAddress">The mail address.</param>
        /// <param name="smtpEnableSSL">If set to <c>true</c> SMTP enable SSL.</param>
        public TestMail_CheckSending(string smtpUserName, string smtpPassword, string smtpServer, string senderName, string mailSubject, string mailAddress, bool smtpEnableSSL) : this()
        {
            // The constructor stores its arguments without checks. A null string is kept and later
            // written as nothing.
            this._smtpUserName = smtpUserName;
            this._smtpPassword = smtpPassword;
            this._smtpServer = smtpServer;
            this._senderName = senderName;
            this._mailSubject = mailSubject;
            this._mailAddress = mailAddress;
            this._smtpEnableSSL = smtpEnableSSL;
        }

        /// <summary>
        /// Only derived classes know about the special needed fields to serialize.
        /// </summary>
        /// <param name="formatter">The memory object where the command will be serialized.</param>
        protected override void SerializeOptionalParams(IDataFormatter formatter)
        {
            // The receiver reads these fields by position, so their order is part of the wire
            // format. The order is user, password, server, sender, subject, address, then the SSL
            // flag.
            formatter.WriteObjectAs(this._smtpUserName);
            // The password is written as plain ASCII into the payload.
            formatter.WriteObjectAs(this._smtpPassword);
            formatter.WriteObjectAs(this._smtpServer);
            formatter.WriteObjectAs(this._senderName);
            formatter.WriteObjectAs(this._mailSubject);
            formatter.WriteObjectAs(this._mailAddress);
            // The bool is written as a single byte, 1 or 0, after its type byte.
            formatter.WriteObjectAs(this._smtpEnableSSL);
        }

        /// <summary>
        /// Converts to string.
        /// </summary>
        /// <returns>Command to string.</returns>
        public override string ToString()
        {
            // The password is masked here, so logging this text does not reveal it.
            return base.ToString() + Environment.NewLine +
                ">> " + "Smtp user name: " + this._smtpUserName + Environment.NewLine +
                ">> " + "Smtp password: " + "********" + Environment.NewLine +
                ">> " + "Smtp server: " + this._smtpServer + Environment.NewLine +
                ">> " + "Sender name: " + this._senderName + Environment.NewLine +
                ">> " + "Mail subject: " + this._mailSubject + Environment.NewLine +
                ">> " + "Mail Address: " + this._mailAddress + Environment.NewLine +
                ">> " + "Enable SSL: " + this._smtpEnableSSL;
        }
    }
}
