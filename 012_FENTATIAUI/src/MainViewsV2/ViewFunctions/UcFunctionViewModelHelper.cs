/*
 * Keeps the function list's row cache in step with the installation and with events from other
 * views, and fills the list of function part numbers offered for selection. Loading and insertion
 * follow one pattern: resolve the installation function, get a row view model from the cache, Init
 * it with the view model, add it as a function row, then index under the function id each of its
 * sub rows whose key doesn't start with "Grp-". Batched row changes sit between
 * DisableNotifications and EnableNotifications on the cache, and several row updates are sent
 * through the WPF dispatcher when the caller is on another thread. Location visibility is kept as
 * DevExpress filter operators stored per location id. After loads, insertions and removals, a
 * cache left with a single row gets that row selected.
 */
using System;
using Application = System.Windows.Application;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Threading;
using FENTATIA.Helpers;
using FENTATIA.Model.Installation.Events;
using FENTATIA.Model.Parameters.v2.Events;
using FENTATIA.Model.Reactive;
using FENTATIA.Localization.Keys;
using FENTATIA.Model.Common;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Parameters.v2;
using FENTATIA.UI.Controls;
using FENTATIA.UI.Helpers;
using FENTATIA.UI.Extensions;
using DevExpress.Data.Filtering;
using FENTATIA.Model.Events;
using FENTATIA.ObjectModel.CommonReference;
using FENTATIA.Model.Extensions;
using FENTATIA.UI.MainViewsV2;
using FENTATIA.UI.MainViewsV2.ReactiveEvents;

