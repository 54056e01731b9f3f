/*
 * Code-behind for a WPF user control that only loads its XAML layout.
 */
using System.Windows.Controls;

namespace FENTATIA.UI.PanelEditors.Link.Push
{
	public partial class PushUc : UserControl
	{
		public PushUc()
		{
			InitializeComponent();
		}
	}
}
