using System;

namespace FENTATIA.Model.Tasks.DatabaseUpload
{
    /// <summary>
    /// The days whose report the database upload asks the controller for; a new interval is the
    /// last day, up to today.
    /// </summary>
    public class ReportTimeInterval
    {
        public DateTime ReportFrom { get; set; } = DateTime.Today.AddDays(-1);

        public DateTime ReportTo { get; set; } = DateTime.Today;
    }
}
