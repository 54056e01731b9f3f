#region Using Directives

using System;

#endregion //Using Directives


namespace FENTATIA.ObjectModel.ConfigurationSettings.ReportManagement
{
    /// <summary>
    /// This enumeration represents the possible values to ReportNaming
    /// </summary>
    [Flags]
    public enum AvailableReportNameRule
    {
        /// <summary>
        /// The name starts with the device serial number or code
        /// </summary>
        DeviceFirst = 1,

        /// <summary>
        /// The name starts with the timestamp where the report was created
        /// </summary>
        TimestampFirst = 2,
    }
}
