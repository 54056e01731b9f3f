/*
 * Provides the main ribbon window. After building the UI at runtime, it makes closing this window
 * shut down the application. It also registers itself as the workspace dialog invoker and sets the
 * window view model. When the window closes, it offers to save unsaved work.
 */
using System.ComponentModel;
using System.Windows;

using DevExpress.Utils;
using DevExpress.Xpf.Ribbon;
using DevExpress.XtraEditors;

using FENTATIA.UI.Windows;
using FENTATIA.Model.WorkSpace.Dialog;

namespace FENTATIA.IDE
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : DXRibbonWindow, IDialogInvoker
    {
        public MainWindow()
        {
            WindowsFormsSettings.UseUIAutomation = DefaultBoolean.True;
            InitializeComponent();

            // In the designer it stops here, so no workspace or view model is touched.
            if (DesignerProperties.GetIsInDesignMode(new DependencyObject()))
                return;

            Application.Current.ShutdownMode = ShutdownMode.OnMainWindowClose;

            // WorkSpace.DialogHelper is static, so model code shows its dialogs through this
            // window.
            Model.WorkSpace.WorkSpace.DialogHelper = new DialogActivator() { DialogInvoker = this };

            // The window's bindings and the main view it holds read this view model.
            DataContext = new MainWindowViewModel();
        }

        private static Model.WorkSpace.WorkSpace WorkSpace
        {
            get { 
            return Model.WorkSpace.WorkSpace.Instance; }
        }

        /// <summary>
        /// If AskForSave returns null, closing is cancelled. True saves and then closes; false
        /// closes without saving.
        /// </summary>
        private void MainWindow_Closing(object sender, CancelEventArgs e)
        {
            if (WorkSpace.NeedToBeSaved() == true)
            {
                var res = WorkSpace.AskForSave();
                if (res == null)
                {
                    e.Cancel = true;
                    return;
                }

                if (res == true)
                    WorkSpace.Save();
            }
        }
    }
}
