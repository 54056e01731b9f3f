/*
 * Code-behind of the import log view that, on creation, filters the log grid to entries whose
 * TickForCurrentDate is at or after the moment the control was built.
 */
using System;
using System.Windows.Controls;
using DevExpress.Data.Filtering;
using FENTATIA.UI.Logs;
using NLog;

namespace FENTATIA.UI.Controls.Import.LoRa.LogControl
{
    public partial class UcImportModuleLoRaSignalLog : UserControl
    {
        public static long CurrentInitLongTimeString;

        public UcImportModuleLoRaSignalLog()
        {
            InitializeComponent();
            logView.FilterCriteria = CriteriaOperator.Parse("([TickForCurrentDate] >= ?)", DateTime.Now.Ticks);
           
        }
       
                
        public UcImportModuleLoRaSignalLogViewModel ViewModel => logView.DataContext as UcImportModuleLoRaSignalLogViewModel;       
    }
}
