/*
 * Splash window derived from the DevExpress SplashScreenWindow; it only loads its XAML layout.
 */
using DevExpress.Xpf.Core;

namespace FENTATIA.UI.MainView.SplashScreenCalmeto
{
    public partial class SplashScreenCalmeto : SplashScreenWindow
    {
        public SplashScreenCalmeto()
        {
            InitializeComponent();
        }
    }
}
