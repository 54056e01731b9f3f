/*
 * Code-behind for a WPF user control that opens and closes a filter flyout from a DevExpress bar
 * item click, anchoring it to the clicked link's control and giving its content the view model's
 * filter state.
 */
using System.Windows;
using System.Windows.Controls;
using DevExpress.Xpf.Bars;
using FENTATIA.UI.FunctionManagers.FxSmartCalendar.CalendarEditor.FlayoutFilter;

namespace FENTATIA.UI.FunctionManagers.FxSmartCalendar.CalendarEditor
{
    /// <summary>
    /// CalendarEditorUc.xaml 的互動邏輯
    /// </summary>
    public partial class CalendarEditorUc : UserControl
    {
        public CalendarEditorUc()
        {
            InitializeComponent();
        }

        CalendarEditorViewModel ViewModel =>
            this.DataContext as CalendarEditorViewModel;

        private void OnFilterClick(object sender, ItemClickEventArgs e)
        {
            FlyoutFilter.PlacementTarget = e.Link.LinkControl;
            ViewModel.FlayoutFilter.IsOpen = !ViewModel.FlayoutFilter.IsOpen;

            if (ViewModel.FlayoutFilter.IsOpen)
            {
                // The data context is set only when opening; closing leaves the previous one in
                // place.
                FfUc.DataContext = ViewModel.FlayoutFilter;
            }
        }
    }
}
