/*
 * Keeps the location tree of a UcLocationViewModel in step with the model returned by
 * Installation.GetInstance(). Installation change events become row inserts, refreshes or removals
 * in vm.RowCache, and a full reload builds one row for every location, function and module. After
 * either path, the per-network column flags are recomputed from the configured networks, and each
 * row's network icons are set from the consumed-state map. Row cache notifications are switched
 * off before each batch of row edits and switched back on only after the network refresh has run.
 * A live-data event touches no rows and only sets the view model's live-data flag.
 */
using System;
using FENTATIA.UI.Extensions;
using System.Linq;
using System.Windows;
using System.Windows.Threading;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Parameters.v2.Events;
using FENTATIA.UI.Controls;

namespace FENTATIA.UI.MainViewsV2.ViewLocations
{
    /// <summary>
    /// Holds no state of its own. Every method is an extension on UcLocationViewModel, or a private
    /// step of one, and reads the model only through CurrInstallation.
    /// </summary>
    internal static class UcLocationViewModelHelper
    {
        #region Properties

        /// <summary>
        /// Resolved on every access through Installation.GetInstance(), so each use reads whatever
        /// instance that call returns at that moment; no reference is cached here.
        /// </summary>
        private static Installation CurrInstallation => Installation.GetInstance();

        #endregion Properties

