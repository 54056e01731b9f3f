/*
 * Code-behind for the SMS/mail function manager's WPF user control, with no logic beyond loading
 * its XAML through InitializeComponent.
 */
#region using

using System.Windows;
using System.Windows.Controls;
using DevExpress.Xpf.Grid;

#endregion

namespace FENTATIA.UI.FunctionManagers.FxSmsMail
{
    /// <summary>
    /// Interaction logic for SmsMailUc.xaml
    /// </summary>
    public partial class SmsMailUc : UserControl
    {
        public SmsMailUc()
        {
            InitializeComponent();
        }



    }
}
