/*
 * Hosts the DALI type-8 module manager control, showing a wait cursor while it loads and
 * optionally preselecting a module by id. On closing, it first releases the event handlers held by
 * the view model and by the control. It then sends a cancel for the DALI scan task through the
 * remote dispatcher client and finally clears the data context.
 */
using System.ComponentModel;

using DevExpress.Xpf.Core;

using FENTATIA.Remote.Tasks;
using FENTATIA.Remote.TcpClients;
using FENTATIA.UI.Controls.DaliModuleType8Manager;

namespace FENTATIA.UI.Windows.DaliModuleType8Manager
{
    public partial class DaliModuleType8ManagerWindow : DXWindow
    {
        #region Constructor
        public DaliModuleType8ManagerWindow()
        {
            // OverrideCursor applies to the whole application, so it is reset to null once the
            // control is built.
            System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
            this.InitializeComponent();
            this.DataContext = this.ucDaliModuleType8Manager.ViewModel;
            System.Windows.Input.Mouse.OverrideCursor = null;
        }

        public DaliModuleType8ManagerWindow(int currentSelectedModuleId)
        {
            System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
            this.InitializeComponent();
            this.DataContext = this.ucDaliModuleType8Manager.ViewModel;
            // The id is written to the same view model instance that was just made the window's
            // data context.
            this.ucDaliModuleType8Manager.ViewModel.SelectedModuleDaliType8 = currentSelectedModuleId;
            System.Windows.Input.Mouse.OverrideCursor = null;
        }
        #endregion Constructor

        #region Functions
        /// <summary>
        /// Clear Event Handle
        /// </summary>
        private void DXWindow_Closing(object sender, CancelEventArgs e)
        {
            this.ucDaliModuleType8Manager.ViewModel.ReleaseEventHandle();

            this.ucDaliModuleType8Manager.ReleaseEventHandle();

            // The cancel message is built from the DaliScan task type converted to its integer
            // value.
            var message = TaskMessageFactory.GetCancel((int)TaskType.DaliScan);

            DispatcherClientFactory.GetRemoteDispatcherClient().Send(message);

            this.DataContext = null;
        } 
        #endregion Functions
    }
}