        /// <summary>
        /// Applies one InstallationChanged event according to its NotifiedAction. Insert adds
        /// checked rows, Update and Rename refresh rows that already exist, and Remove drops rows.
        /// InstallationLoaded, Undefined and WaitingDefinitions change no rows. However, as long as
        /// the event names at least one id, those three actions still rerun the network visibility
        /// and consumed-icon refresh for the whole cache.
        /// </summary>
        internal static void ManageInstallationChanged(this UcLocationViewModel vm, FENTATIA.Model.Installation.Events.InstallationChanged installationChanged)
        {
            // An event with no location, function or module ids returns here, before notifications
            // are disabled, so it causes no network refresh at all.
            if (!installationChanged.LocationsId.Any() && !installationChanged.ModulesId.Any() &&!installationChanged.FunctionsId.Any())
            {
                return;
            }

            // Notifications stay off through the row edits and both network refreshes, and are
            // re-enabled as the last step of the method.
            vm.RowCache.DisableNotifications();
            switch (installationChanged.NotifiedAction)
            {
                case Installation.Actions.Insert:

                    // Locations, functions and modules are inserted in that order, and each one is
                    // handled identically. A new row is bound by its integer id alone, then marked
                    // checked and added to the cache.
                    foreach (int locationId in installationChanged.LocationsId)
                    {
                        RowLocationViewModel rowElement = new RowLocationViewModel(vm);
                        rowElement.UpdateFromBoundElement(locationId);
                        // The checked event is turned off while IsChecked is set, so the row
                        // starts checked without running the row's checked-change handling. The
                        // event is turned back on before the row enters the cache.
                        rowElement.DisableCheckedEvent();
                        rowElement.IsChecked = true;
                        rowElement.EnableCheckedEvent();
                        vm.RowCache.Add(rowElement);
                    }

                    foreach (int functionId in installationChanged.FunctionsId)
                    {
                        RowLocationViewModel rowElement = new RowLocationViewModel(vm);
                        rowElement.UpdateFromBoundElement(functionId);
                        rowElement.DisableCheckedEvent();
                        rowElement.IsChecked = true;
                        rowElement.EnableCheckedEvent();
                        vm.RowCache.Add(rowElement);
                    }
                    foreach (int moduleId in installationChanged.ModulesId)
                    {
                        RowLocationViewModel rowElement = new RowLocationViewModel(vm);
                        rowElement.UpdateFromBoundElement(moduleId);
                        rowElement.DisableCheckedEvent();
                        rowElement.IsChecked = true;
                        rowElement.EnableCheckedEvent();
                        vm.RowCache.Add(rowElement);
                    }

                    // A selection is made only when the cache holds exactly one row after the
                    // insert. For example, inserting the first location into an empty tree selects
                    // that row. With two or more rows, the current selection is left unchanged.
                    if (vm.RowCache.RowsCount == 1)
                    {
                        vm.SelectedItem = vm.RowCache.GetFirstRow();
                        // The multi-selection list is emptied, so the only thing selected is the
                        // single row.
                        vm.SelectedItems.Clear();
                    }
                    break;

                // Update and Rename share one path. Only ids that already have a row are refreshed
                // from the model, and ids with no row are skipped, so this path never creates
                // rows.
                case Installation.Actions.Update:
                case Installation.Actions.Rename:

                    #region Element in model update

                    vm.RowCache.DisableNotifications();
                    foreach (int locationId in installationChanged.LocationsId)
                    {
                        // Both the type pattern here and the null-conditional calls below skip an
                        // id for which GetByLocationId returns null.
                        if (vm.RowCache.GetByLocationId(locationId) is RowLocationViewModel locationElement)
                            locationElement.UpdateFromBoundElement(locationId);
                    }

                    foreach (int functionId in installationChanged.FunctionsId)
                    {
                        var rowFunction = vm.RowCache.GetByLocationId(functionId);
                        rowFunction?.UpdateFromBoundElement(functionId);
                    }

                    foreach (int moduleId in installationChanged.ModulesId)
                    {
                        var rowModule = vm.RowCache.GetByLocationId(moduleId);
                        rowModule?.UpdateFromBoundElement(moduleId);
                    }

                    #endregion Element in model update
                    break;

                // Ids from all three lists are removed through the same RemoveByLocatonId lookup,
                // in the order locations, functions, modules.
                case Installation.Actions.Remove:

                    #region Element in model removed

                    vm.RowCache.DisableNotifications();
                    foreach (int locationId in installationChanged.LocationsId)
                    {
                        vm.RowCache.RemoveByLocatonId(locationId);
                    }

                    foreach (int functionId in installationChanged.FunctionsId)
                    {
                        vm.RowCache.RemoveByLocatonId(functionId);
                    }

                    foreach (int moduleId in installationChanged.ModulesId)
                    {
                        vm.RowCache.RemoveByLocatonId(moduleId);
                    }
                    // Selection is reset only when the removal empties the cache. While any rows
                    // remain, SelectedItem and SelectedItems are not touched on this path.
                    if (vm.RowCache.RowsCount == 0)
                    {
                        vm.SelectedItem = null;
                        vm.SelectedItems.Clear();
                    }

                    #endregion Element in model removed
                    break;

                // These three actions leave the rows unchanged and go straight to the network
                // refresh below.
                case Installation.Actions.InstallationLoaded:
                    break;

                case Installation.Actions.Undefined:
                    break;

                case Installation.Actions.WaitingDefinitions:
                    break;
            }
            // Both refreshes walk the entire cache rather than only the rows named in the event.
            // As a result, a change to one element can update the icons on every other row.
            SetupNetworksUiProperties(vm);
            SetupNetworkConsumed(vm);
            vm.RowCache.EnableNotifications();
        }

