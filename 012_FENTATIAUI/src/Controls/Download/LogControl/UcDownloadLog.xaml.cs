/*
 * Code-behind for the download log grid. A filter on TickForCurrentDate compares each entry with
 * the clock read once in the constructor, so only entries stamped at or after that moment are
 * shown.
 */
using System;
using System.Windows.Controls;
using DevExpress.Data.Filtering;
using FENTATIA.UI.Logs;

namespace FENTATIA.UI.Controls.Download.LogControl
{
    public partial class UcDownloadLog
    {
        public UcDownloadLog()
        {
            InitializeComponent();

            // do not load old logs

            logView.FilterCriteria = CriteriaOperator.Parse("([TickForCurrentDate] >= ?)", DateTime.Now.Ticks);
        }

        public UcDownloadLogViewModel ViewModel => DataContext as UcDownloadLogViewModel;
    }
}
