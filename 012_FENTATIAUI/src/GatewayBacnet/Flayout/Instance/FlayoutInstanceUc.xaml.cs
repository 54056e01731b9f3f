/*
 * Code-behind for a WPF user control; its constructor only loads the XAML-defined layout through
 * InitializeComponent and adds no behaviour of its own.
 */
using System.Windows;
using System.Windows.Controls;
using DevExpress.Xpf.Core;
using System.Runtime.CompilerServices;
using DevExpress.Mvvm;
using FENTATIA.Localization;

namespace FENTATIA.UI.GatewayBacnet.Flayout.Instance
{
    /// <summary>
    /// Interaction logic for FlayoutInstanceUc.xaml
    /// </summary>
    public partial class FlayoutInstanceUc : UserControl
    {
        public FlayoutInstanceUc()
        {
            InitializeComponent();
        }
    }
}