namespace FENTATIA.UI.MainViewsV2.ViewFunctions
{
    /// <summary>
    /// Extension methods on UcFunctionViewModel; every piece of state they use lives on the view
    /// model, its RowCache or the Installation instance.
    /// </summary>
    internal static class UcFunctionViewModelHelper
    {
        /// <summary>
        /// Evaluated on each access, so each method sees whatever Installation.GetInstance()
        /// returns at that moment.
        /// </summary>
        private static Installation CurrInstallation => Installation.GetInstance();
        /// <summary>
        /// Applies one InstallationChanged notification. Download and Insert build new rows.
        /// ChangeWaitElement and Update rebuild existing function rows and refresh the SIN text of
        /// consumed-signal rows. Delete and Remove drop rows. Any other action is ignored.
        /// </summary>
        internal static void ManageInstallationChanged(this UcFunctionViewModel vm, InstallationChanged installationChanged)
        {
            switch (installationChanged.NotifiedAction)
            {
                case Installation.Actions.Download:
                case Installation.Actions.Insert:
                    // Notifications stay off while several rows are added, and come back on only
                    // after the selection has been adjusted.
                    vm.RowCache.DisableNotifications();
                    // Distinct means an id sent twice builds its row once: ids [5, 5, 7] produce
                    // rows for 5 and 7 only. ToList takes a snapshot of the ids first.
                    foreach (var id in installationChanged.FunctionsId.Distinct().ToList())
                    {
                        var newRow = GetRowByFunctionId(vm.RowCache, id);
                        // Ids that don't resolve to a function with a predefined form give null
                        // and are skipped.
                        if (newRow == null) continue;
                        newRow.Init(vm);
                        vm.RowCache.AddRowFunction(newRow);
                        // Sub rows with a "Grp-" key prefix aren't indexed under the function id.
                        // The sub rows are copied with ToList before the cache is changed.
                        foreach (var newSubRow in newRow.GetAllRows().ToList())
                            if (!newSubRow.DictionaryKey.StartsWith("Grp-"))
                                vm.RowCache.AddRowGrpFunction(newSubRow, id);
                    }

                    // Only a cache holding exactly one row after the insert changes the selection:
                    // that row becomes SelectedItem and the multi-selection is cleared. With two
                    // or more rows the current selection is kept.
                    if (vm.RowCache.RowsCount == 1)
                    {
                        vm.SelectedItem = vm.RowCache.GetFirstRow();
                        vm.SelectedItems.Clear();
                    }
                    vm.RowCache.EnableNotifications();
                    break;
                case Installation.Actions.ChangeWaitElement:
                case Installation.Actions.Update:
                    vm.RowCache.DisableNotifications();

                    foreach (var fxId in installationChanged.FunctionsId)
                    {
                        // Function rows are stored under a key built from the function id. When no
                        // row exists yet for that id, GetRowByKey gives null and nothing is
                        // rebuilt for it.
                        var rowKey = DictionaryKeyBuilder.GetKeyFxPrefix(fxId);
                        var rowVm = vm.RowCache.GetRowByKey(rowKey);

                        if (rowVm != null)
                        {
                            // The order matters: every old sub row key is removed first, then the
                            // row builder cached for this function refreshes the row in place,
                            // then the new sub rows are indexed again. This way, sub rows that
                            // disappeared in the update don't stay in the cache. If no builder is
                            // cached for fxId, the refresh step is skipped.
                            Application.Current?.InvokeIfNotNullAndRequired(() =>
                            {
                                var rowFxVm = rowVm as RowFunctionViewModel;
                                foreach (var sRow in rowFxVm.GetAllRows()) vm.RowCache.RemoveByKey(sRow.DictionaryKey);

                                vm.RowCache.GetRowBuilderByFxId(fxId)?.UpdateRowFunctionViewModel(rowFxVm, vm);

                                foreach (var subRow in rowFxVm.GetAllRows())
                                    if (!subRow.DictionaryKey.StartsWith("Grp-"))
                                        vm.RowCache.AddRowGrpFunction(subRow, fxId);
                            }, DispatcherPriority.Normal);
                        }
                    }

                    // For each changed module, every row that consumes a signal provided by that
                    // module gets a new SinAddress. Ids that don't resolve to an IModule are
                    // skipped.
                    foreach (var modId in installationChanged.ModulesId)
                    {
                        if (!(CurrInstallation[modId] is IModule module)) continue;
                        foreach (var row in vm.RowCache.GetConsumedSignalRowByProviderId(modId))
                        {
                            // On DuplineFastIO, a provider with a SIN shows its formatted SIN.
                            // Otherwise the text is the module address, then " : ", then the
                            // consumed signal's Dupline channel text. For example, address text
                            // "A" and channel text "B" give "A : B".
                            if (module.NetFamily == NetworkFamilies.DuplineFastIO)
                            {
                                if (row.ConsumedSignalProviderHasSin) row.SinAddress = module.FormattedSin;
                                else
                                    //L'emetteur de la Localbus est un esclave; il sert uniquement a emettre un localisation
                                    row.SinAddress = $"{module.AddressAsLocalizedText()} : {((ISignal)CurrInstallation[row.ConsumedSignalUid]).GetSimpleDuplineChAsText()}";
                            }
                            else
                            {
                                // Every other network family uses the module's formatted SIN,
                                // whether or not the row's provider has one.
                                row.SinAddress = module.FormattedSin;
                            }
                        }
                    }

                    vm.RowCache.EnableNotifications();
                    break;
                // Removal runs on the calling thread and leaves notifications enabled.
                case Installation.Actions.Delete:
                case Installation.Actions.Remove:
                    // Function rows go first, by function id. Then, for each removed module, every
                    // consumed-signal row tied to it is removed from the function row that owns
                    // it.
                    foreach (var fxId in installationChanged.FunctionsId) vm.RowCache.RemoveByFxId(fxId);
                    foreach (var moduleId in installationChanged.ModulesId)
                        foreach (var rowWithRemovedProvider in vm.RowCache.GetConsumedSignalRowByProviderId(moduleId))
                            rowWithRemovedProvider.OwnerFunctionRowViewModel.RemoveConsumedSignalByKey(rowWithRemovedProvider.DictionaryKey);

                    // An empty cache clears both SelectedItem and SelectedItems. A single
                    // remaining row becomes the selection. With two or more rows the selection is
                    // left as it is.
                    switch (vm.RowCache.RowsCount)
                    {
                        case 0:
                            vm.SelectedItem = null;
                            vm.SelectedItems.Clear();
                            break;
                        case 1:
                            vm.SelectedItem = vm.RowCache.GetFirstRow();
                            vm.SelectedItems.Clear();
                            break;
                    }
                    break;
            }
        }

