/*
 * Keeps the module grid of a UcModuleViewModel in step with installation, live-data and location
 * events, as extension methods that edit its RowCache, selection and filter state. Installation
 * changes add, remove or refresh rows by module id. Live-data items are sorted by runtime type,
 * and their row updates are marshalled through Application.Current.InvokeIfNotNullAndRequired at
 * Normal priority. Location events either rebuild FilterByLocationDictionary or set a per-row
 * visibility flag before the filter criteria are recomputed. Bulk edits wrap their RowCache
 * changes in DisableNotifications/EnableNotifications, and when exactly one row is left it becomes
 * SelectedItem and SelectedItems is cleared.
 */
using FENTATIA.UI.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Threading;
using DevExpress.Data.Filtering;
using FENTATIA.Model.Events;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Installation.Events;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Parameters.v2.Events;
using FENTATIA.UI.Controls;
using FENTATIA.UI.MainViewsV2.ReactiveEvents;

namespace FENTATIA.UI.MainViewsV2.ViewModules
{
    internal static class UcModuleViewModelHelper
    {
        /// <summary>
        /// Calls Installation.GetInstance() on every access instead of keeping the instance in a
        /// field.
        /// </summary>
        private static Installation CurrInstallation => Installation.GetInstance();
        
        internal static void ManageVisibilityElementByLocationEventPublished(this UcModuleViewModel vm, VisibilityElementByLocationEvent visibilityElementByLocation)
        {
            // A visible location maps to Equal and a hidden one to NotEqual, but only NotEqual
            // leaves an entry in the dictionary, so making a location visible just deletes its
            // entries.
            var binaryOperatorType = visibilityElementByLocation.Visibility ? BinaryOperatorType.Equal : BinaryOperatorType.NotEqual;
            SetVisibilityByLocation(vm, visibilityElementByLocation.Location, binaryOperatorType);
            // Raised after the whole subtree has been rewritten, so listeners of
            // FilterCriteriaProperty see every new entry in one notification.
            vm.NotifyPropertyChanged(nameof(vm.FilterCriteriaProperty));
        }

        /// <summary>
        /// Walks the location and all its Leafs recursively, keyed by each UId. Hiding location 5
        /// with leaves 6 and 7 stores three operators (LocationId != 5, != 6, != 7); showing it
        /// again removes all three. The null check also stops the walk at a null child.
        /// </summary>
        private static void SetVisibilityByLocation(UcModuleViewModel vm, ILocation location, BinaryOperatorType binaryOperatorType)
        {
            if (location == null)
            {
                return;
            }

            // Step function checks the dictionary for an existing criteria operator
            // related to the current filter location.
            if (vm.FilterByLocationDictionary.ContainsKey(location.UId))
            {
                // The old entry must go first: the Add below would throw on a duplicate key, and
                // an Equal request has to leave no entry at all.
                vm.FilterByLocationDictionary.Remove(location.UId);
            }

            if (binaryOperatorType == BinaryOperatorType.NotEqual)
            {
                vm.FilterByLocationDictionary.Add(location.UId, new BinaryOperator("LocationId", location.UId, binaryOperatorType));
            }

            foreach (var childLocation in location.Leafs)
            {
                SetVisibilityByLocation(vm, childLocation, binaryOperatorType);
            }
        }

