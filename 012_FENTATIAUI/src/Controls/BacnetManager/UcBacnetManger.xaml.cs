/*
 * Code-behind for the BACnet manager user control, plus a wait-indicator control whose look comes
 * from a style keyed by its own type.
 */
using System.Windows;
using System.Windows.Controls;

namespace FENTATIA.UI.Controls.BacnetManager
{
    /// <summary>
    /// Interaktionslogik für UcBacnetManager.xaml
    /// </summary>
    public partial class UcBacnetManager : UserControl
    {
        #region properties

        /// <summary>
        /// Null when the DataContext is not a BacnetManagerViewModel.
        /// </summary>
        public BacnetManagerViewModel ViewModel => DataContext as BacnetManagerViewModel;

        #endregion

        #region constructor

        public UcBacnetManager()
        {
            InitializeComponent();
        }

        #endregion
    }

    public class CustomWaitIndicatorUCBacnet : Control
    {
        public CustomWaitIndicatorUCBacnet()
        {
            // Makes theme lookup use this type as the default style key.
            DevExpress.Xpf.Core.DefaultStyleKeyHelper.SetDefaultStyleKey(this, typeof(CustomWaitIndicatorUCBacnet));
        }
    }
}
