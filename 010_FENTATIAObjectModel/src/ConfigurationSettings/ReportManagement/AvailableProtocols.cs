#region Using Directives


#endregion //Using Directives


namespace FENTATIA.ObjectModel.ConfigurationSettings.ReportManagement
{
    /// <summary>
    /// This enumeration represents the possible values to Protocol
    /// </summary>
    public enum AvailableProtocols
    {
        /// <summary>
        /// Simple mail transfer protocol
        /// </summary>
        SMTP,

        /// <summary>
        /// File transfer protocol
        /// </summary>
        FTP,

        /// <summary>
        /// Secured file transfer protocol
        /// </summary>
        FTPS
    }
}
