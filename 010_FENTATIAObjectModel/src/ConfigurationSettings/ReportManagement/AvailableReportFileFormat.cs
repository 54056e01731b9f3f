#region Using Directives

#endregion //Using Directives


namespace FENTATIA.ObjectModel.ConfigurationSettings.ReportManagement
{
    /// <summary>
    /// This enumeration represents the possible values to FileFormat
    /// </summary>
    public enum AvailableReportFileFormat
    {
        /// <summary>
        /// Member names are lowercase and may be used directly as file extensions.
        /// </summary>
        csv,
        xlsx,
        xml
    }
}
