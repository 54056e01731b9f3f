using System;
using System.Collections;
using System.Windows;
using System.Windows.Media.Animation;
using DevExpress.Xpf.Grid;


namespace FENTATIA.UI.MainViewsV2.ViewSignals
{
    /// <summary>
    /// Logique d'interaction pour UcSignal.xaml
    /// </summary>
    public partial class UcSignal
    {
    
        #region contructor
        /// <summary>
        /// Code-behind of the signal grid. The view model is the DataContext of GridSignalPanel.
        /// </summary>
        public UcSignal()
        {
            InitializeComponent();
		}

        /// <summary>
        /// Null until a UcSignalViewModel is set as that DataContext.
        /// </summary>
        public UcSignalViewModel ViewModel => GridSignalPanel.DataContext as UcSignalViewModel;
        #endregion

        #region events
        private void view_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
        }
        private void grid_CustomUnboundColumnData(object sender, GridColumnDataEventArgs e)
        {
        }
        
        private void gridCtrlSignal_CustomColumnGroup(object sender, CustomColumnSortEventArgs e)
        {
            // SMId values are grouped by their integer value, so 2 comes before 10 instead of the
            // text order "10", "2". Convert.ToInt32 treats null as 0 and throws on text that is
            // not a number. Setting Handled stops the grid's default comparison.
            if (e.Column.FieldName == "SMId")
            {
                //Convert the values to integers.
                var firstValue = Convert.ToInt32(e.Value1);
                var secondValue = Convert.ToInt32(e.Value2);
                //Compare the numbers.
                var res = Comparer.Default.Compare(firstValue, secondValue);
                //Invoke sort using the result value.
                e.Result = res;
                //Complete the comparison operation so that column's default sorting is not applied.
                e.Handled = true;
            }
        }

        private void GridControl_CustomColumnSort(object sender, CustomColumnSortEventArgs e)
        {
        }

        #endregion
    }
}
