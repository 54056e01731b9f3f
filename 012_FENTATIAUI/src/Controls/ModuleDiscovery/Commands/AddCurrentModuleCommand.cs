/*
 * Adds one discovered row's module or submaster to the installation at the location selected in
 * the discovery view. The command is built per row with the shared discovery view model and that
 * row's view model. CanExecute allows it only when the view model is idle, a location is selected
 * and the row's part number fits that location. The constructor subscribes to the view model's
 * PropertyChanged, so changes to the working state or the selected location raise
 * CanExecuteChanged on the captured dispatcher. Execute acts only when the row's action is add.
 * After a successful insert it writes the new installation id back into the row, and into related
 * rows, and hides their add action.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Installation;
using FENTATIA.UI.Controls;
using FENTATIA.UI.Extensions;

using FENTATIA.Model.Utilities;
using IModule = FENTATIA.Model.Interfaces.IModule;
using FENTATIA.Model.Helpers.CarPark;
namespace FENTATIA.UI.Controls.ModuleDiscovery.Commands
{
    public class AddCurrentModuleCommand : ICommand
    {
        /// <summary>
        /// Shared discovery view model. It supplies the selected location, the working state and
        /// the full row list that Execute searches for children and for rows with the same Sin.
        /// </summary>
        private readonly UcModuleDiscoveryViewModel _moduleDiscoveryViewModel;
        /// <summary>
        /// The single row this command instance acts on.
        /// </summary>
        private readonly DiscoveredItemViewModel _discoveredItemViewModel;
        /// <summary>
        /// Dispatcher captured at construction. CanExecuteChanged is raised through it so WPF
        /// listeners get the notification on that dispatcher's thread.
        /// </summary>
        private readonly System.Windows.Threading.Dispatcher _dispatcher;

        /// <summary>
        /// Occurs when changes occur that affect whether the command should execute.
        /// </summary>
        public event EventHandler CanExecuteChanged;

        protected System.Windows.Threading.Dispatcher Dispatcher
        {
            get
            {
                return _dispatcher;
            }
        }

        /// <summary>
        /// Defines the method that determines whether the command can execute in its current state.
        /// </summary>
        /// <param name="parameter">Data used by the command.  If the command does not require data to be passed, this object can be set to null.</param>
        /// <returns>
        /// true if this command can be executed; otherwise, false.
        /// </returns>
        public bool CanExecute(object parameter)
        {
            if (_moduleDiscoveryViewModel == null)
            {
                return false;
            }

            // The part number is passed with dashes turned into underscores, so "AB-12" is checked
            // as "AB_12". All three conditions must hold.
            bool canExec = (_moduleDiscoveryViewModel.IsNotWorking && _moduleDiscoveryViewModel.CurrentSelectedLocation != null
                && CarParkLlpSetupHelper.GetInstance().IsCurrentModuleCompatibileWithSelectedLoc(_moduleDiscoveryViewModel.CurrentSelectedLocation, _discoveredItemViewModel.PartNumber.Replace("-", "_")));
            return canExec;
        }

        public AddCurrentModuleCommand(UcModuleDiscoveryViewModel moduleDiscoveryViewModel, DiscoveredItemViewModel discoveredItemViewModel)
        {
            // Application.Current can be null when no WPF application is running. In that case the
            // dispatcher of the constructing thread is used instead.
            _dispatcher = Application.Current != null ? Application.Current.Dispatcher : System.Windows.Threading.Dispatcher.CurrentDispatcher;
            _moduleDiscoveryViewModel = moduleDiscoveryViewModel;
            _discoveredItemViewModel = discoveredItemViewModel;

            // Re-queries CanExecute whenever the properties it depends on change.
            _moduleDiscoveryViewModel.PropertyChanged += _moduleDiscoveryViewModel_PropertyChanged;
        }

        /// <summary>
        /// When the running state of the task changes.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _moduleDiscoveryViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only the IsWorking and CurrentSelectedLocation notifications matter here. Names are
            // obtained through PropNameHelper rather than written as string literals.
            if (e.PropertyName.Equals(PropNameHelper.GetPropertyName(() => (this._moduleDiscoveryViewModel.IsWorking)))
                || e.PropertyName.Equals(PropNameHelper.GetPropertyName(() => (this._moduleDiscoveryViewModel.CurrentSelectedLocation))))
            {
                Dispatcher.InvokeIfRequired(() =>
                {
                    if (this.CanExecuteChanged != null)
                    {
                        this.CanExecuteChanged(this, new EventArgs());
                    }
                });
            }
        }

        /// <summary>
        /// Defines the method to be called when the command is invoked.
        /// </summary>
        /// <param name="parameter">Data used by the command.  If the command does not require data to be passed, this object can be set to null.</param>
        public void Execute(object parameter)
        {
            // Only RowActAdd does any work. The four listed actions, and any unlisted value, leave
            // the row unchanged.
            switch (_discoveredItemViewModel.ActionNumber)
            {
                case AvailableActionNumber.RowActChangeNetwork:
                case AvailableActionNumber.RowActLinkModule:
                case AvailableActionNumber.RowResetSinAddress:
                case AvailableActionNumber.RowReplaceModule:
                    break;
                case AvailableActionNumber.RowActAdd:
                    IModule tmpModuleInserted = null;
                    // An empty name is passed when the row has none. The name actually given by
                    // the installation comes back on the inserted module and is copied onto the
                    // row.
                    string customName = string.Empty;

                    if (!string.IsNullOrEmpty(_discoveredItemViewModel.Name))
                    {
                        customName = _discoveredItemViewModel.Name;
                    }

                    // A submaster is inserted from its SubMasterModel alone. A plain module also
                    // passes its parent's SubMasterModel.
                    if (_discoveredItemViewModel.IsSubmaster)
                    {
                        tmpModuleInserted = ModuleDiscoveryHelper.InsertSubmasterInInstallation(_discoveredItemViewModel.SubMasterModel, customName, _moduleDiscoveryViewModel.CurrentSelectedLocation);
                    }
                    else
                    {
                        tmpModuleInserted = ModuleDiscoveryHelper.InsertModuleInInstallation(_discoveredItemViewModel.ModuleModel, _discoveredItemViewModel.SubMasterModel, customName, _moduleDiscoveryViewModel.CurrentSelectedLocation);
                    }

                    // A null result leaves the row untouched, so its action stays RowActAdd and
                    // the Add button remains offered.
                    if (tmpModuleInserted != null)
                    {
                        _discoveredItemViewModel.Name = tmpModuleInserted.Name;
                        if (_discoveredItemViewModel.IsSubmaster)
                        {
                            if (_discoveredItemViewModel.SubMasterModel != null)
                            {
                                // Storing the new UId lets other code find the installed element;
                                // ShowReportCommand resolves the network only when this id is zero
                                // or more.
                                _discoveredItemViewModel.SubMasterModel.SubMasterId = tmpModuleInserted.UId;
                            }

                            // Child rows are those whose ParentRowId equals this row's RowId. Each
                            // gets the new submaster id and is matched again against the
                            // installation. ToList snapshots the query before any child is
                            // modified.
                            foreach (DiscoveredItemViewModel modChild in _moduleDiscoveryViewModel.DiscoveredItems.Where(t => t.ParentRowId.Equals(_discoveredItemViewModel.RowId)).ToList())
                            {
                                modChild.SubMasterModel.SubMasterId = tmpModuleInserted.UId;
                                _moduleDiscoveryViewModel.MatchInstallationModules(modChild);
                            }
                        }
                        else
                        {
                            if (_discoveredItemViewModel.ModuleModel != null)
                            {
                                _discoveredItemViewModel.ModuleModel.ModuleId = tmpModuleInserted.UId;
                            }
                        }

                        // In NewInstallation mode, every row sharing this module's Sin points to
                        // the same inserted module and is hidden. For example, two rows with Sin 5
                        // both get the new UId and neither offers Add again.
                        if (_moduleDiscoveryViewModel.DiscoveryMode == Model.Common.DiscoveryMode.NewInstallation && !_discoveredItemViewModel.IsSubmaster)
                        {
                            foreach (DiscoveredItemViewModel module in _moduleDiscoveryViewModel.DiscoveredItems.Where(p => p.Sin == _discoveredItemViewModel.Sin).ToList())
                            {
                                module.ModuleModel.ModuleId = tmpModuleInserted.UId;
                                module.ActionNumber = AvailableActionNumber.RowActNonVisible;
                            }
                        }
                        else
                        {
                            // In any other mode, or for a submaster, only this row is hidden.
                            _discoveredItemViewModel.ActionNumber = AvailableActionNumber.RowActNonVisible;
                        }
                    }
                    break;
            }
        }
    }
}
