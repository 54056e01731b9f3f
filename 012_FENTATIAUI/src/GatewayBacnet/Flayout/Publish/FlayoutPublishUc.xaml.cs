/*
 * Code-behind for a WPF user control whose constructor only builds the XAML-defined layout through
 * InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;
using DevExpress.Xpf.Core;
using System.Runtime.CompilerServices;
using DevExpress.Mvvm;
using FENTATIA.Localization;

namespace FENTATIA.UI.GatewayBacnet.Flayout.Publish
{
    /// <summary>
    /// Interaction logic for FlayoutPublishUc.xaml
    /// </summary>
    public partial class FlayoutPublishUc : UserControl
    {
        public FlayoutPublishUc()
        {
            InitializeComponent();
        }
    }
}
