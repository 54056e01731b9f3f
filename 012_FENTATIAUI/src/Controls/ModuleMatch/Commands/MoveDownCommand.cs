/*
 * Holds the enable-state logic for a command on car-park module rows: CanExecute allows it only
 * while the view model is idle and the selected row's part number is a car-park sensor or
 * indicator module.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using FENTATIA.Model.Extensions;

using FENTATIA.UI.Extensions;
namespace FENTATIA.UI.Controls.ModuleMatch.Commands
{
    public class MoveDownCommand : ICommand
    {
        private readonly UcModuleMatchViewModel _moduleMatchViewModel;
        private readonly System.Windows.Threading.Dispatcher _dispatcher;
        public event EventHandler CanExecuteChanged;

        protected System.Windows.Threading.Dispatcher Dispatcher { get { return _dispatcher; } }

        public MoveDownCommand(UcModuleMatchViewModel moduleMatchViewModel)
        {
            // Falls back to the current thread's dispatcher when no Application is running.
            _dispatcher = Application.Current != null ? Application.Current.Dispatcher : System.Windows.Threading.Dispatcher.CurrentDispatcher;
            _moduleMatchViewModel = moduleMatchViewModel;
            _moduleMatchViewModel.PropertyChanged += _moduleDiscoveryViewModel_PropertyChanged;
        }

        void _moduleDiscoveryViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Only IsWorking changes raise CanExecuteChanged here, so a new selection alone does
            // not make the UI re-query CanExecute.
            if (e.PropertyName.Equals("IsWorking"))
                Dispatcher.InvokeIfRequired(() => { if (CanExecuteChanged != null) CanExecuteChanged(this, new EventArgs()); }, DispatcherPriority.Normal);
        }

        public bool CanExecute(object parameter)
        {
            if (_moduleMatchViewModel == null)
                return false;

            // A selected row whose part number is neither a sensor nor an indicator module keeps
            // the command disabled, as does an empty selection.
            return _moduleMatchViewModel.IsNotWorking &&
                _moduleMatchViewModel.SelectedLocationsModulesItem != null &&
                (_moduleMatchViewModel.SelectedLocationsModulesItem.PartNumber.IsCarParkSensorModule() || _moduleMatchViewModel.SelectedLocationsModulesItem.PartNumber.IsCarParkIndicatorModule());
        }

        public void Execute(object parameter)
        {
           
        }
    }
}
