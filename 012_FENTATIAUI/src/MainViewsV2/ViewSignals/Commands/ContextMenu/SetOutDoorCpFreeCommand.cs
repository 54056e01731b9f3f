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
    /// Command to set the out door call point as free
    /// </summary>
    public class SetOutDoorCpFreeCommand : ICommand
    {
        /// <summary>
        /// Enabled only for a selected row whose detection type is OutDoor, with no task running
        /// and live data off.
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

            // Holds the row rule alone: only outdoor rows can have their call point set free.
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

        public SetOutDoorCpFreeCommand(UcSignalViewModel ucSignalViewModel)
        {
            // Falls back to the constructing thread's dispatcher when Application.Current is null.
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
            // Only selection and live-data changes re-query CanExecute.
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
        /// Method to set the out door call point as free
        /// </summary>
        /// <param name="parameter"></param>
        public void Execute(object parameter)
        {
            // The parameter is ignored; only the selected row is used. A missing element or panel
            // returns silently.
            if (_ucSignalViewModel.SelectedItem == null)
                return;

            var installation = Installation.GetInstance();
            var signal = installation[_ucSignalViewModel.SelectedItem.Id];
            if (signal == null)
                return;

            // The panel is looked up by the element's Number, not by the row id.
            var panel = installation.GetPanelByChildId(signal.Number);
            if (panel == null)
                return;

            // The state is stored on the panel's evacuation area, not on the signal. Every signal
            // under that panel therefore sees the same free state.
            panel.LocationProperties.EvacuationArea.CallPointState = FENTATIA.Model.Generic.LocationProperties.CallPointState.Free;
        }
        private Installation CurrInstallation => Installation.GetInstance();

        #endregion
    }
}
