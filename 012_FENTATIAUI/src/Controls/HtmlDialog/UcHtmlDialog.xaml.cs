namespace FENTATIA.UI.Controls.HtmlDialog
{
    using System.Diagnostics;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Navigation;
    
    /// View layer of software update dialog
    public partial class UcHtmlDialog
    {
        /// <summary>
        /// Gets the vm.
        /// </summary>
        public UcHtmlDialogViewModel ViewModel => this.DataContext as UcHtmlDialogViewModel;

        /// <summary>
        /// Initializes a new instance of the <see cref="UcHtmlDialog"/> class.
        /// </summary>
        public UcHtmlDialog()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Hyperlink handler.
        /// </summary>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="e">The <see cref="RoutedEventArgs" /> instance containing the event data.</param>
        private void Hyperlink_RequestNavigate(object sender, RequestNavigateEventArgs e)
        {
            // On .NET Framework Process.Start goes through the shell, so the link opens in the
            // default handler. Outside a navigation host a Hyperlink does not navigate by itself.
            Process.Start(e.Uri.ToString());
        }
    }
}
