/*
 * Decides whether the module-match view's multi-selection command is enabled: it is enabled
 * whenever at least one node is selected.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using FENTATIA.Events;

using FENTATIA.UI.Extensions;
namespace FENTATIA.UI.Controls.ModuleMatch.Commands
{
    public class MultiEditingCommand : ICommand
    {
        private readonly UcModuleMatchViewModel _moduleMatchViewModel;
        private readonly System.Windows.Threading.Dispatcher _dispatcher;
        public event EventHandler CanExecuteChanged;

        protected System.Windows.Threading.Dispatcher Dispatcher { get { return _dispatcher; } }

        public MultiEditingCommand(UcModuleMatchViewModel moduleMatchViewModel)
        {
            // Falls back to the current thread's dispatcher when no Application is running.
            _dispatcher = Application.Current != null ? Application.Current.Dispatcher : System.Windows.Threading.Dispatcher.CurrentDispatcher;
            _moduleMatchViewModel = moduleMatchViewModel;
            _moduleMatchViewModel.PropertyChanged += _moduleDiscoveryViewModel_PropertyChanged;
        }

        void _moduleDiscoveryViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // IsWorking changes also raise CanExecuteChanged, although CanExecute reads only the
            // selected-node count.
            if (e.PropertyName.Equals("IsWorking") || e.PropertyName.Equals("SelectedLocationsModulesItem"))
                Dispatcher.InvokeIfRequired(() => { if (CanExecuteChanged != null) CanExecuteChanged(this, new EventArgs()); }, DispatcherPriority.Normal);
        }

        public bool CanExecute(object parameter)
        {
            if (_moduleMatchViewModel == null)
                return false;

            // Busy state is not checked, so the command stays enabled during work as long as
            // SelectedNodes is not empty; an empty collection disables it.
            return _moduleMatchViewModel.SelectedNodes.Count > 0;
        }

        public void Execute(object parameter)
        {

        }
    }
}
