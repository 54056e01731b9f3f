/*
 * Captcha view whose ViewModel property is the DataContext as CaptchaVerificationViewModel, or
 * null otherwise.
 */
using System.Windows;
using System.Windows.Controls;

namespace FENTATIA.UI.Controls.CaptchaVerification {
    public partial class UcCaptchaVerification : UserControl {
        public CaptchaVerificationViewModel ViewModel => DataContext as CaptchaVerificationViewModel;

        public UcCaptchaVerification() {
            InitializeComponent();
        }
    }
}