        internal static void ManageInstallationChanged(this UcModuleViewModel moduleViewModel, InstallationChanged installationChanged)
        {
            //When installation cached becomes "dirty" which means that some modules have been either added or removed or something else
            //Reload the presentred modules
            if (installationChanged == null)
            {
                return;
            }

            // Events are ignored while the installation is loading its configuration, or when they
            // name no modules.
            if (CurrInstallation.IsLoadingConfiguration ||
                !installationChanged.ModulesId.Any())
            {
                return;
            }

            // Copied once so the count check and the Add and Update loops all work on the same
            // snapshot of ids.
            List<int> changedModuleList = installationChanged.ModulesId.ToList();

            // A single change is left to notify on its own. EnableNotifications at the end runs
            // whichever branch was taken.
            if (changedModuleList.Count > 1)
            {
                //because we can have multiple modules hook into notification we need to prevent the FilterCriteriaBindingList to notify changes.
                moduleViewModel.RowCache.DisableNotifications();
            }
            switch (installationChanged.NotifiedAction)
            {
                case Installation.Actions.Add:
                case Installation.Actions.Insert:
                    foreach (int id in changedModuleList)
                    {
                        // Each new row is filled from its bound module by id, with RowCache passed
                        // in, before it is added.
                        RowModuleViewModel rowModuleVmToLoad = new RowModuleViewModel(moduleViewModel);
                        rowModuleVmToLoad.UpdateFromBoundModule(moduleViewModel.RowCache, id);
                        moduleViewModel.RowCache.Add(rowModuleVmToLoad);
                    }

                    // Exactly one row means the list was empty before a single add, so that row is
                    // selected. With more rows the current selection is kept.
                    if (moduleViewModel.RowCache.RowsCount == 1)
                    {
                        moduleViewModel.SelectedItem = moduleViewModel.RowCache.GetFirstRow();
                        moduleViewModel.SelectedItems.Clear();
                    }
                    break;
                case Installation.Actions.Remove:
                    foreach (int id in installationChanged.ModulesId)
                    {
                        moduleViewModel.RowCache.RemoveByModuleId(id);
                    }

                    // Zero rows left clears the selection, one row left selects it, and two or
                    // more keep the current selection.
                    if (moduleViewModel.RowCache.RowsCount == 0)
                    {
                        moduleViewModel.SelectedItem = null;
                        moduleViewModel.SelectedItems.Clear();
                    }
                    else if (moduleViewModel.RowCache.RowsCount == 1)
                    {
                        moduleViewModel.SelectedItem = moduleViewModel.RowCache.GetFirstRow();
                        moduleViewModel.SelectedItems.Clear();
                    }

                    break;
                case Installation.Actions.UpdateModule:
                case Installation.Actions.UpdateSchedule:
                case Installation.Actions.Update:
                    foreach (int id in changedModuleList)
                    {
                        moduleViewModel.RowCache.UpdateByModuleId(id);
                    }
                    break;
                // The load actions change no rows here and fall through to re-enabling
                // notifications.
                case Installation.Actions.LoadStandardData:
                    break;
                case Installation.Actions.LoadAdvancedData:
                    break;
                case Installation.Actions.LoadConfiguration:
                    break;
            }

            moduleViewModel.RowCache.EnableNotifications();
        }
        /// <summary>
        /// Clear runs before notifications are turned off, so the emptied list is announced once.
        /// The rebuild from every module in the installation is then silent until
        /// EnableNotifications, and a lone resulting row is auto-selected.
        /// </summary>
        public static void LoadAllModules(this UcModuleViewModel moduleViewModel)
        {
            if (moduleViewModel == null)
            {
                return;
            }

            moduleViewModel.RowCache.Clear();
            moduleViewModel.RowCache.DisableNotifications();
            foreach (var module in Installation.GetInstance().AllModules)
            {
                var rowModuleVmToLoad = new RowModuleViewModel(moduleViewModel);
                rowModuleVmToLoad.UpdateFromBoundModule(moduleViewModel.RowCache, module.UId);
                moduleViewModel.RowCache.Add(rowModuleVmToLoad);
            }
            moduleViewModel.RowCache.EnableNotifications();

            if (moduleViewModel.RowCache.RowsCount == 1)
            {
                moduleViewModel.SelectedItem = moduleViewModel.RowCache.GetFirstRow();
                moduleViewModel.SelectedItems.Clear();
            }
        }
        /// <summary>
        /// Empties the rows without suspending notifications and leaves SelectedItem and
        /// SelectedItems unchanged. A null view model is ignored.
        /// </summary>
        internal static void ClearAllModules(this UcModuleViewModel moduleViewModel)
        {
            if (moduleViewModel == null)
            {
                return;
            }

            moduleViewModel.RowCache.Clear();
        }
        /// <summary>
        /// Handles each item by its runtime type: status, legacy module or legacy function. Items
        /// of any other type are skipped. Notifications are suspended around the whole loop.
        /// </summary>
        internal static void ManageNotifyLiveData(this UcModuleViewModel viewModel, LiveDataOptionBaseEvent liveDataEvent)
        {
            viewModel.RowCache.DisableNotifications();
            foreach (ILiveDataOptionBase notifyItem in liveDataEvent.LiveDataOptionBases)
            {
                if (notifyItem is LiveDataOptionNotifyStatus)
                {
                    LiveDataOptionNotifyStatus evtIds = notifyItem as LiveDataOptionNotifyStatus;
                    // A Disabled status also clears the DALI flag map, so warnings from the
                    // previous session cannot tint rows after live data resumes. The filter is
                    // recomputed in both cases.
                    Application.Current.InvokeIfNotNullAndRequired(() =>
                    {
                        viewModel.IsLiveDataEnabled = evtIds.Status == LiveDataOptionNotifyStatus.LiveDataStatus.Enabled;

                        if (viewModel.DicDaliFlags != null && evtIds.Status == LiveDataOptionNotifyStatus.LiveDataStatus.Disabled)
                        {
                            viewModel.DicDaliFlags.Clear();
                        }

                        viewModel.UpdateFilterCriteria();
                    }, DispatcherPriority.Normal);
                }
                else if (notifyItem is LiveDataOptionLegacyModule)
                {
                    ManageLiveDataUpdatedLegacyModule(viewModel, notifyItem as LiveDataOptionLegacyModule);
                }
                else if (notifyItem is LiveDataOptionLegacyFunction)
                {
                    ManageLiveDataSignal(viewModel, notifyItem as LiveDataOptionLegacyFunction);
                }
            }
            viewModel.RowCache.EnableNotifications();
        }
        /// <summary>
        /// Handles only signals flagged as first-type DALI ballast. DicDaliFlags maps module UId to
        /// signal UId to the latest event for that signal, and the outer map is created on first
        /// use.
        /// </summary>
        private static void ManageLiveDataSignal(this UcModuleViewModel viewModel, LiveDataOptionLegacyFunction liveDataSignal)
        {
            if (liveDataSignal.IsBallastDaliFirstType)
            {
                if (viewModel.DicDaliFlags == null)
                {
                    viewModel.DicDaliFlags = new Dictionary<int, Dictionary<int, LiveDataOptionLegacyFunction>>();
                }

                // The signal is looked up in the installation by LiveObjectUid. It counts only if
                // it exists and its provider is an IModule, whose UId becomes the key.
                ISignal signal = CurrInstallation[liveDataSignal.LiveObjectUid.GetValueOrDefault()] as ISignal;
                if (signal != null && signal.Provider is IModule)
                {
                    IModule module = signal.Provider as IModule;
                    int moduleUid = module.UId;
                    Application.Current.InvokeIfNotNullAndRequired(() =>
                    {
                        if (!viewModel.DicDaliFlags.ContainsKey(moduleUid))
                        {
                            viewModel.DicDaliFlags.Add(moduleUid, new Dictionary<int, LiveDataOptionLegacyFunction>());
                        }

                        // The newest event for a signal replaces the older one, so each signal
                        // keeps only its latest event.
                        if (!viewModel.DicDaliFlags[moduleUid].ContainsKey(signal.UId))
                        {
                            viewModel.DicDaliFlags[moduleUid].Add(signal.UId, liveDataSignal);
                        }
                        else
                        {
                            viewModel.DicDaliFlags[moduleUid][signal.UId] = liveDataSignal;
                        }

                        // Each module is flagged if any of its stored signals reports no answer,
                        // lamp failure, shorted network or StatusOfBallastDali. For example, with
                        // signals 40 and 41 on module 12, a lamp failure on 40 alone sets
                        // hasIssue. Only a later event for 40 with every flag off clears it.
                        bool hasIssue = viewModel.DicDaliFlags[moduleUid].Where(p => p.Value.IsDaliBallastNoAnswer || p.Value.IsDaliLampFailure || p.Value.IsDaliNetworkShorted || p.Value.StatusOfBallastDali).Any();

                        RowModuleViewModel rowModuleVm = viewModel.RowCache.GetByModuleId(moduleUid);
                        if (rowModuleVm != null)
                        {
                            // Only rows already present in the cache get the image. The red icon
                            // shows an issue and the plain icon shows none.
                            rowModuleVm.IsDaliInfoDiagImage = hasIssue ? "pack://application:,,,/UWP.UI;component/Resources/exclamation_mark_red.png" : "pack://application:,,,/UWP.UI;component/Resources/esclamation_mark.png";
                        }
                    }, DispatcherPriority.Normal);
                }
            }
        }
        /// <summary>
        /// Copies one module's live state onto its row. Nothing happens when the event has no id or
        /// no row in the cache has that module id.
        /// </summary>
        private static void ManageLiveDataUpdatedLegacyModule(this UcModuleViewModel viewModel, LiveDataOptionLegacyModule liveDataModule)
        {
            if (!liveDataModule.LiveObjectUid.HasValue)
            {
                return;
            }

            RowModuleViewModel rowToUpdate = viewModel.RowCache.GetByModuleId(liveDataModule.LiveObjectUid.Value);
            if (rowToUpdate == null)
            {
                return;
            }

            Application.Current.InvokeIfNotNullAndRequired(() =>
            {
                rowToUpdate.LiveValue = liveDataModule.LiveObjectState.ToString();
                rowToUpdate.LastLiveUpdate = liveDataModule.LiveUpdateTime;
                rowToUpdate.IsPresentVisibility = liveDataModule.IsModulePresent ? Visibility.Visible : Visibility.Collapsed;
                rowToUpdate.IsConfiguredVisibility = liveDataModule.IsConfigured ? Visibility.Visible : Visibility.Collapsed;
                rowToUpdate.IsNotPresentVisibility = !liveDataModule.IsModulePresent ? Visibility.Visible : Visibility.Collapsed;
                rowToUpdate.IsNotConfiguredVisibility = !liveDataModule.IsConfigured ? Visibility.Visible : Visibility.Collapsed;
                // The decimal count for rounding comes from the measure-unit helper for volts. If
                // it returned 2, a level of 3.456 would display as "3.46 V".
                rowToUpdate.WirelessBatteryVoltage = Math.Round(liveDataModule.WirelessBatteryLevel, MeasureUnitConversionHelper.GetPadRightValueForCurrenMeasureUnit(FENTATIA.Common.MeasureUnits.Volt)) + " V";

                // Reset on every update, so text written elsewhere does not survive a live
                // refresh.
                rowToUpdate.ModuleDiagnosticInfo = string.Empty;
                rowToUpdate.OverloadWarningDiag = liveDataModule.IsOverloadProtection;
                rowToUpdate.IsOverloadWarningDiag = liveDataModule.IsOverloadWarning ? Visibility.Visible : Visibility.Collapsed;
                rowToUpdate.IsOverTemperatureDiag = liveDataModule.IsOverTemperature ? Visibility.Visible : Visibility.Collapsed;
                rowToUpdate.IsOvervoltageDiag = liveDataModule.IsOvervoltage ? Visibility.Visible : Visibility.Collapsed;
                rowToUpdate.IsShortCircuitDiag = liveDataModule.IsShortCircuit ? Visibility.Visible : Visibility.Collapsed;
                rowToUpdate.IsHardwareErrorDiag = liveDataModule.IsHardwareError ? Visibility.Visible : Visibility.Collapsed;
                rowToUpdate.IsLoadNotPresentDiag = liveDataModule.IsLoadNotPresent ? Visibility.Visible : Visibility.Collapsed;
                // The three battery indicators apply only to the part numbers in
                // IsBatteryVoltageAvailable. "Full" reads WirelessBatteryLow, while "low" reads
                // IsBatteryLow.
                rowToUpdate.IsBetteryFullDiag = IsBatteryVoltageAvailable(rowToUpdate) && !liveDataModule.WirelessBatteryLow ? Visibility.Visible : Visibility.Collapsed;
                rowToUpdate.IsBatteryLowDiag = IsBatteryVoltageAvailable(rowToUpdate) && liveDataModule.IsBatteryLow ? Visibility.Visible : Visibility.Collapsed;
                rowToUpdate.IsBatteryVoltageValueDiag = IsBatteryVoltageAvailable(rowToUpdate) ? Visibility.Visible : Visibility.Collapsed;

                // Visible only when PartNumberDisplay is exactly "SB2DALI230".
                rowToUpdate.IsDaliInfoDiagVisible = (rowToUpdate.PartNumberDisplay.Equals("SB2DALI230") || rowToUpdate.PartNumberDisplay.Equals("SB2DALI230")) ? Visibility.Visible : Visibility.Collapsed;
                rowToUpdate.IsOverloadProtectionDiag = liveDataModule.IsOverloadProtection ? Visibility.Visible : Visibility.Collapsed;
                rowToUpdate.IsWrongConnectionDiag = liveDataModule.IsWrongConnection ? Visibility.Visible : Visibility.Collapsed;

                // Wireless modules show QualityIndexAdvanced as given. Wired modules show
                // QualityIndex converted with ToString.
                if (liveDataModule.IsWireless)
                {
                    rowToUpdate.QualityIndex = liveDataModule.QualityIndexAdvanced;
                }
                else
                {
                    rowToUpdate.QualityIndex = liveDataModule.QualityIndex.ToString();
                }
                rowToUpdate.IsPeakOverSupplyDiag = liveDataModule.IsPeakOverSupply ? Visibility.Visible : Visibility.Collapsed;
                rowToUpdate.IsBatteryNotPresentDiag = liveDataModule.IsBatteryNotPresent ? Visibility.Visible : Visibility.Collapsed;
                rowToUpdate.IsSensorDirtyDiag = liveDataModule.IsSensorDirty ? Visibility.Visible : Visibility.Collapsed;
                rowToUpdate.IsOverPeakDiag = liveDataModule.IsOverPeak ? Visibility.Visible : Visibility.Collapsed;
                // Computed last, so it reflects every value assigned above.
                rowToUpdate.StateBuffer = GetModuleRowStateHashCode(rowToUpdate);
            }, DispatcherPriority.Normal);
        }

