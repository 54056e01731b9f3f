/*
 * Code-behind for the import window's log grid. It filters the grid to entries whose
 * TickForCurrentDate is at or after the moment the control is constructed, so entries logged
 * before that stay hidden.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using DevExpress.Data.Filtering;
using DevExpress.Xpf.Grid;

namespace FENTATIA.UI.Controls.Import.Network.LogControl
{
    public partial class UcImportModuleSignalLog : UserControl
    {
        public UcImportModuleSignalLog()
        {
            InitializeComponent();
            logView.FilterCriteria = CriteriaOperator.Parse(@"([TickForCurrentDate] >= ?)", DateTime.Now.Ticks);
        }
        
        public UcImportModuleSignalLogViewModel ViewModel =>
            logView.DataContext as UcImportModuleSignalLogViewModel;
    }
}
