/*
 * Code-behind for a WPF user control that loads its XAML and exposes its DataContext as
 * UwpSignalGridMzcViewModel, or null for another type.
 */
using System.Windows.Controls;

namespace FENTATIA.UI.Controls.UwpSignalGridMzc
{
	/// <summary>
	/// Lógica interna para UcUwpSignalGridMzc.xaml
	/// </summary>
	public partial class UcUwpSignalGridMzc : UserControl
	{
		public UcUwpSignalGridMzc()
		{
			InitializeComponent();
		}

		public UwpSignalGridMzcViewModel ViewModel => DataContext as UwpSignalGridMzcViewModel;
	}
}
