/*
 * Runs a wireless orphan search as three activities shown in order: submasters, modules, user
 * matching. StartSearch resets them and sends the controller search command.
 * OnCommunicationChanged routes subnet and module notifications to the two ManageFieldData
 * overloads, which advance the activities and finally keep the raw result in LastScanRawData.
 * RefreshData rebuilds SubMasters from that result and matches each item with the installation.
 * GetCandidatesFor, BindDiscovered, AddDiscovered and AlignInstallationToField then all work on
 * that rebuilt list. Every communication event restarts the scheduler timeout, and
 * OnSchedulerElapsed turns its expiry into an error.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FENTATIA.IO;
using FENTATIA.IO.Errors;
using FENTATIA.IO.Extensions;
using FENTATIA.IO.RemoteCommands.Notifications;
using FENTATIA.IO.SubnetManager;
using FENTATIA.Localization;
using FENTATIA.Model.Common;
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Modules;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Factories;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Installation.StandardCriteria;
using FENTATIA.Model.Templates;
using FENTATIA.Model.Interfaces;
using Scheduler = FENTATIA.Scheduler;
using IElement = FENTATIA.Model.Interfaces.IElement;
using IModule = FENTATIA.Model.Interfaces.IModule;
using Module = FENTATIA.Model.Core.Module;

namespace FENTATIA.Model.Tasks.WirelessOrphansDiscovery
{
    /// <summary>
    /// Searches the wireless (WiDup) submasters for orphan modules, the field modules no submaster
    /// holds in its configuration, and matches them with the planned modules: the wireless
    /// counterpart of ModulesDiscovery.Task, with the controller's search asked for orphans only.
    /// </summary>
    public class Task : BaseTask
    {
        #region consts

        /// <summary>
        /// Activity keys used with Activities and SwitchToActivity.
        /// </summary>
        public const string ACT_DiscoverySubmasters = "WiDupDiscoverySubmasters";
        public const string ACT_DiscoveryModules = "WiDupDiscoveryModules";
        public const string ACT_UserMatching = "WiDupUserMatching";

        #endregion

        /// <summary>
        /// Rebuilt in place by RefreshData; SubMasters exposes this same list.
        /// </summary>
        private readonly IList<DiscoveredSubmaster> _subMasters;

        public Task() : base("DiscoveryWirelessOrphansTimeout", 60, true)
        {
            LastScanRawData = null;
            _subMasters = new List<DiscoveredSubmaster>();
            SkipUserMatchingActivity = false;
            IsFullScanRequired = false;
        }

        /// <summary>
        /// Passed to the search command so the submasters are rescanned. Apart from the
        /// constructor, only PerformFullScan sets it here, and nothing here clears it afterwards.
        /// </summary>
        public bool IsFullScanRequired { get; set; }

        public bool SkipUserMatchingActivity { get; set; }

        /// <summary>
        /// Null until a search completes, and RefreshData does nothing while it is null.
        /// </summary>
        private Notify_SearchModules LastScanRawData { get; set; }

        public IList<DiscoveredSubmaster> SubMasters => _subMasters;

        /// <summary>
        /// Time when the last scan was started; null before the first one.
        /// </summary>
        public DateTime? LastFullScan { get; set; }

        protected override void OnInit(BaseTaskParameters parameters)
        {
            // The parameter is optional; without it the flag keeps its current value.
            if (parameters is InitTaskParameter p)
                SkipUserMatchingActivity = p.SkipUserMatchingActivity;

            CurrentState = StatesEnum.Created;
            LastFullScan = null;
            Labels.Title = ModelLabels.NetworkAndModuleDiscovery.Localize();
            // Created waiting: the controller adds a row for each activity when it waits.
            AddActivity(CreateActivity(ACT_DiscoverySubmasters, ModelLabels.SearchingSubmasters.Localize(), 0, StatesEnum.Waiting));
            AddActivity(CreateActivity(ACT_DiscoveryModules, ModelLabels.SearchingModules.Localize(), 1, StatesEnum.Waiting));
            // User matching gets its own activity type instead of CreateActivity.
            AddActivity(new ActivityUserMatching(ACT_UserMatching)
            {
                MainDescription = ModelLabels.UserMatchingModules.Localize(),
                SubDescription = "...",
                CurrentState = StatesEnum.Waiting,
                Percentage = 0,
                Index = 2,
            });

            // Waiting is set only after every activity exists.
            CurrentState = StatesEnum.Waiting;
            IsReleaseResourcesOnStop = false;
        }

        protected override void OnStart(BaseTaskParameters parameters)
        {
            if (parameters is InitTaskParameter p)
                SkipUserMatchingActivity = p.SkipUserMatchingActivity;
            StartSearch();
        }

        protected override void OnResume(BaseTaskParameters parameters)
        {
            if (parameters is InitTaskParameter p)
                SkipUserMatchingActivity = p.SkipUserMatchingActivity;
            // A resumed search starts with a full timeout, because OnError and OnSuspend paused
            // it.
            Scheduler.ResetTaskRemaining(_timeoutTaskId);
            Scheduler.SetTaskStatus(_timeoutTaskId, Scheduler.SchedulerTaskStatus.Running);
            StartSearch();
        }

        /// <summary>
        /// Resets the activities and asks the controller for the wireless orphans only (no wired
        /// modules); the submasters are rescanned when a full scan is required.
        /// </summary>
        private void StartSearch()
        {
            // Cleared again by OnError and OnSuspend.
            _handleConnectionData = true;
            // Idle, not Waiting: the controller adds a row for a waiting activity, and the rows
            // are already there.
            foreach (BaseActivity activity in Activities.Values)
            {
                activity.SubDescription = "...";
                activity.Percentage = 0;
                activity.CurrentState = StatesEnum.Idle;
                activity.ResetMessages();
                OnNotifyStateChanged(activity);
            }
            // Cleared so no activity of a previous run counts as current; the module handler
            // compares it to decide whether to switch.
            _currentActivityName = null;
            // Set on every search start, not only full scans, and HasSomeMatch reads it to know
            // whether any scan has run.
            LastFullScan = DateTime.Now;
            SwitchToActivity(ACT_DiscoverySubmasters, StatesEnum.Running, StatesEnum.Terminated);
            Installation.CommunicationManager.SendCommand(CommunicationManagerFactory.GetCommand_ControllerSearchModules(false, true, IsFullScanRequired, false));
        }

        protected override void OnStop(BaseTaskParameters parameters)
        {
        }

        protected override void OnError(BaseTaskParameters parameters)
        {
            _handleConnectionData = false;
            // Pausing keeps the timeout from firing again while the task stays in error.
            Scheduler.SetTaskStatus(_timeoutTaskId, Scheduler.SchedulerTaskStatus.Paused);
            if (CurrentActivity != null)
                CurrentActivity.CurrentState |= StatesEnum.Error;
            OnNotifyStateChanged();
        }

        protected override void OnSuspend(BaseTaskParameters parameters)
        {
            _handleConnectionData = false;
            Scheduler.SetTaskStatus(_timeoutTaskId, Scheduler.SchedulerTaskStatus.Paused);
            if (CurrentActivity != null)
                CurrentActivity.CurrentState = StatesEnum.Blocked;
            OnNotifyStateChanged();
        }

        protected override void OnSchedulerElapsed()
        {
            // Raised when no communication event arrived within the timeout, since each event
            // restarts it.
            base.Error(global::FENTATIA.Localization.Keys.Application.UserMessages.Error.Timeout);
        }

        protected override void OnCommunicationChanged(object sender, CommunicationManagerEventArgs e)
        {
            // Any event restarts the timeout, including events about other commands.
            Scheduler.ResetTaskRemaining(_timeoutTaskId);

            // A failed command ends the search with its localized result as the activity's
            // message, whatever state the event reports.
            if (e.Command != null && e.Command.ExecutionResult != CommandResult.CommandExecutedOk)
            {
                CurrentActivity.AddErrorMessage(e.Command.ExecutionResult.Localize());
                base.Error();
                return;
            }

            if (e.State == CommunicationManagerEventArgs.States.Error)
            {
                base.Error();
            }
            else if (e.State == CommunicationManagerEventArgs.States.Connected)
            {
                // Other commands are ignored.
                if (e.Command is Notify_SearchSubnets subnets)
                    ManageFieldData(subnets);
                else if (e.Command is Notify_SearchModules modules)
                    ManageFieldData(modules);
            }
        }

        private void ManageFieldData(Notify_SearchSubnets response)
        {
            if (response.SearchStatus == Notify_SearchSubnets.SearchStatusType.InProgress)
            {
                SwitchToActivity(ACT_DiscoverySubmasters, StatesEnum.Running, StatesEnum.Terminated);
                CurrentActivity.SubDescription = String.Format(ModelLabels.Found.Localize() + " {0} " + ModelLabels.Networks.Localize() + "...", response.NumSubmasters);
                // Grows by one per progress notice, capped at 99 so only Completed reaches 100. At
                // 99 it stays 99.
                CurrentActivity.Percentage = Math.Min(99, CurrentActivity.Percentage + 1);
                OnNotifyStateChanged();
            }
            else if (response.SearchStatus == Notify_SearchSubnets.SearchStatusType.Completed)
            {
                CurrentActivity.SubDescription = String.Format("{0} " + ModelLabels.NetworksSynchronized.Localize(), response.NumSubmasters);
                CurrentActivity.Percentage = 100;
                SwitchToActivity(ACT_DiscoveryModules, StatesEnum.Running, StatesEnum.Terminated);
            }
        }

        /// <summary>
        /// Progress notifications count the orphans found; the last one (no longer searching) holds
        /// the result: the wireless submasters and their orphans are rebuilt from it and matched
        /// with the installation, which completes the user-matching step.
        /// </summary>
        private void ManageFieldData(Notify_SearchModules response)
        {
            // If no subnet Completed notice came, the first module notification closes the
            // submaster step itself.
            if (_currentActivityName != ACT_DiscoveryModules)
            {
                Activities[ACT_DiscoverySubmasters].Percentage = 100;
                SwitchToActivity(ACT_DiscoveryModules, StatesEnum.Running, StatesEnum.Terminated);
            }

            if (response.IsSearchingModules)
            {
                int totalModules = response.SubnetsInformation.Values.Where(IsWireless).Sum(s => s.Modules.Count);
                CurrentActivity.CurrentState = StatesEnum.Running;
                // Counts wireless subnets only. 50 modules give 50*100/250 = 20, and 300 give 120,
                // capped to 99. Math.Max keeps the bar from moving back.
                CurrentActivity.Percentage = Math.Max(CurrentActivity.Percentage, Math.Min(99, totalModules * 100 / 250));
                CurrentActivity.SubDescription = String.Format(ModelLabels.Found.Localize() + " {0} " + ModelLabels.Modules.Localize(), totalModules);
                OnNotifyStateChanged();
                return;
            }

            // Kept before RefreshData, which reads it.
            LastScanRawData = response;
            CurrentActivity.Percentage = 100;
            SwitchToActivity(ACT_UserMatching, StatesEnum.Running, StatesEnum.Terminated);
            RefreshData();
            Installation.IsTaskInProgress = false;
            // Set again after RefreshData so the matching step ends at 100 and Completed.
            CurrentActivity.Percentage = 100;
            CurrentActivity.CurrentState = StatesEnum.Completed;
            OnNotifyStateChanged();
        }

        private static bool IsWireless(Notify_SearchModules.SubnetSearchInfo info)
        {
            // Both WiDup generations count as wireless.
            return info.SubnetType == Notify_SearchModules.SubnetType.Widup || info.SubnetType == Notify_SearchModules.SubnetType.WidupV2;
        }

        /// <summary>
        /// Rebuilds the discovered submasters and orphans from the last scan and matches them with
        /// the installation (fake negative ids, as the wired discovery gives them). Does nothing
        /// before a scan has completed.
        /// </summary>
        public void RefreshData()
        {
            if (LastScanRawData == null) return;

            // Each call replaces the items with new ones built from the same scan, so a binding
            // carries over only through the SIN matching below.
            SubMasters.Clear();
            int fakeId = -1000;
            foreach (Notify_SearchModules.SubnetSearchInfo info in LastScanRawData.SubnetsInformation.Values.Where(IsWireless))
            {
                DiscoveredSubmaster submaster = GetDiscoveredSubmaster(info);
                // A submaster already listed is skipped together with its modules.
                if (SubMasters.Contains(submaster)) continue;
                foreach (MacInfo field in info.Modules)
                {
                    DiscoveredModule module = GetDiscoveredModule(field, submaster);
                    if (!submaster.Modules.Contains(module))
                        submaster.Modules.Add(module);
                }
                SubMasters.Add(submaster);
            }

            // Submasters take ids first, then modules continue from where they stopped through the
            // ref counter. Two submasters with three modules each give -1000 and -1001, then -1002
            // to -1007.
            foreach (DiscoveredSubmaster s in SubMasters)
            {
                s.Id = fakeId--;
                MergeInstallationDataSubmaster(s);
            }
            // A separate pass, so every submaster has its id and match before any module gets one.
            foreach (DiscoveredSubmaster s in SubMasters)
                MergeInstallationDataModules(s, ref fakeId);
        }

        private void MergeInstallationDataSubmaster(DiscoveredSubmaster subField)
        {
            ModulesSearchCriteria criteria = new ModulesSearchCriteria
            {
                SpecifiedSIN = subField.SinAsString,
                SinFilter = ModulesSearchCriteria.SinTypes.Specified
            };
            // Candidates are refilled on every call.
            subField.MatchingSubmasters.Clear();
            IList<IElement> matched = Installation.GetElement(criteria);
            // Exactly one SIN match binds. None or several fall back to candidates: installed
            // submasters of the same part number whose SIN is zero.
            if (matched.Count == 1)
            {
                subField.BoundElement = matched[0] as ModuleSubmasterBase;
                return;
            }
            criteria.SpecifiedSIN = string.Empty;
            criteria.SinFilter = ModulesSearchCriteria.SinTypes.Zero;
            criteria.PartNumber = subField.PartNumber;
            foreach (IElement element in Installation.GetElement(criteria))
                subField.MatchingSubmasters.Add(element as ModuleSubmasterBase);
        }

        private void MergeInstallationDataModules(DiscoveredSubmaster subField, ref int fakeId)
        {
            foreach (DiscoveredModule m in subField.Modules)
            {
                m.Id = fakeId--;
                ModulesSearchCriteria criteria = new ModulesSearchCriteria
                {
                    SpecifiedSIN = m.SinAsString,
                    SinFilter = ModulesSearchCriteria.SinTypes.Specified,
                    PartNumber = m.PartNumber
                };
                // An undefined network leaves the search unrestricted to any network.
                if (subField.OwnedNetwork != "Undefined")
                    criteria.AttachToNetwork = subField.OwnedNetwork;

                IList<IElement> matched = Installation.GetElement(criteria);
                // Same rule as for submasters, except that the fallback keeps the part number and
                // network filters.
                if (matched.Count == 1)
                {
                    m.BoundElement = matched[0] as Module;
                    continue;
                }
                criteria.SpecifiedSIN = string.Empty;
                criteria.SinFilter = ModulesSearchCriteria.SinTypes.Zero;
                foreach (IElement element in Installation.GetElement(criteria))
                    m.MatchingModules.Add(element as Module);
            }
        }

        /// <summary>
        /// Checks if a planned module has at least one match among the orphans discovered.
        /// </summary>
        public bool HasSomeMatch(IModule installed)
        {
            // Before any scan, a module that already has a SIN has no match. One without a SIN
            // goes on, but with no scan data the candidate list is empty.
            if (!LastFullScan.HasValue && !string.IsNullOrEmpty(installed.FormattedSin))
                return false;
            RefreshData();
            return GetCandidatesFor(installed).Count > 0;
        }

        /// <summary>
        /// For a submaster, the first unbound discovered submaster of its part number; for a module,
        /// the unbound orphans of its part number under the one submaster owning its network.
        /// </summary>
        public IList<Discovered> GetCandidatesFor(IModule installed)
        {
            string network = installed.GetNetworkEnum();
            string reqPartNum = installed.PartNumber;
            IList<Discovered> ret = new List<Discovered>();

            // A submaster gets at most one candidate.
            if (installed is IModuleSubMasterBase)
            {
                DiscoveredSubmaster sub = SubMasters.FirstOrDefault(s => s.PartNumber == reqPartNum && s.BoundElement == null);
                if (sub != null) ret.Add(sub);
            }
            else
            {
                // Modules are offered only when exactly one discovered submaster owns the network;
                // with none or several the list is empty.
                List<DiscoveredSubmaster> subs = SubMasters.Where(s => s.OwnedNetwork == network).ToList();
                if (subs.Count == 1)
                {
                    foreach (DiscoveredModule mod in subs[0].Modules.Where(m => m.PartNumber == reqPartNum && m.BoundElement == null))
                        ret.Add(mod);
                }
            }
            return ret;
        }

        /// <summary>
        /// Runs the search again, rescanning the submasters.
        /// </summary>
        public void PerformFullScan()
        {
            IsFullScanRequired = true;
            OnResume(null);
        }

        public void BindDiscovered(Discovered discovered, IModule iModule)
        {
            discovered.BoundElement = iModule;
            iModule.SinHigh = Convert.ToByte(discovered.SinH);
            iModule.SinMed = Convert.ToByte(discovered.SinM);
            iModule.SinLow = Convert.ToByte(discovered.SinL);

            // Discovered submasters never change the revision, and an empty revision string leaves
            // it as it is.
            if (iModule is Module m && !String.IsNullOrEmpty(discovered.FirmwareRevision) && !(discovered is DiscoveredSubmaster))
                m.SwitchToRevision(Convert.ToInt32(discovered.FirmwareRevision));

            // The installation is updated before the candidate lists are pruned.
            Installation.Update(iModule, null, false, false);

            // A bound element is no more a candidate of the other discovered items.
            if (iModule is IModuleSubMasterBase bound)
            {
                foreach (DiscoveredSubmaster sub in SubMasters)
                    sub.RemoveFromCandidate(bound);
            }
            else
            {
                foreach (DiscoveredModule module in SubMasters.SelectMany(s => s.Modules))
                    module.RemoveFromCandidate(iModule);
            }
        }

        /// <summary>
        /// Inserts a discovered orphan (on its submaster's network) or submaster (on the first free
        /// network of its family) in the installation and binds it.
        /// </summary>
        public IModule AddDiscovered(Discovered discovered)
        {
            // The new module is built from the part number at the root location.
            Module addedModule = FactoryMain.GetModule(new InstanceParameter(discovered.PartNumber, string.Empty, Installation.RootLocation)) as Module;
            addedModule.SinHigh = Convert.ToByte(discovered.SinH);
            addedModule.SinMed = Convert.ToByte(discovered.SinM);
            addedModule.SinLow = Convert.ToByte(discovered.SinL);

            ActivityAdditionalInfo addInfo;
            if (discovered is DiscoveredModule d)
            {
                addedModule.SwitchToRevision(d.GetFirmwareRevision());
                // An orphan joins its own submaster's network.
                addInfo = new ActivityAdditionalInfo { RequestedNetwork = d.Netowrk };
            }
            else
            {
                // A submaster takes the first free network of its family.
                string network = Installation.NetRepos.GetFirstAvailableNetworkEnum(addedModule.NetFamily);
                addInfo = new ActivityAdditionalInfo { RequestedNetwork = network, NetFamilyToManage = addedModule.NetFamily };
            }
            Installation.Insert(addedModule, addInfo);
            discovered.BoundElement = addedModule;
            return addedModule;
        }

        /// <summary>
        /// Adds to the installation the unbound orphans, among the given SINs, of the submaster with
        /// the given id; those of a part number no module has are left out.
        /// </summary>
        public void AlignInstallationToField(int idParent, IList<string> sins)
        {
            DiscoveredSubmaster submaster = SubMasters.FirstOrDefault(s => s.Id == idParent);
            // An unknown id adds nothing.
            if (submaster == null) return;
            // ToList takes a snapshot first, because AddDiscovered sets BoundElement, which the
            // filter reads.
            foreach (DiscoveredModule m in submaster.Modules.Where(m => m.BoundElement == null && sins.Contains(m.SinAsString) && m.PartNumber != "NONE").ToList())
                AddDiscovered(m);
        }

        private static DiscoveredModule GetDiscoveredModule(MacInfo fieldModule, DiscoveredSubmaster subMaster)
        {
            DiscoveredModule ret = new DiscoveredModule(subMaster)
            {
                SinL = Convert.ToInt32(fieldModule.MacLow),
                SinM = Convert.ToInt32(fieldModule.MacMed),
                SinH = Convert.ToInt32(fieldModule.MacHigh),
                Family = Convert.ToInt32(fieldModule.Family),
                SubFamily = Convert.ToInt32(fieldModule.SubFamily),
                FirmwareRevision = Convert.ToInt32(fieldModule.FwRevision).ToString()
            };
            // The part number depends on family, subfamily and firmware revision together.
            ret.PartNumber = FactoryModule.GetModulePartNumber(ret.Family, ret.SubFamily, ret.GetFirmwareRevision());
            return ret;
        }

        /// <summary>
        /// The submaster's SIN is split from its hex form as the wired discovery does it; the part
        /// number follows the WiDup generation of the subnet.
        /// </summary>
        private static DiscoveredSubmaster GetDiscoveredSubmaster(Notify_SearchModules.SubnetSearchInfo currentSubnet)
        {
            // 0x1A2B3C gives "1A2B3C", so SinL 0x1A, SinM 0x2B, SinH 0x3C. A shorter value is
            // padded: 0xABC gives "000ABC", so SinL 0, SinM 0x0A, SinH 0xBC.
            string fieldMac = currentSubnet.SubMasterSIN.ToString("X").PadLeft(6, '0');
            return new DiscoveredSubmaster
            {
                SinL = Convert.ToInt32(fieldMac.Substring(0, 2), 16),
                SinM = Convert.ToInt32(fieldMac.Substring(2, 2), 16),
                SinH = Convert.ToInt32(fieldMac.Substring(4, 2), 16),
                FirmwareRevision = currentSubnet.SubMasterFw,
                PartNumber = currentSubnet.SubnetType == Notify_SearchModules.SubnetType.WidupV2 ? "SH2WBU230N" : "SH2WBU230"
            };
        }

        protected override BaseActivity CreateActivity(string name, string mainDescription, string subDescrption, int index, StatesEnum state = StatesEnum.Created)
        {
            // Plain activities used for the two search steps.
            return new Activity(name)
            {
                MainDescription = mainDescription,
                SubDescription = subDescrption,
                CurrentState = state,
                Percentage = 0,
                Index = index,
            };
        }

        protected override BaseActivity CreateActivity(string name, string mainDescription, int index, StatesEnum state = StatesEnum.Created)
        {
            // The shorter overload uses "..." as the sub-description.
            return CreateActivity(name, mainDescription, "...", index, state);
        }
    }
}