        /// <summary>
        /// Rebuilds the cache from every function in the installation. A null view model is a
        /// no-op, and Clear runs before notifications are disabled. Functions without a predefined
        /// form are skipped. Once notifications are back on, a single resulting row is selected;
        /// unlike the insert path, SelectedItems isn't cleared here.
        /// </summary>
        public static void LoadAllFunctions(this UcFunctionViewModel vm)
        {
            if (vm == null) return;
            vm.RowCache.Clear();
            vm.RowCache.DisableNotifications();

            foreach (var installationFunction in Installation.GetInstance().AllFunctions)
            {
                var rowFunction = GetRowByFunctionId(vm.RowCache, installationFunction.UId);
                if (rowFunction == null) continue;
                rowFunction.Init(vm);
                vm.RowCache.AddRowFunction(rowFunction);
                foreach (var rowSub in rowFunction.GetAllRows())
                    if (!rowSub.DictionaryKey.StartsWith("Grp-"))
                        vm.RowCache.AddRowGrpFunction(rowSub, installationFunction.UId);
            }

            vm.RowCache.EnableNotifications();

            if (vm.RowCache.RowsCount == 1)
                vm.SelectedItem = vm.RowCache.GetFirstRow();
        }

        /// <summary>
        /// Builds the cache the same way as LoadAllFunctions, but only for the first function whose
        /// Family is Function__Sms. The loop ends after that function whether or not it produced a
        /// row, so the cache holds at most one function row.
        /// </summary>
        public static void LoadOnlySystemFunction(this UcFunctionViewModel vm)
        {
            if (vm == null) return;
            vm.RowCache.Clear();
            vm.RowCache.DisableNotifications();

            foreach (var installationFunction in Installation.GetInstance().AllFunctions)
            {
                if (installationFunction.Family is ElementFamilies.Function__Sms)
                {
                    var rowFunction = GetRowByFunctionId(vm.RowCache, installationFunction.UId);
                    // A null row ends the search too, so a later Sms function is not tried.
                    if (rowFunction == null) break;
                    rowFunction.Init(vm);
                    vm.RowCache.AddRowFunction(rowFunction);
                    foreach (var rowSub in rowFunction.GetAllRows())
                        if (!rowSub.DictionaryKey.StartsWith("Grp-"))
                            vm.RowCache.AddRowGrpFunction(rowSub, installationFunction.UId);

                    break;
                }
            }

            vm.RowCache.EnableNotifications();

            if (vm.RowCache.RowsCount == 1)
                vm.SelectedItem = vm.RowCache.GetFirstRow();
        }

        /// <summary>
        /// Looks up the installation element by id as IFunction, converts it to its predefined
        /// function, and asks the cache's GetRowVmAndCacheRowBuilder for the row view model. The
        /// result is null when the predefined function is null.
        /// </summary>
        private static RowFunctionViewModel GetRowByFunctionId(this RowFunctionCache rowFxCache, int fxId)
        {
            var installationFunction = CurrInstallation[fxId] as IFunction;
            var pf = installationFunction.GetAsPredefinedFunction();
            if (installationFunction == null || pf == null) return null;

            return rowFxCache.GetRowVmAndCacheRowBuilder(pf);
        }

        #region EventPublished

        /// <summary>
        /// Handles the live data options of one event in order. A notify-status option sets
        /// IsLiveDataEnabled, resets the function entries when it is off, and refreshes the filter
        /// criteria in both cases. Every other option goes to the management returned by the
        /// factory; that management runs on the dispatcher with the cache's raw storage. Options
        /// with no management are ignored.
        /// </summary>
        internal static void ManageNotifyLiveData(this UcFunctionViewModel functionViewModel, LiveDataOptionBaseEvent liveDataBaseEvent)
        {
            foreach (var liveDataOption in liveDataBaseEvent.LiveDataOptionBases)
            {
                if (liveDataOption is LiveDataOptionNotifyStatus)
                {
                    var notifyStatus = liveDataOption as LiveDataOptionNotifyStatus;
                    // Only the Enabled status turns live data on; any other status value turns it
                    // off.
                    functionViewModel.IsLiveDataEnabled = notifyStatus.Status == LiveDataOptionNotifyStatus.LiveDataStatus.Enabled;
                    if (!functionViewModel.IsLiveDataEnabled)
                        UpdateFunctionRowForLiveDataDisable(functionViewModel);

                    //On met à jour le filter
                    functionViewModel.UpdateFilterCriteria();
                    continue;
                }
                var mng = PredefinedFunctionLiveDataManagementFactory.GetManagement(liveDataOption);
                if (mng == null) continue;

                Application.Current?.InvokeIfNotNullAndRequired(() =>
                                                {
                                                    mng.Manage(functionViewModel, liveDataOption, functionViewModel.RowCache.RawCache);
                                                }, DispatcherPriority.Normal);
            }
        }
        #endregion EventPublished

