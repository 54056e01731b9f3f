/*
 * Code-behind for a WPF user control; its constructor only builds the layout declared in the
 * matching XAML through InitializeComponent and adds nothing else.
 */
using System.Windows;
using System.Windows.Controls;
using DevExpress.Xpf.Core;
using System.Runtime.CompilerServices;
using DevExpress.Mvvm;
using FENTATIA.Localization;

namespace FENTATIA.UI.GatewayBacnet.Flayout.Priority
{
    /// <summary>
    /// Interaction logic for FlayoutPriorityUc.xaml
    /// </summary>
    public partial class FlayoutPriorityUc : UserControl
    {
        public FlayoutPriorityUc()
        {
            InitializeComponent();
        }
    }
}
