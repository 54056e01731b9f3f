/*
 * Code-behind for the log monitor control; its constructor only loads the XAML-defined layout
 * through InitializeComponent.
 */
using System.Windows.Controls;
using DevExpress.Xpf.Core;

namespace FENTATIA.UI.MainView.LogMonitor
{
    /// <summary>
    /// Interaction logic for LogMonitorUc.xaml
    /// </summary>
    public partial class LogMonitorUc : UserControl
    {
        public LogMonitorUc()
        {
            InitializeComponent();
        }
    }
}
