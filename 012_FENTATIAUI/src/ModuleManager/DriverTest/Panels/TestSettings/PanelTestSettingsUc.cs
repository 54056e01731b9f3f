/*
 * A WPF user control that loads its XAML content and exposes its DataContext as a typed view
 * model.
 */
using System.Windows.Controls;

namespace FENTATIA.UI.ModuleManager.DriverTest.Panels.TestSettings
{
	public partial class PanelTestSettingsUc : UserControl
    {
		public PanelTestSettingsUc()
		{
			InitializeComponent();
		}

        /// <summary>
        /// Yields null if DataContext is unset or holds any other type.
        /// </summary>
        public PanelTestSettingsViewModel? ViewModel => DataContext as PanelTestSettingsViewModel;
    }
}