        /// <summary>
        /// Empties the row cache; SelectedItem, SelectedItems and location filters are left
        /// untouched.
        /// </summary>
        internal static void ClearAllFunctions(this UcFunctionViewModel functionViewModel)
        {
            functionViewModel.RowCache.Clear();
        }

        #region Private method
        /// <summary>
        /// Returns early when there is no Application. Otherwise each entry of
        /// InstallationFunctionList is reset: its image is reloaded from the installation element
        /// with false as the second argument, its icon visibility is initialised again, and its
        /// principal state text is emptied. An entry whose FxId no longer resolves keeps its image
        /// but still gets the other two resets.
        /// </summary>
        private static void UpdateFunctionRowForLiveDataDisable(UcFunctionViewModel _functionViewModel)
        {
            if (Application.Current == null) return;
            Application.Current.Dispatcher.InvokeIfRequired(() =>
            {
                foreach (var function in _functionViewModel.InstallationFunctionList)
                {
                    var ifx = CurrInstallation[function.FxId];
                    if (ifx != null)
                        function.FxImagePath = ImageLoaderHelper.GetImageFileInfo(ifx, false);
                    function.InitIconVisibility();
                    function.PrincipalFunctionState = string.Empty;
                }

            }, DispatcherPriority.Normal);
        }
        #endregion Private method



