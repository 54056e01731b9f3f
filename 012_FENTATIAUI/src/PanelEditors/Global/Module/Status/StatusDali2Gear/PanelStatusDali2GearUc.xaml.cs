/*
 * Code-behind for a WPF user control; its constructor only loads the layout defined in the XAML by
 * calling InitializeComponent.
 */
namespace FENTATIA.UI.PanelEditors.Global.Module.Status.StatusDali2Gear
{
	#region using directives

	using System.Windows.Controls;

	#endregion using directives

	public partial class PanelStatusDali2GearUc : UserControl
	{
		#region construction

		public PanelStatusDali2GearUc()
		{
			InitializeComponent();
		}

		#endregion construction
	}
}
