#region Using Directives

using System;

#endregion //Using Directives


namespace FENTATIA.ObjectModel.ConfigurationSettings.ReportManagement
{
    /// <summary>
    /// This enumeration represents the possible values to ReportContent
    /// </summary>
    [Flags]
    public enum AvailableReportContent
    {
        /// <summary>
        /// The Report's content is none
        /// </summary>
        none = 1,
        /// <summary>
        /// The Report's content is history
        /// </summary>
        history = 2,
        /// <summary>
        /// The Report's content is events
        /// </summary>
        events = 4
    }
}
