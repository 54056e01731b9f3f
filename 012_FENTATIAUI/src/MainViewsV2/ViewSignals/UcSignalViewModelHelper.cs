/*
 * Extension methods that turn installation changes, live-data events and reactive events into
 * RowSignalCache operations on a UcSignalViewModel. Bulk changes are wrapped in
 * DisableNotifications and EnableNotifications so the bound collection refreshes once. Live-data
 * work is sent to the application dispatcher at Normal priority. The static _isFirstTime flag is
 * shared by every view model in the process, so the one-time criteria notification happens once
 * overall, not once per view.
 */
using FENTATIA.UI.Extensions;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Threading;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Installation.Events;
using FENTATIA.Model.Management.Bacnet;
using FENTATIA.Model.Parameters.v2.Events;
using FENTATIA.UI.Controls;
using FENTATIA.UI.MainViewsV2.ReactiveEvents;

namespace FENTATIA.UI.MainViewsV2.ViewSignals
{
    internal static class UcSignalViewModelHelper
    {
        static UcSignalViewModelHelper()
        {
            _isFirstTime = true;
        }

        private static Installation CurrentInstallation => Installation.GetInstance();
        private static BacnetManager BacnetManager => BacnetManager.Instance;

        internal static void ManageInstallationChanged(this UcSignalViewModel signalViewModel, InstallationChanged installationChanged)
        {
            // Ignores changes while a configuration is loading and events that carry no signal
            // ids.
            if (CurrentInstallation.IsLoadingConfiguration || !installationChanged.SignalsId.Any())
            {
                return;
            }

            // Add and update use only the non-diagnostic ids; removal below uses the full
            // SignalsId list.
            var dontNotifyBySignalId = installationChanged.SignalsIdNoDiagnostic.ToList();

            signalViewModel.RowCache.DisableNotifications();
            switch (installationChanged.NotifiedAction)
            {
                case Installation.Actions.Added:
                case Installation.Actions.Insert:
                    foreach (var signalId in dontNotifyBySignalId)
                    {
                        // Each row is filled from its signal before Add, because Add indexes by
                        // the row's Id, ProviderId and ProviderLocationId.
                        var row = new RowSignalViewModel(signalViewModel);
                        row.UpdateFromBoundSignal(signalId);
                        signalViewModel.RowCache.Add(row);
                    }
                    break;

                case Installation.Actions.Renamed:
                case Installation.Actions.StatusReset:
                case Installation.Actions.Update:
                    foreach (var signalId in dontNotifyBySignalId)
                    {
                        signalViewModel.RowCache.UpdateBySignalId(signalId);
                    }

                    break;

                case Installation.Actions.Removed:
                case Installation.Actions.Remove:
                    // RemoveBySignalId returns early for ids that are not cached, so diagnostic
                    // ids never added are harmless here.
                    foreach (var signalId in installationChanged.SignalsId)
                    {
                        signalViewModel.RowCache.RemoveBySignalId(signalId);
                    }

                    break;
            }

            // ripristina le notifiche dopo aver fatto le operazioni
            signalViewModel.RowCache.EnableNotifications();
            // caso in cui devo inserire nel filter criteria e hanno appena cambiato installazione
            signalViewModel.NotifySignalCriteriaIfNull();
        }

        internal static void ManageNotifyLiveData(this UcSignalViewModel signalViewModel, LiveDataOptionBaseEvent liveDataBaseEvent)
        {
            signalViewModel.RowCache.DisableNotifications();

            foreach (ILiveDataOptionBase liveDataOptionBase in liveDataBaseEvent.LiveDataOptionBases)
            {
                if (liveDataOptionBase is LiveDataOptionLegacyModule)
                {
                    var modNotify = liveDataOptionBase as LiveDataOptionLegacyModule;
                    Application.Current.InvokeIfNotNullAndRequired(() =>
                    {
                        // Only a disconnection is handled; a module reported present changes
                        // nothing here.
                        if (modNotify.IsModulePresent == false)
                        {
                            // GetValueOrDefault passes 0 when the module uid is missing.
                            NotifyModuleConnectionStatus(signalViewModel, modNotify.LiveObjectUid.GetValueOrDefault(),
                                modNotify.IsModulePresent);
                        }
                    }, DispatcherPriority.Normal);
                }
                else if (liveDataOptionBase is LiveDataOptionLegacyFunction)
                {
                    Application.Current.InvokeIfNotNullAndRequired(() =>
                    {
                        signalViewModel.ManageLiveDataSignal(liveDataOptionBase as LiveDataOptionLegacyFunction);
                    }, DispatcherPriority.Normal);
                }
                else if (liveDataOptionBase is LiveDataOptionNotifyStatus)
                {
                    Application.Current.InvokeIfNotNullAndRequired(() =>
                    {
                        var result = liveDataOptionBase as LiveDataOptionNotifyStatus;
                        // Any status other than Enabled turns live data off; the filter criteria
                        // are then updated to match.
                        signalViewModel.IsLiveDataEnabled = result!.Status == LiveDataOptionNotifyStatus.LiveDataStatus.Enabled;
                        signalViewModel.UpdateFilterCriteria();
                    }, DispatcherPriority.Normal);
                }

                // The flag is cleared inside the dispatched action, so every item read before that
                // action runs sees it still true.
                if (_isFirstTime)
                {
                    Application.Current.InvokeIfNotNullAndRequired(() =>
                    {
                        signalViewModel.NotifySignalCriteriaIfNull();
                        _isFirstTime = false;
                    }, DispatcherPriority.Normal);
                }
            }

            signalViewModel.RowCache.EnableNotifications();
        }

