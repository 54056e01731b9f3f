/*
 * Code-behind for a user control that only loads its XAML-defined layout.
 */
using System.Windows.Controls;

namespace FENTATIA.UI.ModuleManager.DaliT8.Components.DiagStatus;

public partial class DiagStatusUc : UserControl
{
	public DiagStatusUc()
	{
		InitializeComponent();
	}
}