        /// <summary>
        /// Clears every row's consumed tooltip, then asks LocationNetworkConsumedHelper for the
        /// consumed state of every location and module UId in the installation; function UIds are
        /// not passed. The result is read as a map from network name to a map from element id to
        /// ElementState. Each id that has a row gets the icon of the matching network column set on
        /// that row.
        /// </summary>
        private static void SetupNetworkConsumed(UcLocationViewModel locationViewModel)
        {
            // Tooltips are reset for all rows first, including rows that receive no state in the
            // loop below.
            foreach (RowLocationViewModel row in locationViewModel.RowCache.GetRows())
            {
                row.InitConsumedTooltip();
            }

            // Both sequences are lazy Select projections over the installation's collections, so
            // they are enumerated only when the helper reads them.
            var allLocationsUids = CurrInstallation.AllLocations.Select(p => p.UId);
            var allModulesUids = CurrInstallation.AllModules.Select(p => p.UId);

            var elementsState = LocationNetworkConsumedHelper.GetInstance().GetConsumedState(allLocationsUids, allModulesUids);
            foreach (var networkState in elementsState)
            {
                foreach (var state in networkState.Value)
                {
                    // An id in the state map that has no row in the cache is skipped. A network
                    // name outside the cases below leaves the row unchanged.
                    RowLocationViewModel locationVm = locationViewModel.RowCache.GetByLocationId(state.Key);
                    if (locationVm != null)
                    {
                        // Maps 21 names to columns: Network_1 to 7 go to SmartDupline1 to 7,
                        // NetworkWireless_1 to 7 go to WiDupline1 to 7, and NetworkSimple_1 to 7
                        // go to SimpleDupline1 to 7. For example, the entry ("NetworkWireless_3",
                        // id 12, Full) sets row 12's WiDupline3.ImageSource to
                        // networkwirelessfull.png.
                        switch (networkState.Key)
                        {
                            case "Network_1":
                                locationVm.SmartDupline1.ImageSource = SetImagePath(state.Value, networkState.Key);
                                break;

                            case "Network_2":
                                locationVm.SmartDupline2.ImageSource = SetImagePath(state.Value, networkState.Key);
                                break;

                            case "Network_3":
                                locationVm.SmartDupline3.ImageSource = SetImagePath(state.Value, networkState.Key);
                                break;

                            case "Network_4":
                                locationVm.SmartDupline4.ImageSource = SetImagePath(state.Value, networkState.Key);
                                break;

                            case "Network_5":
                                locationVm.SmartDupline5.ImageSource = SetImagePath(state.Value, networkState.Key);
                                break;

                            case "Network_6":
                                locationVm.SmartDupline6.ImageSource = SetImagePath(state.Value, networkState.Key);
                                break;

                            case "Network_7":
                                locationVm.SmartDupline7.ImageSource = SetImagePath(state.Value, networkState.Key);
                                break;

                            case "NetworkWireless_1":
                                locationVm.WiDupline1.ImageSource = SetImagePath(state.Value, networkState.Key);
                                break;

                            case "NetworkWireless_2":
                                locationVm.WiDupline2.ImageSource = SetImagePath(state.Value, networkState.Key);
                                break;

                            case "NetworkWireless_3":
                                locationVm.WiDupline3.ImageSource = SetImagePath(state.Value, networkState.Key);
                                break;

                            case "NetworkWireless_4":
                                locationVm.WiDupline4.ImageSource = SetImagePath(state.Value, networkState.Key);
                                break;

                            case "NetworkWireless_5":
                                locationVm.WiDupline5.ImageSource = SetImagePath(state.Value, networkState.Key);
                                break;

                            case "NetworkWireless_6":
                                locationVm.WiDupline6.ImageSource = SetImagePath(state.Value, networkState.Key);
                                break;
                            case "NetworkWireless_7":
                                locationVm.WiDupline7.ImageSource = SetImagePath(state.Value, networkState.Key);
                                break;

                            case "NetworkSimple_1":
                                locationVm.SimpleDupline1.ImageSource = SetImagePath(state.Value, networkState.Key);
                                break;

                            case "NetworkSimple_2":
                                locationVm.SimpleDupline2.ImageSource = SetImagePath(state.Value, networkState.Key);
                                break;

                            case "NetworkSimple_3":
                                locationVm.SimpleDupline3.ImageSource = SetImagePath(state.Value, networkState.Key);
                                break;

                            case "NetworkSimple_4":
                                locationVm.SimpleDupline4.ImageSource = SetImagePath(state.Value, networkState.Key);
                                break;

                            case "NetworkSimple_5":
                                locationVm.SimpleDupline5.ImageSource = SetImagePath(state.Value, networkState.Key);
                                break;

                            case "NetworkSimple_6":
                                locationVm.SimpleDupline6.ImageSource = SetImagePath(state.Value, networkState.Key);
                                break;
                            case "NetworkSimple_7":
                                locationVm.SimpleDupline7.ImageSource = SetImagePath(state.Value, networkState.Key);
                                break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns a pack URI string and sets nothing itself. The image is chosen first by network
        /// family (wired Network_n, NetworkWireless_n, or NetworkSimple_n) and then by state.
        /// Within each family, SubNetwork and Child share one image, and a state not listed falls
        /// back to that family's NotConsumed image.
        /// </summary>
        private static string SetImagePath(LocationNetworkConsumedHelper.ElementState value, string network)
        {
            switch (network)
            {
                case "Network_1":
                case "Network_2":
                case "Network_3":
                case "Network_4":
                case "Network_5":
                case "Network_6":
                case "Network_7":
                    // Every branch of each inner switch returns, so control never passes from one
                    // family's case block into the next.
                    switch (value)
                    {
                        case LocationNetworkConsumedHelper.ElementState.NotConsumed:
                            return "pack://application:,,,/UWP.UI;component/Resources/notcontainsubmaster.png";

                        case LocationNetworkConsumedHelper.ElementState.SubNetwork:
                            return "pack://application:,,,/UWP.UI;component/Resources/containsubmaster.png";

                        case LocationNetworkConsumedHelper.ElementState.Child:
                            return "pack://application:,,,/UWP.UI;component/Resources/containsubmaster.png";

                        case LocationNetworkConsumedHelper.ElementState.PartialFull:
                            return "pack://application:,,,/UWP.UI;component/Resources/networkalmostfull.png";

                        case LocationNetworkConsumedHelper.ElementState.Full:
                            return "pack://application:,,,/UWP.UI;component/Resources/networkfull.png";

                        default:
                            return "pack://application:,,,/UWP.UI;component/Resources/notcontainsubmaster.png";
                    }
                case "NetworkWireless_1":
                case "NetworkWireless_2":
                case "NetworkWireless_3":
                case "NetworkWireless_4":
                case "NetworkWireless_5":
                case "NetworkWireless_6":
                case "NetworkWireless_7":

                    // The wireless family uses the same state-to-image pattern as the wired
                    // family, with its own image files.
                    switch (value)
                    {
                        case LocationNetworkConsumedHelper.ElementState.NotConsumed:
                            return "pack://application:,,,/UWP.UI;component/Resources/notcontainsubmasterwireless.png";

                        case LocationNetworkConsumedHelper.ElementState.SubNetwork:
                            return "pack://application:,,,/UWP.UI;component/Resources/containsubmasterwireless.png";

                        case LocationNetworkConsumedHelper.ElementState.Child:
                            return "pack://application:,,,/UWP.UI;component/Resources/containsubmasterwireless.png";

                        case LocationNetworkConsumedHelper.ElementState.PartialFull:
                            return "pack://application:,,,/UWP.UI;component/Resources/networkwirelessalmostfull.png";

                        case LocationNetworkConsumedHelper.ElementState.Full:
                            return "pack://application:,,,/UWP.UI;component/Resources/networkwirelessfull.png";

                        default:
                            return "pack://application:,,,/UWP.UI;component/Resources/notcontainsubmasterwireless.png";
                    }
                case "NetworkSimple_1":
                case "NetworkSimple_2":
                case "NetworkSimple_3":
                case "NetworkSimple_4":
                case "NetworkSimple_5":
                case "NetworkSimple_6":
                case "NetworkSimple_7":
                    // The simple family follows the same pattern, using the dup-suffixed image
                    // files.
                    switch (value)
                    {
                        case LocationNetworkConsumedHelper.ElementState.NotConsumed:
                            return "pack://application:,,,/UWP.UI;component/Resources/notcontainsubmasterdup.png";

                        case LocationNetworkConsumedHelper.ElementState.SubNetwork:
                            return "pack://application:,,,/UWP.UI;component/Resources/containsubmasterdup.png";

                        case LocationNetworkConsumedHelper.ElementState.Child:
                            return "pack://application:,,,/UWP.UI;component/Resources/containsubmasterdup.png";

                        case LocationNetworkConsumedHelper.ElementState.PartialFull:
                            return "pack://application:,,,/UWP.UI;component/Resources/networkalmostfulldup.png";

                        case LocationNetworkConsumedHelper.ElementState.Full:
                            return "pack://application:,,,/UWP.UI;component/Resources/networkfulldup.png";

                        default:
                            return "pack://application:,,,/UWP.UI;component/Resources/notcontainsubmasterdup.png";
                    }
            }
            // Reached only for a network name outside all three families. It returns the same
            // image as a wired network in the NotConsumed state.
            return "pack://application:,,,/UWP.UI;component/Resources/notcontainsubmaster.png";
        }

        /// <summary>
        /// Sets 21 visibility flags. Each flag is true exactly when some configured network's
        /// GetDefaultName equals that column's name. For example, if only Network_1 and
        /// NetworkSimple_2 are configured, SmartDupline1Visibility and SimpleDupline2Visibility
        /// become true and the other 19 become false. Every line enumerates ConfiguredNetworks
        /// again, and Contains uses default string equality, which is ordinal and case-sensitive.
        /// </summary>
        private static void SetupNetworksUiProperties(UcLocationViewModel locationViewModel)
        {
            locationViewModel.SmartDupline1Visibility = CurrInstallation.NetRepos.ConfiguredNetworks.Select(p => p.GetDefaultName).Contains("Network_1");
            locationViewModel.SmartDupline2Visibility = CurrInstallation.NetRepos.ConfiguredNetworks.Select(p => p.GetDefaultName).Contains("Network_2");
            locationViewModel.SmartDupline3Visibility = CurrInstallation.NetRepos.ConfiguredNetworks.Select(p => p.GetDefaultName).Contains("Network_3");
            locationViewModel.SmartDupline4Visibility = CurrInstallation.NetRepos.ConfiguredNetworks.Select(p => p.GetDefaultName).Contains("Network_4");
            locationViewModel.SmartDupline5Visibility = CurrInstallation.NetRepos.ConfiguredNetworks.Select(p => p.GetDefaultName).Contains("Network_5");
            locationViewModel.SmartDupline6Visibility = CurrInstallation.NetRepos.ConfiguredNetworks.Select(p => p.GetDefaultName).Contains("Network_6");
            locationViewModel.SmartDupline7Visibility = CurrInstallation.NetRepos.ConfiguredNetworks.Select(p => p.GetDefaultName).Contains("Network_7");

            locationViewModel.WiDupline1Visibility = CurrInstallation.NetRepos.ConfiguredNetworks.Select(p => p.GetDefaultName).Contains("NetworkWireless_1");
            locationViewModel.WiDupline2Visibility = CurrInstallation.NetRepos.ConfiguredNetworks.Select(p => p.GetDefaultName).Contains("NetworkWireless_2");
            locationViewModel.WiDupline3Visibility = CurrInstallation.NetRepos.ConfiguredNetworks.Select(p => p.GetDefaultName).Contains("NetworkWireless_3");
            locationViewModel.WiDupline4Visibility = CurrInstallation.NetRepos.ConfiguredNetworks.Select(p => p.GetDefaultName).Contains("NetworkWireless_4");
            locationViewModel.WiDupline5Visibility = CurrInstallation.NetRepos.ConfiguredNetworks.Select(p => p.GetDefaultName).Contains("NetworkWireless_5");
            locationViewModel.WiDupline6Visibility = CurrInstallation.NetRepos.ConfiguredNetworks.Select(p => p.GetDefaultName).Contains("NetworkWireless_6");
            locationViewModel.WiDupline7Visibility = CurrInstallation.NetRepos.ConfiguredNetworks.Select(p => p.GetDefaultName).Contains("NetworkWireless_7");

            locationViewModel.SimpleDupline1Visibility = CurrInstallation.NetRepos.ConfiguredNetworks.Select(p => p.GetDefaultName).Contains("NetworkSimple_1");
            locationViewModel.SimpleDupline2Visibility = CurrInstallation.NetRepos.ConfiguredNetworks.Select(p => p.GetDefaultName).Contains("NetworkSimple_2");
            locationViewModel.SimpleDupline3Visibility = CurrInstallation.NetRepos.ConfiguredNetworks.Select(p => p.GetDefaultName).Contains("NetworkSimple_3");
            locationViewModel.SimpleDupline4Visibility = CurrInstallation.NetRepos.ConfiguredNetworks.Select(p => p.GetDefaultName).Contains("NetworkSimple_4");
            locationViewModel.SimpleDupline5Visibility = CurrInstallation.NetRepos.ConfiguredNetworks.Select(p => p.GetDefaultName).Contains("NetworkSimple_5");
            locationViewModel.SimpleDupline6Visibility = CurrInstallation.NetRepos.ConfiguredNetworks.Select(p => p.GetDefaultName).Contains("NetworkSimple_6");
            locationViewModel.SimpleDupline7Visibility = CurrInstallation.NetRepos.ConfiguredNetworks.Select(p => p.GetDefaultName).Contains("NetworkSimple_7");
        }

        /// <summary>
        /// Looks only for LiveDataOptionNotifyStatus entries in the event and sets
        /// IsLiveDataEnabled from their Status. If the event carries several such entries, the last
        /// one applied wins. The loop is handed to the application dispatcher through
        /// InvokeIfRequired at Normal priority, and no rows are changed.
        /// </summary>
        internal static void ManageNotifyLiveData(this UcLocationViewModel locationViewModel, LiveDataOptionBaseEvent liveDataBaseEvent)
        {
            locationViewModel.RowCache.DisableNotifications();
            // With no current Application there is no dispatcher to run the update on, so the
            // event is dropped at this point.
            if (Application.Current == null)
            {
                return;
            }
            Application.Current.Dispatcher.InvokeIfRequired(
                () =>
            {
                foreach (var item in liveDataBaseEvent.LiveDataOptionBases)
                {
                    // Options of any other type are ignored. Any status value other than Enabled
                    // sets the flag to false.
                    if (item is LiveDataOptionNotifyStatus)
                    {
                        LiveDataOptionNotifyStatus liveDataEvent = item as LiveDataOptionNotifyStatus;
                        locationViewModel.IsLiveDataEnabled = liveDataEvent.Status == LiveDataOptionNotifyStatus.LiveDataStatus.Enabled;
                    }
                }
            },
                DispatcherPriority.Normal
            );
            locationViewModel.RowCache.EnableNotifications();
        }

        /// <summary>
        /// Rebuilds the whole tree from the installation and does nothing for a null view model. It
        /// adds a checked row for every location, function and module, in that order, then
        /// refreshes network visibility and icons and re-enables notifications. After that it asks
        /// the dispatcher to expand all tree nodes, and finally applies the single-row selection
        /// rule.
        /// </summary>
        internal static void LoadAllLocations(this UcLocationViewModel vm)
        {
            if (vm == null)
            {
                return;
            }

            vm.RowCache.DisableNotifications();
            vm.Clear();
            foreach (ILocation loc in CurrInstallation.AllLocations)
            {
                // Unlike the Insert path, IsChecked is set here with the checked event left
                // enabled, so the row's checked-change handling runs for each row built during a
                // reload.
                RowLocationViewModel rowElement = new RowLocationViewModel(vm);
                rowElement.UpdateFromBoundElement(loc.UId);
                rowElement.IsChecked = true;
                // Only location rows are expanded explicitly. Function and module rows keep the
                // row's default expansion state.
                rowElement.IsExpanded = true;
                vm.RowCache.Add(rowElement);
            }
            foreach (IFunction func in CurrInstallation.AllFunctions)
            {
                RowLocationViewModel rowElement = new RowLocationViewModel(vm);
                rowElement.UpdateFromBoundElement(func.UId);
                rowElement.IsChecked = true;
                vm.RowCache.Add(rowElement);
            }

            foreach (IModule mod in CurrInstallation.AllModules)
            {
                RowLocationViewModel rowElement = new RowLocationViewModel(vm);
                rowElement.UpdateFromBoundElement(mod.UId);
                rowElement.IsChecked = true;
                vm.RowCache.Add(rowElement);
            }
            SetupNetworksUiProperties(vm);
            SetupNetworkConsumed(vm);
            vm.RowCache.EnableNotifications();

            // The expand-all action is sent to the dispatcher only after every row exists and
            // notifications are back on, so it runs against the complete rebuilt cache.
            Application.Current.Dispatcher.InvokeIfRequired(
                () =>
            {
                vm.AllNodesInTreeExpand.Invoke();
            },
                DispatcherPriority.Normal
            );

            // Uses the same rule as the Insert path. For example, an installation with one
            // location and no functions or modules ends with that row selected and an empty
            // multi-selection list.
            if (vm.RowCache.RowsCount == 1)
            {
                vm.SelectedItem = vm.RowCache.GetFirstRow();
                vm.SelectedItems.Clear();
            }
        }
    }
}
