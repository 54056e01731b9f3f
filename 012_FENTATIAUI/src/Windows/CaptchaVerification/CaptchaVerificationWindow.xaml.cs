/*
 * Hosts the captcha verification control in a DevExpress window and uses that control's view model
 * as the window's data context. It also hands the view model a delegate to the window's Close, so
 * the control can shut its host.
 */
using System.Windows;
using System.Windows.Controls;

using DevExpress.Xpf.Core;

using FENTATIA.UI.Controls.CaptchaVerification;

namespace FENTATIA.UI.Windows.CaptchaVerification
{
    #region Constructor
    /// <summary>
    /// Interaction logic for CaptchaVerificationWindow.xaml
    /// </summary>
    public partial class CaptchaVerificationWindow : DXWindow
    {
        public CaptchaVerificationViewModel ViewModel
        {
            get { return this.DataContext as CaptchaVerificationViewModel; }
        }

        public CaptchaVerificationWindow()
        {
            this.InitializeComponent();
            this.DataContext = this.UcCaptchaVerification.ViewModel;
            // This must follow the DataContext assignment, because ViewModel casts DataContext and
            // is null before it is set.
            this.ViewModel.OnDelegateCloseParentWindow = new DelegateCloseParentWindow(this.Close);
        }
    }
    #endregion Constructor
}
