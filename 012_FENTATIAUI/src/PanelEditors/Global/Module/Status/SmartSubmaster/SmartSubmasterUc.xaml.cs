/*
 * Code-behind for a WPF user control; its constructor only loads the layout defined in the XAML by
 * calling InitializeComponent.
 */
namespace FENTATIA.UI.PanelEditors.Global.Module.Status.SmartSubmaster
{
	#region using directives

	using System.Windows;
	using System.Windows.Controls;

	#endregion using directives

	public partial class SmartSubmasterUc : UserControl
	{
		#region construction

		public SmartSubmasterUc()
		{
			InitializeComponent();
		}

		#endregion construction
	}
}
