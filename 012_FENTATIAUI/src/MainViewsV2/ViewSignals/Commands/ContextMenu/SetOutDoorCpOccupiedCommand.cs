using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using FENTATIA.Model.Installation;
using FENTATIA.UI.Controls;
using FENTATIA.UI.Wizards;

namespace FENTATIA.UI.MainViewsV2.ViewSignals.Commands.ContextMenu
{
    /// <summary>
    /// Command to set the out door call point as occupied
    /// </summary>
    public class SetOutDoorCpOccupiedCommand : ICommand
    {
        /// <summary>
        /// Enabled only for a selected OutDoor row while no task runs and live data is off.
        /// </summary>
        public event EventHandler CanExecuteChanged;

        #region Variable

        /// <summary>
        /// The signal view model the command works on
        /// </summary>
        private readonly UcSignalViewModel _ucSignalViewModel;

        /// <summary>
        /// The Dispatcher to avoid cross thread exception call
        /// </summary>
        private readonly System.Windows.Threading.Dispatcher _dispatcher;

        /// <summary>
        /// The Dispatcher to avoid cross thread exception call
        /// </summary>
        protected System.Windows.Threading.Dispatcher Dispatcher => _dispatcher;

        #endregion

        #region Public methods

        /// <summary>
        /// Define if the action can be executed
        /// </summary>
        /// <returns></returns>
        public bool CanExecute()
        {
            if (_ucSignalViewModel == null)
                return false;

            // Only outdoor rows may mark their call point as occupied.
            return _ucSignalViewModel.SelectedItem != null && _ucSignalViewModel.SelectedItem.DetectionType == FENTATIA.Model.Generic.Zone.DetectionType.OutDoor;
        }

        /// <summary>
        /// Define if the action can be executed
        /// </summary>
        /// <param name="parameter"></param>
        /// <returns></returns>
        public bool CanExecute(object parameter)
        {
            if (_ucSignalViewModel == null)
                return false;

            return !CurrInstallation.IsTaskInProgress && !CurrInstallation.IsLiveDataEnabled && CanExecute();
        }

        #endregion

        #region Initialisation

        public SetOutDoorCpOccupiedCommand(UcSignalViewModel ucSignalViewModel)
        {
            // When no WPF Application exists, the dispatcher of the current thread is used.
            _dispatcher = Application.Current != null ? Application.Current.Dispatcher : Dispatcher.CurrentDispatcher;

            _ucSignalViewModel = ucSignalViewModel;
            _ucSignalViewModel.PropertyChanged += _ucModuleViewModel_PropertyChanged;
        }

        public void DeregisterEvents()
        {
            _ucSignalViewModel.PropertyChanged -= _ucModuleViewModel_PropertyChanged;
        }

        private void _ucModuleViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // CanExecute is refreshed for selection and live-data changes only.
            if (e.PropertyName.Equals("SelectedItem") || e.PropertyName.Equals("IsLiveDataEnabled"))
            {
                Dispatcher.InvokeIfRequired(() =>
                {
                    CanExecuteChanged?.Invoke(this, new EventArgs());
                }, DispatcherPriority.Normal);
            }
        }

        #endregion

        #region Notify implementation

        /// <summary>
        /// Method to set the out door call point as occupied
        /// </summary>
        /// <param name="parameter"></param>
        public void Execute(object parameter)
        {
            // Works from the selected row, not the parameter. Each lookup that finds nothing ends
            // the command without feedback.
            if (_ucSignalViewModel.SelectedItem == null)
                return;

            var installation = Installation.GetInstance();
            var signal = installation[_ucSignalViewModel.SelectedItem.Id];
            if (signal == null)
                return;

            // The owning panel is found through the element's Number, which is not the grid id.
            var panel = installation.GetPanelByChildId(signal.Number);
            if (panel == null)
                return;

            // The state is held per panel evacuation area, so this marks the call point occupied
            // for every signal sharing the panel.
            panel.LocationProperties.EvacuationArea.CallPointState =
                FENTATIA.Model.Generic.LocationProperties.CallPointState.Occupied;
        }
        private Installation CurrInstallation => Installation.GetInstance();

        #endregion
    }
}
