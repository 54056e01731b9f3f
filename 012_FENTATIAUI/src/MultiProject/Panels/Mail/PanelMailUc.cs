/*
 * Code-behind for the mail panel: a preview left-button press on the mail element flips
 * MailIsCollapsed on the PanelMailViewModel taken from DataContext.
 */
using System.Windows.Input;
namespace FENTATIA.UI.MultiProject.Panels.Mail
{
    /// <summary>
    /// PanelMailUc.xaml
    /// </summary>
    public partial class PanelMailUc
    {
        public PanelMailViewModel ViewModel => DataContext as PanelMailViewModel;
        public PanelMailUc()
        {
            InitializeComponent();
        }
        private void Mail_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            ViewModel.MailIsCollapsed = !ViewModel.MailIsCollapsed;
        }
    }
}
