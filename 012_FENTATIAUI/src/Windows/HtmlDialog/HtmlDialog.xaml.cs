/*
 * Wraps the HTML dialog control in a window that implements IWindow. The constructor uses the
 * control's view model as the window's DataContext and gives that view model this window as
 * ParentWindow. SetDialogText passes the version string on to the view model.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using FENTATIA.Model.Interfaces;
using FENTATIA.ObjectModel.CommonReference;

namespace FENTATIA.UI.Windows.HtmlDialog
{
    [ExcludeFromCodeCoverage()]
    public partial class HtmlDialog : IWindow
    {
        /// <summary>
        /// Returns null when DataContext is not a UcHtmlDialogViewModel, so the constructor relies
        /// on DataContext having been set first.
        /// </summary>
        public FENTATIA.UI.Controls.HtmlDialog.UcHtmlDialogViewModel ViewModel => DataContext as FENTATIA.UI.Controls.HtmlDialog.UcHtmlDialogViewModel;

        public HtmlDialog()
        {
            InitializeComponent();
            DataContext = UcHtmlDialog.ViewModel;
            ViewModel.ParentWindow = this;
        }

        public void DoShowDialog()
        {
            ShowDialog();
        }

        public void DoHide()
        {
            Hide();
        }

        public void DoClose()
        {
            Close();
        }

        public void SetDialogText(UWP3Version mandatoryVersion)
        {
            // Only BaseVersionString is passed on, and the view model builds the dialog text from
            // it.
            UcHtmlDialog.ViewModel.UpdateDialogText(mandatoryVersion.BaseVersionString);
        }

        private void UcHtmlDialog_Loaded(object sender, RoutedEventArgs e)
        {
            
        }
    }
}