        /// <summary>
        /// Appends pairs that map part number keys to display type names; some entries are added
        /// only for certain tool types. The whole collection is then re-sorted by display name.
        /// Entries already in the collection are kept and sorted along with the new ones.
        /// </summary>
        internal static void UpdateFunctionPartNumber(ObservableCollection<KeyValuePair<string, string>> dicFunctionsPartNumbers)
        {
            // The "NONE" entry takes part in the final sort like every other entry, so it ends up
            // wherever its localized text sorts.
            dicFunctionsPartNumbers.Add(new KeyValuePair<string, string>("NONE", FENTATIA.Localization.OldKeys.UILabels.None.Localize()));

            //Light Function
            dicFunctionsPartNumbers.Add(new KeyValuePair<string, string>("FN__LGT002", Function.Light.Standard.FunctionType));
            dicFunctionsPartNumbers.Add(new KeyValuePair<string, string>("FN__LGT004", Function.Light.Dimmable.FunctionType));
            dicFunctionsPartNumbers.Add(new KeyValuePair<string, string>("FN__LGT005", Function.Light.Constant.FunctionType));
            dicFunctionsPartNumbers.Add(new KeyValuePair<string, string>("FN__SmartLight", Function.Light.Dali.FunctionType));
            dicFunctionsPartNumbers.Add(new KeyValuePair<string, string>("FN_LightGroupCommand001", Function.Light.Group.FunctionType));

            //Rollerblind Function
            dicFunctionsPartNumbers.Add(new KeyValuePair<string, string>("FN__Rollerblind001", Function.Rollerblind.TiltingCurtain.FunctionType));
            dicFunctionsPartNumbers.Add(new KeyValuePair<string, string>("FN__Rollerblind002", Function.Rollerblind.SimpleCurtain.FunctionType));
            dicFunctionsPartNumbers.Add(new KeyValuePair<string, string>("FN__WindowControl001", Function.Rollerblind.WindowControl.FunctionType));

            //Temperature Function
            dicFunctionsPartNumbers.Add(new KeyValuePair<string, string>("FN__TempZone001", Function.Temperature.Zone.FunctionType));
            dicFunctionsPartNumbers.Add(new KeyValuePair<string, string>("FN__TempSysCool001", Function.Temperature.Cool.FunctionType));
            dicFunctionsPartNumbers.Add(new KeyValuePair<string, string>("FN__TempSysHeat002", Function.Temperature.Heat.FunctionType));

            //Alarm Function
            dicFunctionsPartNumbers.Add(new KeyValuePair<string, string>("FN__IntruderMain001", Function.Alarm.IntruderAlarm.Group.FunctionType));
            dicFunctionsPartNumbers.Add(new KeyValuePair<string, string>("FN__IntruderSec002", Function.Alarm.IntruderAlarm.Zone.FunctionType));
            dicFunctionsPartNumbers.Add(new KeyValuePair<string, string>("FN__SmokeAlarm001", Function.Alarm.Smoke.FunctionType));
            dicFunctionsPartNumbers.Add(new KeyValuePair<string, string>("FN__WaterAlarm001", Function.Alarm.Water.FunctionType));
            dicFunctionsPartNumbers.Add(new KeyValuePair<string, string>("FN__SIREN001", Function.Alarm.Siren.FunctionType));

            //Scheduler Function
            dicFunctionsPartNumbers.Add(new KeyValuePair<string, string>("FN__SCHEDULER002", Function.Scheduler.FunctionType));

            //Sequence Function
            dicFunctionsPartNumbers.Add(new KeyValuePair<string, string>("FN__Sequence001", Function.Sequence.Simple.FunctionType));
            dicFunctionsPartNumbers.Add(new KeyValuePair<string, string>("FN__DimmerSequence001", Function.Sequence.Dimmer.FunctionType));

            //Timer Function
            dicFunctionsPartNumbers.Add(new KeyValuePair<string, string>("FN__Timer001", Function.Timer.Delay.FunctionType));
            dicFunctionsPartNumbers.Add(new KeyValuePair<string, string>("FN__Timer002", Function.Timer.Recycling.FunctionType));
            dicFunctionsPartNumbers.Add(new KeyValuePair<string, string>("FN__Timer003", Function.Timer.Interval.FunctionType));

            //Logic gates
            dicFunctionsPartNumbers.Add(new KeyValuePair<string, string>("FN__Multigate001", Function.LogicGates.FunctionType));

            //Analog Comparator
            dicFunctionsPartNumbers.Add(new KeyValuePair<string, string>("FN__AnalogComparator001", Function.AnalogComparator.FunctionType));

            //Playback
            dicFunctionsPartNumbers.Add(new KeyValuePair<string, string>("FN__Playback001", Function.Playback.FunctionType));

            //Sms
            if (CurrInstallation.CurrentToolVersion.ToolType != ToolVersionType.AntiActiveMatrix)
                dicFunctionsPartNumbers.Add(new KeyValuePair<string, string>("FN__FnSms001", Function.Sms.FunctionType));

            //Mail
            dicFunctionsPartNumbers.Add(new KeyValuePair<string, string>("FN_Mail001", Function.Mail.FunctionType));
            //Car Heating
            dicFunctionsPartNumbers.Add(new KeyValuePair<string, string>("FN__CarHeating001", Function.CarHeating.FunctionType));

            // This group, from Counter through the remote Modbus variable, is offered only when
            // the tool type is not AntiActiveMatrix. The same test decides whether the Sms entry
            // above is offered.
            if (CurrInstallation.CurrentToolVersion.ToolType != ToolVersionType.AntiActiveMatrix)
            {
                //Counter
                dicFunctionsPartNumbers.Add(new KeyValuePair<string, string>("FN__Counter001", Function.Counter.FunctionType));
                //Analog PID
                dicFunctionsPartNumbers.Add(new KeyValuePair<string, string>("FN__AnaloguePid001", Function.AnalogPid.FunctionType));
                //Modbus
                dicFunctionsPartNumbers.Add(new KeyValuePair<string, string>("FN__ModbusOutputBridge001", Function.Modbus.Bridge.FunctionType));
                dicFunctionsPartNumbers.Add(new KeyValuePair<string, string>("FN__ModbusTcpOutputBridge001", Function.Modbus.TcpBridge.FunctionType));
                //Analog Output
                dicFunctionsPartNumbers.Add(new KeyValuePair<string, string>("FN__AnalogueOutput001", Function.AnalogOutput.FunctionType));
                //Twin Outputs
                dicFunctionsPartNumbers.Add(new KeyValuePair<string, string>("FN__TwinAnalogueOutput001", Function.Twin.Analog.Output.FunctionType));
                dicFunctionsPartNumbers.Add(new KeyValuePair<string, string>("FN__TwinDigitalOutput001", Function.Twin.Digital.Output.FunctionType));
                dicFunctionsPartNumbers.Add(new KeyValuePair<string, string>("FN__TwinDigitalOutputGroup001", Function.Twin.Digital.OutputGroup.FunctionType));
                dicFunctionsPartNumbers.Add(new KeyValuePair<string, string>("FN__TwinAnalogueOutputGroup001", Function.Twin.Analog.OutputGroup.FunctionType));
                //Hour Counting Analog
                dicFunctionsPartNumbers.Add(new KeyValuePair<string, string>("FN__HourCounting001", Function.HourCounting.FunctionType));
                //Math analog function
                dicFunctionsPartNumbers.Add(new KeyValuePair<string, string>("FN__MathAnalogue001", Function.AnalogMath.FunctionType));
                //Modbus Variable Remote Function
                dicFunctionsPartNumbers.Add(new KeyValuePair<string, string>("FN__RemoteModbusVariable001", Function.Modbus.RemoteVariable.FunctionType));
            }

            //Compatibility Light Function
            dicFunctionsPartNumbers.Add(new KeyValuePair<string, string>("FN__LGT014", Function.Light.Compatibility.Dimmable.FunctionType));

            //Compatibility Temperature Function
            dicFunctionsPartNumbers.Add(new KeyValuePair<string, string>("FN__DigitalThermostat010", Function.Temperature.Compatibility.DigitalThermostat.FunctionType));

            //Compatibility Rollerblind Function
            dicFunctionsPartNumbers.Add(new KeyValuePair<string, string>("FN__Rollerblind010", Function.Rollerblind.Compatibility.SimpleCurtain.FunctionType));
            dicFunctionsPartNumbers.Add(new KeyValuePair<string, string>("FN__WindowControl010", Function.Rollerblind.Compatibility.WindowControl.FunctionType));

            //Compatibility Temperature Regulation Function
            dicFunctionsPartNumbers.Add(new KeyValuePair<string, string>("FN__TemperatureRegulation010", Function.Temperature.Compatibility.TemperatureRegulation.FunctionType));

            //Special Function for PA
            if (CurrInstallation.CurrentToolVersion.ToolType == ToolVersionType.Ude || CurrInstallation.CurrentToolVersion.ToolType == ToolVersionType.StandAlone)
            {
                // Car park entries appear only for Ude or StandAlone tools.
                dicFunctionsPartNumbers.Add(new KeyValuePair<string, string>("FN__Dpo001", Function.CarPark.Dpo.FunctionType));
                dicFunctionsPartNumbers.Add(new KeyValuePair<string, string>("FN__Mzc001", Function.CarPark.Mzc.FunctionType));
                // FastDisplay additionally requires IsDebugMode.
                if (CurrInstallation.IsDebugMode)
                    dicFunctionsPartNumbers.Add(new KeyValuePair<string, string>("FN__FastDisplay001", Function.CarPark.FastDisplay.FunctionType));
                dicFunctionsPartNumbers.Add(new KeyValuePair<string, string>("FN__FnIndicator001", Function.CarPark.Indicator.FunctionType));
            }
            //Switch function
            dicFunctionsPartNumbers.Add(new KeyValuePair<string, string>("FN__Switch", Function.Switch.FunctionType));
            //Program function
            dicFunctionsPartNumbers.Add(new KeyValuePair<string, string>("FN__Program", Function.Program.FunctionType));
            // ToList materialises the sorted pairs before Clear. OrderBy reads the collection
            // lazily, so sorting after Clear would give nothing. OrderBy is stable, so pairs with
            // equal names keep their insertion order, and each Add that follows raises its own
            // CollectionChanged.
            var sortedPartNumbers = dicFunctionsPartNumbers.OrderBy(kvp => kvp.Value).ToList();
            dicFunctionsPartNumbers.Clear();
            foreach (var kvp in sortedPartNumbers)
                dicFunctionsPartNumbers.Add(kvp);
        }
        /// <summary>
        /// Visible maps to Equal and hidden maps to NotEqual. The operator is applied to the
        /// location and all its descendants, and then a change is raised for
        /// "FilterCriteriaProperty" so bindings on that name refresh.
        /// </summary>
        public static void ManageVisibilityElementByLocationEventPublished(this UcFunctionViewModel vm, VisibilityElementByLocationEvent visibilityElementByLocation)
        {
            BinaryOperatorType visibility = visibilityElementByLocation.Visibility ? BinaryOperatorType.Equal : BinaryOperatorType.NotEqual;

            SetVisibilityByLocation(vm, visibilityElementByLocation.Location, visibility);
            vm.NotifyPropertyChanged("FilterCriteriaProperty");
        }

