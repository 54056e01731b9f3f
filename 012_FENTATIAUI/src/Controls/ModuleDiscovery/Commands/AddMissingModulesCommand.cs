/*
 * Adds every discovered row still marked for adding, on a separate thread, so the UI stays free
 * while many inserts run. Execute starts at most one run at a time, using an interlocked flag.
 * InsertModuleThread first inserts all submasters, giving their child rows the new submaster id.
 * It then inserts the remaining modules, writing progress text into Loading. LLP modules are
 * handled differently when the selected location is not a line: the user is asked once per run,
 * and on OK a new lane and line are created to hold them. The answer and the new line are kept in
 * fields for the rest of the run. At the end the start event is mirrored with a finished event and
 * all run state is cleared.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using FENTATIA.Events;
using FENTATIA.Model.Common;
using FENTATIA.Model.Configurations;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Installation;
using ILocation = FENTATIA.Model.Interfaces.ILocation;
using FENTATIA.UI.Common;
using FENTATIA.UI.Controls;
using FENTATIA.UI.Controls.ModuleDiscovery.Events;
using FENTATIA.UI.Extensions;
using FENTATIA.Localization;

using FENTATIA.Model.Utilities;
using IModule = FENTATIA.Model.Interfaces.IModule;
using Keys = FENTATIA.Localization.Keys;
using FactoryModule = FENTATIA.Model.Core.Modules.FactoryModule;
namespace FENTATIA.UI.Controls.ModuleDiscovery.Commands
{
    public class AddMissingModulesCommand : ICommand
    {

        /// <summary>
        /// Shared discovery view model. It holds the row list, the selected location, and the
        /// working and progress properties updated during a run.
        /// </summary>
        private readonly UcModuleDiscoveryViewModel _moduleDiscoveryViewModel;
        private readonly System.Windows.Threading.Dispatcher _dispatcher;

        /// <summary>
        /// Null means the user has not been asked yet in this run. True or false records the dialog
        /// answer for all later LLP modules.
        /// </summary>
        private bool? _insertCpModuleInNewLocation;
        /// <summary>
        /// Line location created after the user chose OK. It receives every LLP module for the rest
        /// of the run.
        /// </summary>
        private ILocation _locationLineToAddCpModule;
        /// <summary>
        /// 1 while a run is in progress, 0 otherwise.
        /// </summary>
        private int _running;

        /// <summary>
        /// Occurs when changes occur that affect whether the command should execute.
        /// </summary>
        public event EventHandler CanExecuteChanged;

        /// <summary>
        /// Each access fetches the installation singleton.
        /// </summary>
        private static Installation CurrInstallation
        {
            get
            {
                return Installation.GetInstance();
            }
        }

        private static ConfigurationModel ConfigurationModel
        {
            get
            {
                return ConfigurationModel.Instance;
            }
        }

        /// <summary>
        /// Each access fetches the event service from its factory.
        /// </summary>
        private IEventService EventSrv
        {
            get
            {
                return FactoryEventService.GetEventService();
            }
        }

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

            // Disabled while the selected location is itself a line location.
            bool canExec = (_moduleDiscoveryViewModel.IsNotWorking
                && _moduleDiscoveryViewModel.CurrentSelectedLocation != null
                && _moduleDiscoveryViewModel.CurrentSelectedLocation.Family != ElementFamilies.Location__Line);
            return canExec;
        }

        public AddMissingModulesCommand(UcModuleDiscoveryViewModel moduleDiscoveryViewModel)
        {
            _dispatcher = Application.Current != null ? Application.Current.Dispatcher : System.Windows.Threading.Dispatcher.CurrentDispatcher;
            _moduleDiscoveryViewModel = moduleDiscoveryViewModel;

            _moduleDiscoveryViewModel.PropertyChanged += _moduleDiscoveryViewModel_PropertyChanged;
        }

        /// <summary>
        /// When the running state of the task changes.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _moduleDiscoveryViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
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
            // Sets the flag to 1 only if it was 0. A second invocation while a run is active
            // returns without starting another thread.
            if (Interlocked.CompareExchange(ref _running, 1, 0) != 0)
            {
                return;
            }
            // Execute returns right away; all the work happens in InsertModuleThread on this new
            // thread.
            Thread thrInsertModule = new Thread(new ThreadStart(InsertModuleThread));
            thrInsertModule.Start();
        }

        private void InsertModuleThread()
        {
            // Listeners learn that a run has started. The matching false event is published when
            // the run ends.
            EventSrv.Publish(new AddMissingModulesEventModel(true));

            _moduleDiscoveryViewModel.IsWorking = true;
            _moduleDiscoveryViewModel.IsAddMissingModule = true;
            // create progress bar, e.g. 1 / 260
            string updating = UILabels.Updating.Localize();
            // Counts rows processed across both passes. The total shown is every discovered row,
            // not only those to add. For example, after three inserts among 260 rows the text
            // reads the localized label followed by ": 3 / 260".
            int numberMissingModules = 0;

            // submasters
            foreach (var modSm in _moduleDiscoveryViewModel.DiscoveredItems)
            {
                // Submasters go first, so child rows already carry their submaster id when the
                // module pass passes their SubMasterModel to the insert.
                if (modSm.ActionNumber == AvailableActionNumber.RowActAdd && modSm.IsSubmaster)
                {
                    _moduleDiscoveryViewModel.Loading = updating + ": " + numberMissingModules.ToString() + " / " + _moduleDiscoveryViewModel.DiscoveredItems.Count.ToString();

                    string customName = string.Empty;
                    if (!string.IsNullOrEmpty(modSm.Name))
                    {
                        customName = modSm.Name;
                    }
                    IModule submasterInstallation = ModuleDiscoveryHelper.InsertSubmasterInInstallation(modSm.SubMasterModel, customName, _moduleDiscoveryViewModel.CurrentSelectedLocation);
                    if (submasterInstallation != null)
                    {
                        modSm.Name = submasterInstallation.Name;

                        // Child rows whose part number is the literal "NONE" are not given the new
                        // submaster id.
                        foreach (DiscoveredItemViewModel module in _moduleDiscoveryViewModel.DiscoveredItems.Where(t => t.ParentRowId.Equals(modSm.RowId) && !t.PartNumber.Equals("NONE")).ToList())
                        {
                            module.SubMasterModel.SubMasterId = submasterInstallation.UId;
                            _moduleDiscoveryViewModel.MatchInstallationModules(module);
                        }
                    }

                    // The submaster row is hidden and counted whether or not the insert returned a
                    // module.
                    modSm.ActionNumber = AvailableActionNumber.RowActNonVisible;
                    numberMissingModules++;
                }
            }

            // modules (no submasters)
            foreach (var module in _moduleDiscoveryViewModel.DiscoveredItems)
            {
                // Second pass: every remaining non-submaster row still marked for adding.
                if (module.ActionNumber == AvailableActionNumber.RowActAdd && !(module.IsSubmaster))
                {
                    _moduleDiscoveryViewModel.Loading = updating + ": " + numberMissingModules.ToString() + " / " + _moduleDiscoveryViewModel.DiscoveredItems.Count.ToString();

                    string customName = string.Empty;
                    if (!string.IsNullOrEmpty(module.Name))
                    {
                        customName = module.Name;
                    }
                    // The part number is derived from the module's family, subfamily and firmware
                    // revision. LLP modules are redirected only when a location is selected and
                    // that location is not a line.
                    if (FactoryModule.GetModulePartNumber(module.ModuleModel.Family, module.ModuleModel.SubFamily, module.ModuleModel.FwRevision).IsLlpModule()
                        && _moduleDiscoveryViewModel.CurrentSelectedLocation != null
                        && _moduleDiscoveryViewModel.CurrentSelectedLocation.Family != ElementFamilies.Location__Line)
                    {
                        // Only the first LLP module of a run shows the dialog; later ones reuse
                        // the stored answer.
                        if (! _insertCpModuleInNewLocation.HasValue) {

                            bool? tmpValue = ConfigurationModel.Dialog.ShowDialogInfo(Keys.Carpark.UserMessages.Warnings.ModulesNotCompatibleWithSelectedLocation, Model.Interfaces.DialogChoices.OkCancel);
                            // A dialog closed without a choice (null) counts the same as Cancel.
                            _insertCpModuleInNewLocation = tmpValue.HasValue && tmpValue.Value ? true : false;
                            if (tmpValue == true)
                            {
                                // The selected location is looked up again in the installation by
                                // its UId. It is used only if that lookup yields an ILocation.
                                ILocation locationToInsert = Installation.GetInstance()[_moduleDiscoveryViewModel.CurrentSelectedLocation.UId] as ILocation;

                                if (locationToInsert != null)
                                {
                                    // For a location that is not a lane, a lane is made under it,
                                    // then a line under that lane. Each new location is attached
                                    // to its parent as a leaf and then inserted into the
                                    // installation.
                                    if (locationToInsert.Family != ElementFamilies.Location__Lane)
                                    {
                                        ILocation locationLane = CurrInstallation.InsertLocationLane(locationToInsert);
                                        locationToInsert.AddLeafLocation(locationLane);
                                        CurrInstallation.Insert(locationLane);

                                        ILocation locationLine = CurrInstallation.InsertLocationLine(locationLane);
                                        locationLane.AddLeafLocation(locationLine);
                                        CurrInstallation.Insert(locationLine);
                                        _locationLineToAddCpModule = locationLine;
                                    }
                                    else if (locationToInsert.Family == ElementFamilies.Location__Lane)
                                    {
                                        // For a lane, only the line is added under it, and the
                                        // row's LocationName is set to the new line's name.
                                        ILocation locationLine = CurrInstallation.InsertLocationLine(locationToInsert);
                                        locationToInsert.AddLeafLocation(locationLine);
                                        CurrInstallation.Insert(locationLine);
                                        _locationLineToAddCpModule = locationLine;
                                        module.LocationName = locationLine.Name;
                                    }
                                    InsertModuleInInstallation(module, customName, _locationLineToAddCpModule);
                                }
                            }
                        }
                        else if (_insertCpModuleInNewLocation.Value)
                         {
                            InsertModuleInInstallation(module, customName, _locationLineToAddCpModule);
                        }
                    }
                    else {
                        // Non-LLP modules, or any module when the location check above fails, go
                        // into the selected location.
                        InsertModuleInInstallation(module, customName, _moduleDiscoveryViewModel.CurrentSelectedLocation);
                    }

                    numberMissingModules++;
                }
            }

            // Clearing the answer and the new line makes the next run ask again and not reuse this
            // run's line.
            _locationLineToAddCpModule = null;
            _insertCpModuleInNewLocation = null;
            _moduleDiscoveryViewModel.IsWorking = false;
            _moduleDiscoveryViewModel.IsAddMissingModule = false;
            EventSrv.Publish(new AddMissingModulesEventModel(false));
            _moduleDiscoveryViewModel.Loading = UILabels.Updating.Localize();
            // The guard is released last, so a new run cannot start until all of this run's state
            // has been reset.
            Interlocked.Exchange(ref _running, 0);
        }

        /// <summary>
        /// Inserts one module row into the given location. If the insert returns null, the method
        /// returns and the row keeps its add action.
        /// </summary>
        private void InsertModuleInInstallation(DiscoveredItemViewModel module, string customName, ILocation locationToAdd)
        {
            IModule moduleInstallation = ModuleDiscoveryHelper.InsertModuleInInstallation(module.ModuleModel, module.SubMasterModel, customName, locationToAdd);
            if (moduleInstallation == null)
                return;
            module.Name = moduleInstallation.Name;

            // Stores the new UId on the row, so the installed module can be found again later.
            if (module.ModuleModel != null)
            {
                module.ModuleModel.ModuleId = moduleInstallation.UId;
            }

            // Same rule as for a single add: in NewInstallation mode all non-submaster rows with
            // this Sin share the new UId and are hidden; otherwise only this row is hidden.
            if (_moduleDiscoveryViewModel.DiscoveryMode == Model.Common.DiscoveryMode.NewInstallation && !module.IsSubmaster)
            {
                foreach (DiscoveredItemViewModel auxModule in _moduleDiscoveryViewModel.DiscoveredItems.Where(p => p.Sin == module.Sin).ToList())
                {
                    auxModule.ModuleModel.ModuleId = moduleInstallation.UId;
                    auxModule.ActionNumber = AvailableActionNumber.RowActNonVisible;
                }
            }
            else
            {
                module.ActionNumber = AvailableActionNumber.RowActNonVisible;
            }
        }
    }
}
