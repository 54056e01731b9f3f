/*
 * Drives the LoRa import panel. It loads a LoRa file on a background task and fills LoraItems with
 * each device row followed by that device's variable rows. It marks every device row with whether
 * its DevEUI is already in the module configuration. Panel buttons reach PanelCmdExecute through
 * PanelCommand to add all devices, add or update the selected device, toggle the search panel or
 * recheck. Progress and log events from the LoRa layer update the progress bar and the module
 * manager log, and the two subscriptions made in the constructor stay active until Close is
 * called.
 */
using DevExpress.Xpf.Grid;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using FENTATIA.Events;
using FENTATIA.Model.Lora;
using FENTATIA.Model.Lora.Events;
using FENTATIA.Model.Lora.LoRaObjects;
using FENTATIA.Model.WorkSpace;
using FENTATIA.UI.Common;
using FENTATIA.UI.Controls;
using FENTATIA.UI.ModuleManager.ProjectItems;
using LoraHelper = FENTATIA.UI.ModuleManager.ProjectItems.LoraHelper;

namespace FENTATIA.UI.ModuleManager.Lora
{
    public class LoraImportViewModel : BaseViewModel
    {
        #region private variables

        private string _fileName;
        private readonly ModuleManagerViewModel _mmvm;
        /// <summary>
        /// Subscription handles returned by the event service, kept so Close can unsubscribe them.
        /// </summary>
        private readonly int _evt1;
        private readonly int _evt2;
        private PanelCommand panelCmd;
        private bool addAllIsEnable;
        private AsyncObservableCollection<LoraImportRow> loraItems;
        private LoraImportRow _selectedItem;
        private int barTotal;
        private int barProgress;
        private string barString;
        private Visibility barVisibility;

        #endregion

        #region contructors and destructors

        public LoraImportViewModel(ModuleManagerViewModel mmvm)
        {
            _mmvm = mmvm;
            PanelCmd = new PanelCommand(this);
            LoraItems = new AsyncObservableCollection<LoraImportRow>();
            // Both handlers are subscribed with the UI-thread filter rule, so progress and log
            // updates are requested to run on the UI thread.
            _evt1 = EvtService.Subscribe(OnLoraEvent, LoraProgressEvent.Name, BaseEventFilter.FilterRules.UIThread);
            _evt2 = EvtService.Subscribe(OnLoraLogEvent, LoraLogEvent.Name, BaseEventFilter.FilterRules.UIThread);
        }

        private ShowSearchPanelMode searchPanelMode = ShowSearchPanelMode.Never;
        public ShowSearchPanelMode SearchPanelMode
        {
            get => searchPanelMode;
            set
            {
                if (searchPanelMode == value)
                {
                    return;
                }

                searchPanelMode = value;
                OnPropertyChanged("SearchPanelMode");
            }
        }


        /// <summary>
        /// Resets the list, the Add All flag and the progress bar on the calling thread, then runs
        /// the import on a separate task. Open therefore returns before any rows exist. Calling it
        /// again first clears the rows from the earlier import.
        /// </summary>
        public void Open(string fileName)
        {
            _fileName = fileName;
            AddAllIsEnable = false;
            LoraItems.Clear();
            BarTotal = 0;
            BarProgress = 0;
            BarString = string.Empty;
            BarVisibility = Visibility.Hidden;
            // Any exception inside the task is caught and its message is shown in an error dialog.
            // Rows already added stay in the list, and AddAllIsEnable keeps its earlier value.
            Task tsk = new Task(() =>
                {
                    try
                    {
                    // Refreshes the helper's DevEUI list from the project items before importing,
                    // so the configuration lookups below see the current modules.
                    LoraHelper.LoraUpdateDevIdList(_mmvm.ProjectItems);
                    LoraManager.FileImport(_fileName);
                    var devs = LoraManager.GetDevices();
                    foreach (var dev in devs)
                    {
                        var row = new LoraImportRow(dev, this);
                        // Only device rows go through UpdateCmd here, so variable rows keep their
                        // command hidden.
                        LoraImportRow.UpdateCmd(LoraHelper.GetLoraDevEuiIsInConfiguration(row.DevEUI), row, _mmvm);
                        LoraItems.Add(row);
                        foreach (var sig in dev.Variables)
                        {
                            LoraItems.Add(new LoraImportRow(sig, dev, this));
                        }
                    }

                    // Enabled as soon as any row was added. UpdateExist then repeats the list
                    // refresh and the configuration check for every device row.
                    AddAllIsEnable = LoraItems.Any();
                    UpdateExist();
                    }
                    catch (Exception ex)
                    {
                        WorkSpace.Dialog.ShowDialogError(ex.Message);
                    }
                }
            );
            tsk.Start();
        }

