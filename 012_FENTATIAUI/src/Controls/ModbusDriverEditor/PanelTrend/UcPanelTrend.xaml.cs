/*
 * Builds the trend panel control and exposes the view model held as grdMain's DataContext.
 */
using System.Windows.Controls;
using DevExpress.Data;
using DevExpress.Xpf.Bars;
using DevExpress.Xpf.Grid;

namespace FENTATIA.UI.Controls.ModbusDriverEditor.PanelTrend
{
    using System.Windows;

    /// <summary>
    /// Logica di interazione per UcPanelTrend.xaml
    /// </summary>
    public partial class UcPanelTrend : UserControl
    {
        public UcPanelTrend()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Re-reads DataContext on each access; null when it isn't a UcPanelTrendViewModel.
        /// </summary>
        public UcPanelTrendViewModel ViewModel => grdMain.DataContext as UcPanelTrendViewModel;
    }
}