        private static bool _isFirstTime;

        /// <summary>
        /// Marks every row of the module as DISCONNECTED in both value and tooltip; setting
        /// LiveValue also goes through the row's animation throttle.
        /// </summary>
        internal static void NotifyModuleConnectionStatus(this UcSignalViewModel vm, int moduleId, bool isPresent)
        {
            if (!isPresent)
            {
                var signalsByProviderId = vm.RowCache.GetByProviderId(moduleId);

                foreach (var signal in signalsByProviderId)
                {
                    signal.LiveValue = signal.LiveValueTooltip = RowSignalViewModel.DISCONNECTED;
                }
            }
        }

        /// <summary>
        /// Events without a uid are dropped; the lookup applies the provider-to-main-status
        /// redirect, and an unknown id is ignored.
        /// </summary>
        private static void ManageLiveDataSignal(this UcSignalViewModel signalViewModel, LiveDataOptionLegacyFunction liveDataSignal)
        {
            if (!liveDataSignal.LiveObjectUid.HasValue)
            {
                return;
            }

            var queryId = liveDataSignal.LiveObjectUid.Value;

            var row = signalViewModel.RowCache.GetBySignalId(queryId);

            row?.UpdateLiveData(liveDataSignal);
        }

        /// <summary>
        /// The cache is cleared before notifications are disabled. FilterText changes to a single
        /// space for the reload and back to empty afterwards.
        /// </summary>
        internal static void LoadAllSignals(this UcSignalViewModel signalViewModel)
        {
            if (signalViewModel == null)
            {
                return;
            }

            signalViewModel.FilterText = " ";

            signalViewModel.RowCache.Clear();
            signalViewModel.RowCache.DisableNotifications();

            // Only signals in AllSignalsNotFunctionDiagnosable get rows.
            foreach (var signal in CurrentInstallation.AllSignalsNotFunctionDiagnosable)
            {
                var row = new RowSignalViewModel(signalViewModel);
                row.UpdateFromBoundSignal(signal.UId);
                signalViewModel.RowCache.Add(row);
            }

            signalViewModel.RowCache.EnableNotifications();

            signalViewModel.FilterText = string.Empty;
        }

        internal static void ManageReactiveEvent(this UcSignalViewModel signalViewModel, Model.Reactive.IReactiveEventModel rEvt)
        {
            // Events raised by a view model with the same ViewModelName are skipped.
            if (rEvt.SenderViewModelName == signalViewModel.ViewModelName)
                return;

            switch (rEvt)
            {
                case ReactiveLocationCheckedChanged:
                    var locs = rEvt as ReactiveLocationCheckedChanged;
                    signalViewModel.ManageLocationCheckedChanged(locs!);
                    break;

                case ReactiveInfoModule:
                    var module = rEvt as ReactiveInfoModule;

                    // Every row of the module is re-read from its own bound signal.
                    var signals = signalViewModel.RowCache.GetByProviderId(module!.ModuleId);
                    foreach (var signal in signals)
                    {
                        signal.UpdateFromBoundSignal(signal.Id);
                    }

                    break;
            }
        }

        private static void ManageLocationCheckedChanged(this UcSignalViewModel signalViewModel, ReactiveLocationCheckedChanged locations)
        {
            // Only rows that pass CanBeSetToVisible follow the location's checked state; the
            // filter criteria are updated once after the loop.
            foreach (var signalVm in signalViewModel.RowCache.GetByLocationId(locations.SourceLocationId))
            {
                if (signalVm.CanBeSetToVisible())
                {
                    signalVm.IsVisible = locations.IsChecked;
                }
            }

            signalViewModel.UpdateFilterCriteria();
        }
    }
}