        /// <summary>
        /// Releases both event subscriptions; until this runs, the service keeps calling this view
        /// model's handlers.
        /// </summary>
        public void Close()
        {
            EvtService.UnSubscribe(_evt1);
            EvtService.UnSubscribe(_evt2);
        }

        #endregion

        #region Context and events methods

        /// <summary>
        /// Copies the reported maximum and position into the bar; with Max 10 and Actual 3, the
        /// text is "3/10". The bar, hidden by Open, becomes visible at the first progress event.
        /// </summary>
        private void OnLoraEvent(IEventArgs ea)
        {
            var ev = ea?.Event as LoraProgressEvent;
            if (ev == null) { return; }
            BarTotal = ev.Max;
            BarProgress = ev.Actual;
            BarString = $"{BarProgress}/{BarTotal}";
            BarVisibility = Visibility.Visible;
        }

        private void OnLoraLogEvent(IEventArgs ea)
        {
            var ev = ea?.Event as LoraLogEvent;
            if (ev == null) { return; }
            // Forwards each log entry to the module manager log under the source "Lora".
            _mmvm.AddToLog(ev.Level, ev.Log, "Lora");
        }

        /// <summary>
        /// Null or empty commands, and any command not listed below, are ignored.
        /// </summary>
        public void PanelCmdExecute(string cmd)
        {
            if (string.IsNullOrEmpty(cmd)) { return; }
            switch (cmd)
            {
                case "AddAll":
                    // Only device rows have Device set, so variable rows are left out. Every
                    // device is passed, including devices already in the configuration.
                    LoraHelper.AddNewModuleLora(LoraItems.Where(o => o.Device != null).Select(o => o.Device).ToList(), _mmvm.ProjectItems);
                    UpdateExist();
                    break;

                case "AddRow":
                    // Needs a device row to be selected; with a variable row or no row selected,
                    // nothing happens. Exist, set by the last UpdateCmd, decides between updating
                    // the configured module and adding a new one.
                    if (SelectedItem != null && SelectedItem.Device != null)
                    {
                        if (SelectedItem.Exist)
                        {
                            LoraHelper.UpdateModule(SelectedItem.Device, _mmvm.ProjectItems);
                        }
                        else
                        {
                            LoraHelper.AddNewModuleLora(new List<LoraDevice> { SelectedItem.Device }, _mmvm.ProjectItems);
                        }
                        UpdateExist();
                    }
                    break;

                case "ToggleSearchPanel":
                    // Switches between Always and Never; any other mode switches to Always.
                    SearchPanelMode = SearchPanelMode != ShowSearchPanelMode.Always ? ShowSearchPanelMode.Always : ShowSearchPanelMode.Never;
                    break;

                case "Check":
                    UpdateExist();
                    break;
            }
        }

        /// <summary>
        /// Refreshes the helper's DevEUI list first, then recomputes Exist and the command button
        /// of each device row, so a row just added or updated shows its new state.
        /// </summary>
        public void UpdateExist()
        {
            LoraHelper.LoraUpdateDevIdList(_mmvm.ProjectItems);
            foreach (var row in LoraItems.Where(o => o.Device != null))
            {
                LoraImportRow.UpdateCmd(LoraHelper.GetLoraDevEuiIsInConfiguration(row.DevEUI), row, _mmvm);
            }
        }

