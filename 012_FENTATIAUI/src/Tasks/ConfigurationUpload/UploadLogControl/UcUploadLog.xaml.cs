/*
 * The log grid's filter is fixed at construction and shows only entries whose TickForCurrentDate
 * is at or after the moment this control was created.
 */
namespace FENTATIA.UI.Tasks.ConfigurationUpload.UploadLogControl
{
    using System.Windows;
    using System.Windows.Controls;
    using DevExpress.Data.Filtering;

    public partial class UcUploadLog : UserControl
    {
        public static long CurrentInitLongTimeString = 0;

        public UcUploadLog()
        {
            this.InitializeComponent();
            this.logView.FilterCriteria = CriteriaOperator.Parse("([TickForCurrentDate] >= ?)", System.DateTime.Now.Ticks);
        }
    }
}