        /// <summary>
        /// Builds a plain concatenation of the row's displayed values with no separators, not a
        /// numeric hash. Visibility values append as their enum names. Only the listed properties
        /// count, so LastLiveUpdate, ModuleDiagnosticInfo and IsOverloadWarningDiag never change
        /// the result.
        /// </summary>
        private static string GetModuleRowStateHashCode(RowModuleViewModel rowToUpdate)
        {
            StringBuilder bufferValue = new StringBuilder();
            bufferValue.Append(rowToUpdate.LiveValue);
            bufferValue.Append(rowToUpdate.IsPresentVisibility);
            bufferValue.Append(rowToUpdate.IsConfiguredVisibility);
            bufferValue.Append(rowToUpdate.IsNotPresentVisibility);
            bufferValue.Append(rowToUpdate.IsNotConfiguredVisibility);
            bufferValue.Append(rowToUpdate.WirelessBatteryVoltage);
            bufferValue.Append(rowToUpdate.OverloadWarningDiag);
            bufferValue.Append(rowToUpdate.IsOverTemperatureDiag);
            bufferValue.Append(rowToUpdate.IsOvervoltageDiag);
            bufferValue.Append(rowToUpdate.IsShortCircuitDiag);
            bufferValue.Append(rowToUpdate.IsHardwareErrorDiag);
            bufferValue.Append(rowToUpdate.IsLoadNotPresentDiag);
            bufferValue.Append(rowToUpdate.IsBetteryFullDiag);
            bufferValue.Append(rowToUpdate.IsBatteryLowDiag);
            bufferValue.Append(rowToUpdate.IsBatteryVoltageValueDiag);
            bufferValue.Append(rowToUpdate.IsDaliInfoDiagVisible);
            bufferValue.Append(rowToUpdate.IsOverloadProtectionDiag);
            bufferValue.Append(rowToUpdate.IsWrongConnectionDiag);
            bufferValue.Append(rowToUpdate.IsWrongConnectionDiag);
            bufferValue.Append(rowToUpdate.QualityIndex);
            bufferValue.Append(rowToUpdate.IsPeakOverSupplyDiag);
            bufferValue.Append(rowToUpdate.IsBatteryNotPresentDiag);
            bufferValue.Append(rowToUpdate.IsSensorDirtyDiag);
            bufferValue.Append(rowToUpdate.IsOverPeakDiag);
            return bufferValue.ToString();
        }
        /// <summary>
        /// Uses an exact, case-sensitive ordinal comparison against a fixed list of part numbers.
        /// Any other value, including different casing, returns false.
        /// </summary>
        private static bool IsBatteryVoltageAvailable(RowModuleViewModel rowToUpdate)
        {
            return rowToUpdate.PartNumberDisplay.Equals("SHA4XWLS4") ||
                   rowToUpdate.PartNumberDisplay.Equals("SHE5XWLS4") ||
                   rowToUpdate.PartNumberDisplay.Equals("SHDWWISENIN1") ||
                   rowToUpdate.PartNumberDisplay.Equals("SHDWWISEN") ||
                   rowToUpdate.PartNumberDisplay.Equals("SHE5XWLS4WFT") ||
                   rowToUpdate.PartNumberDisplay.Equals("SHE5XWLS4BFT") ||
                   rowToUpdate.PartNumberDisplay.Equals("SHE5XWLS4WF") ||
                   rowToUpdate.PartNumberDisplay.Equals("SHE5XWLS4BF") ||
                   rowToUpdate.PartNumberDisplay.Equals("SBPSMWBAT");
        }
        /// <summary>
        /// Copies the location checkbox state onto every row the cache returns for that location
        /// id, on the dispatcher. The filter is recomputed even when no rows match.
        /// </summary>
        internal static void ManageLocationCheckedChanged(this UcModuleViewModel moduleViewModel, ReactiveLocationCheckedChanged sourceLocation)
        {
            if (sourceLocation == null)
            {
                return;
            }

            IEnumerable<RowModuleViewModel> modules = moduleViewModel.RowCache.GetByLocationId(sourceLocation.SourceLocationId);
            if (modules.Any())
            {
                Application.Current.InvokeIfNotNullAndRequired(() =>
                {
                    //Set the user checkbox selection to the modules visual status
                    foreach (RowModuleViewModel rowModuleVm in modules)
                    {
                        rowModuleVm.IsVisibilityByLocation = sourceLocation.IsChecked;
                    }
                }, DispatcherPriority.Normal);
            }

            moduleViewModel.UpdateFilterCriteria();
        }
    }
}