        /// <summary>
        /// Returns the selected row's DevEUI as a replacement for devEui only when devEui is
        /// non-empty, a row is selected, the two values differ and the selected row is not in the
        /// configuration. In every other case it returns an empty string.
        /// </summary>
        public string GetDevEuiForReplacement(string devEui)
        {
            string ret = string.Empty;
            if (string.IsNullOrEmpty(devEui)) { return ret; } // change devEui is empty
            if (SelectedItem == null) { return ret; } // is not selected sn import
            if (SelectedItem.DevEUI == devEui) { return ret; } // is same
            if (SelectedItem.Exist) { return ret; } // ya existe en la configuración de módulos
            return SelectedItem.DevEUI;
        }

        #endregion

        #region public properties

        public PanelCommand PanelCmd
        {
            get => panelCmd;
            set
            {
                if (Equals(panelCmd, value))
                {
                    return;
                }

                panelCmd = value;
                OnPropertyChanged(nameof(PanelCmd));
            }
        }

        public bool AddAllIsEnable
        {
            get => addAllIsEnable;
            set
            {
                if (addAllIsEnable == value)
                {
                    return;
                }

                addAllIsEnable = value;
                OnPropertyChanged(nameof(AddAllIsEnable));
            }
        }

        public AsyncObservableCollection<LoraImportRow> LoraItems
        {
            get => loraItems;
            set
            {
                if (Equals(loraItems, value))
                {
                    return;
                }

                loraItems = value;
                OnPropertyChanged(nameof(LoraItems));
            }
        }

        public LoraImportRow SelectedItem
        {
            get => _selectedItem;
            set
            {
                // Reference comparison, so selecting the same row object again raises nothing and
                // does not refocus.
                if (_selectedItem == value)
                {
                    return;
                }

                _selectedItem = value;
                OnPropertyChanged("SelectedItem");
                // Selecting a device row asks the helper to focus the matching DevEUI among the
                // project items; variable rows do not move the focus.
                if (SelectedItem != null && SelectedItem.Device != null)
                {
                    LoraHelper.LoraSetFocus(SelectedItem.DevEUI, _mmvm.ProjectItems);
                }
            }
        }

        public int BarTotal
        {
            get => barTotal;
            set
            {
                if (barTotal == value)
                {
                    return;
                }

                barTotal = value;
                OnPropertyChanged(nameof(BarTotal));
            }
        }

        public int BarProgress
        {
            get => barProgress;
            set
            {
                if (barProgress == value)
                {
                    return;
                }

                barProgress = value;
                OnPropertyChanged(nameof(BarProgress));
            }
        }

        public string BarString
        {
            get => barString;
            set
            {
                if (string.Equals(barString, value, System.StringComparison.Ordinal))
                {
                    return;
                }

                barString = value;
                OnPropertyChanged(nameof(BarString));
            }
        }

        public Visibility BarVisibility
        {
            get => barVisibility;
            set
            {
                if (barVisibility == value)
                {
                    return;
                }

                barVisibility = value;
                OnPropertyChanged(nameof(BarVisibility));
            }
        }

        #endregion

        #region protected and private properties

        /// <summary>
        /// These properties are expression-bodied, so each access reads the singleton or calls the
        /// factory again.
        /// </summary>
        private static LoraManager LoraManager => LoraManager.Instance;
        protected static WorkSpace WorkSpace => WorkSpace.Instance;
        private static IEventService EvtService => FactoryEventService.GetEventService();
        #endregion
    }

    /// <summary>
    /// Command bound to the panel buttons. It can always execute, never raises CanExecuteChanged,
    /// and passes its parameter on to PanelCmdExecute.
    /// </summary>
    public class PanelCommand : ICommand
    {
        private LoraImportViewModel _vm;

        public event EventHandler CanExecuteChanged;

        public PanelCommand(LoraImportViewModel vm)
        {
            _vm = vm;
        }
        public bool CanExecute(object parameter)
        {
            return true;
        }
        public void Execute(object parameter)
        {
            // The parameter must be a string or null. Any other type throws InvalidCastException,
            // and PanelCmdExecute ignores null.
            _vm.PanelCmdExecute((string)parameter);
        }
    }
}
