/*
 * Code-behind for a WPF panel that takes its view model from grdMain's DataContext and passes its
 * item-selected and selection-changed events on to that view model.
 */
using System.Windows;
using System.Windows.Controls;

namespace FENTATIA.UI.Controls.ModbusDriverEditor.PanelGeneral
{
	/// <summary>
	/// Логика взаимодействия для UcPanelGeneral.xaml
	/// </summary>
	public partial class UcPanelGeneral : UserControl
	{
		public UcPanelGeneral()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Yields null when grdMain's DataContext is not a UcPanelGeneralViewModel.
		/// </summary>
		public UcPanelGeneralViewModel ViewModel => grdMain.DataContext as UcPanelGeneralViewModel;

        private void OnSelectedItem(object sender, RoutedEventArgs e)
        {
            ViewModel.OnSelectedItem();
        }

		private void OnSelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			ViewModel.OnSelectionChanged();
		}
  }
}
