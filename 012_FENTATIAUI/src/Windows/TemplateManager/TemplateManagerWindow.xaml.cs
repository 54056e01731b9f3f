/*
 * Hosts the template manager control, binds to its view model and closes itself once that view
 * model reports IsDone, exposing the view model to callers.
 */
using System.Windows;
using System.Windows.Input;
using FENTATIA.UI.Controls.TemplateManager;
using DevExpress.Xpf.Core;

namespace FENTATIA.UI.Windows.TemplateManager
{
    /// <summary>
    /// Interaction logic for TemplateManagerWindow
    /// .xaml
    /// </summary>
    public partial class TemplateManagerWindow : DXWindow
    {
        public TemplateManagerWindow()
        {
            InitializeComponent();
            this.DataContext = this.ucTemplateManager.ViewModel;
            // The Close command ends with IsDone, which closes the window.
            this.ViewModel.PropertyChanged += (sender, e) => { if (e.PropertyName == nameof(ViewModel.IsDone) && ViewModel.IsDone) Close(); };

            // Clearing Mouse.OverrideCursor lets each element show its own cursor again, ending
            // any application-wide override that was set before the window was built.
            System.Windows.Input.Mouse.OverrideCursor = null;
        }

        private void DXWindow_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            
        }

        public UcTemplateManagerViewModel ViewModel
        {
            get
            {
                return this.ucTemplateManager.ViewModel;
            }
        }
    }
}