        /// <summary>
        /// Recurses through Leafs. Each location's existing entry is removed first, and only
        /// NotEqual adds a "LocationId" operator back; Equal is never stored. For example, hiding
        /// location 3 with leafs 4 and 5 stores exclusions under keys 3, 4 and 5. Showing location
        /// 3 later removes all three.
        /// </summary>
        private static void SetVisibilityByLocation(UcFunctionViewModel vm, ILocation location, BinaryOperatorType binaryOperatorType)
        {
            if (location == null) return;

            if (vm.FilterByLocationDictionary.ContainsKey(location.UId))
            {
                vm.FilterByLocationDictionary.Remove(location.UId);
            }

            if (binaryOperatorType == BinaryOperatorType.NotEqual)
                vm.FilterByLocationDictionary.Add(location.UId, new BinaryOperator("LocationId", location.UId, binaryOperatorType));

            foreach (var locLeave in location.Leafs)
                SetVisibilityByLocation(vm, locLeave, binaryOperatorType);
        }
        /// <summary>
        /// Reacts to events sent by other view models. An event whose SenderViewModelName matches
        /// this view model's name is ignored. A location check sets row visibility, signal info
        /// renames rows, and module info updates SIN text; any other event type is ignored.
        /// </summary>
        internal static void ManageReactiveEvent(this UcFunctionViewModel functionViewModel, IReactiveEventModel rEvt)
        {
            if (functionViewModel == null) return;
            if (rEvt.SenderViewModelName == functionViewModel.ViewModelName) return; // Do nothing

            switch (rEvt)
            {
                case ReactiveLocationCheckedChanged revtChk:
                    {
                        // The rows are looked up on the calling thread, and IsVisible is then set
                        // on the dispatcher. Null entries are skipped.
                        var locationList = functionViewModel.RowCache.GetRowByLocation(revtChk.SourceLocationId);
                        Application.Current?.InvokeIfNotNullAndRequired(() =>
                        {
                            foreach (var rowVm in locationList)
                                if (rowVm != null) rowVm.IsVisible = revtChk.IsChecked;
                        }, DispatcherPriority.Normal);
                    }
                    break;
                case ReactiveInfoSignal revtInfo:
                    {
                        // A signal rename reaches two kinds of rows, both on the calling thread.
                        // The first kind is the state sub rows found by provider and signal id,
                        // and only those that are SubRowFunctionStateBaseViewModel. The second
                        // kind is every row that consumes that signal id.
                        var rowVmKeyList = functionViewModel.RowCache.GetRowKeyByProviderIdAndSignalId(revtInfo.OwnerId, revtInfo.SignalId);
                        foreach (var rowVmKey in rowVmKeyList)
                        {
                            var rowVm = functionViewModel.RowCache.GetRowByKey(rowVmKey) as SubRowFunctionStateBaseViewModel;
                            if (rowVm != null)
                                rowVm.Name = revtInfo.SignalName;
                        }

                        var consumedSignalViewModelList = functionViewModel.RowCache.GetRowsByConsumedSignalId(revtInfo.SignalId);
                        foreach (var rowVm in consumedSignalViewModelList)
                            rowVm.Name = revtInfo.SignalName;
                    }
                    break;
                case ReactiveInfoModule revtInfo:
                    {
                        // Every consumed-signal row of the module takes the event's SIN text as it
                        // is, without the DuplineFastIO choice that the Update path makes.
                        var consumedSignalViewModelList = functionViewModel.RowCache.GetConsumedSignalRowByProviderId(revtInfo.ModuleId);
                        foreach (var rowVm in consumedSignalViewModelList)
                            rowVm.SinAddress = revtInfo.SinAsString;
                    }
                    break;
            }
        }
    }
}
