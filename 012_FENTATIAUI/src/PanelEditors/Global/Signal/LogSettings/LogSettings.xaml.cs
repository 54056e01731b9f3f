/*
 * WPF user control whose code-behind only builds its markup-defined layout.
 */
using System.Windows;
using System.Windows.Controls;

using DevExpress.Xpf.Editors.Flyout;

using Dispatcher;
using System.Windows.Threading;

namespace FENTATIA.UI.PanelEditors.Global.Signal.LogSettings
{
	public partial class LogSettingsUc : UserControl
	{
		public LogSettingsUc()
		{
			// Loads the paired XAML; without this call the control shows nothing.
			InitializeComponent();
		}
	}
}
