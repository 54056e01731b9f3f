/*
 * Code-behind for the log settings fly-out user control; its constructor only loads the layout
 * defined in the matching XAML.
 */
using System.Windows;
using System.Windows.Controls;

namespace FENTATIA.UI.ModuleManager.ProjectItems.FlyOut.LogSettings
{
    /// <summary>
    /// Interaction logic for FlyOutLogSettingsUc.xaml
    /// </summary>
    public partial class FlyOutLogSettingsUc
    {
        public FlyOutLogSettingsUc()
        {
            this.InitializeComponent();
        }
    }
}
