/*
 * Runs the network and module discovery as four activities in order: search submasters, search
 * modules, merge automatically with the installation, then match with user help. Starting or
 * resuming resets the activity rows and sends a search command through the installation's
 * communication manager. Each notification from the field resets the timeout scheduler task and
 * moves the current activity forward. When the module search reports it has finished, the response
 * is kept, rebuilt into DiscoveredSubmaster and DiscoveredModule objects in SubMasters, and each
 * object is looked up in the installation by SIN, part number and network to bind it or to collect
 * candidates. The bind, add and replace methods then write the field data back into the
 * installation, and AlignInstallationToField does this for all entries on a background thread.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

using NLog;
using NLog.Config;
using NLog.Targets;
using FENTATIA.DataAccess;
using FENTATIA.Extensions;
using FENTATIA.IO;
using FENTATIA.IO.Errors;
using FENTATIA.IO.Extensions;
using FENTATIA.IO.RemoteCommands.Notifications;
using FENTATIA.IO.SubnetManager;
using FENTATIA.Localization;
using FENTATIA.Localization.Keys;
using static FENTATIA.Localization.Keys.Application;
using FENTATIA.Model.Common;
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Modules;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Factories;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Installation.StandardCriteria;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Options;
using FENTATIA.Model.Templates;
using FENTATIA.ObjectModel;
using Scheduler = FENTATIA.Scheduler;
using IElement = FENTATIA.Model.Interfaces.IElement;
using IModule = FENTATIA.Model.Interfaces.IModule;
using Module = FENTATIA.Model.Core.Module;

namespace FENTATIA.Model.Tasks.ModulesDiscovery
{
    public class Task : BaseTask
    {
        #region consts

        /// <summary>
        /// Keys for the four activities. OnInit registers them with indexes 0 to 3 in this order,
        /// and the rest of the class uses them to index Activities and to compare against
        /// _currentActivityName.
        /// </summary>
        public const string ACT_DiscoverySubmasters = "DiscoverySubmasters";
        public const string ACT_DiscoveryModules = "DiscoveryModules";
        public const string ACT_SystemMerging = "SystemMerging";
        public const string ACT_UserMatching = "UserMatching";

        private const string _communicationChangedMsgFormat = "Receive MSG[{0}] of type: {1}";
        /// <summary>
        /// Trace templates filled in by the two ManageFieldData overloads. For subnets they take
        /// the command counter and search status. For modules they take the time, counter,
        /// searching flag, execution result and command type.
        /// </summary>
        private const string _communicationChangedMngFieldDataSubnets = "Notify_SearchSubnets MSG[{0}] SearchStatus: {1}; ";
        private const string _communicationChangedMngFieldDataModules = "M.D. {0}: Received cmd[{1}]: IsSearchingModules = {2}; ExecutionResult={3}; Type={4}";

        #endregion

        /// <summary>
        /// Backing list for SubMasters. It is created once here and afterwards only cleared and
        /// refilled, never replaced, so a reference obtained through SubMasters always shows the
        /// current content.
        /// </summary>
        private IList<DiscoveredSubmaster> _subMasters;

        /// <summary>
        /// The task starts with no scan response, an empty submaster list and both flags false. The
        /// activities themselves are created later, in OnInit.
        /// </summary>
        public Task() : base("DiscoveryModulesTimeout", 60, true)
        {
            LastScanRawData = null;
            _subMasters = new List<DiscoveredSubmaster>();
            SkipUserMatchingActivity = false;
            IsFullScanRequired = false;
        }


        /// <summary>
        /// Passed as the third flag of the search command sent by OnResume. PerformFullScan sets it
        /// to true and PerformQuickScan sets it to false. OnStart always sends false in that
        /// position instead.
        /// </summary>
        public bool IsFullScanRequired { get; set; }

        public bool SkipUserMatchingActivity { get; set; }

        protected override void OnInit(BaseTaskParameters parameters)
        {
            if(parameters is InitTaskParameter)
            {
                InitTaskParameter p = parameters as InitTaskParameter;
                SkipUserMatchingActivity = !p.SkipUserMatchingActivity;
            }

            // The state stays Created while the activities are being built and becomes Waiting
            // once all four exist.
            CurrentState = StatesEnum.Created;

            // A null LastFullScan makes HasSomeMatch return false for any installed module that
            // has a SIN, until OnStart or OnResume stamps a time.
            LastFullScan = null;
            Labels.Title = ModelLabels.NetworkAndModuleDiscovery.Localize();
            AddActivity(CreateActivity(ACT_DiscoverySubmasters, ModelLabels.SearchingSubmasters.Localize(), 0));
            AddActivity(CreateActivity(ACT_DiscoveryModules, ModelLabels.SearchingModules.Localize(), 1));
            // Merging and matching are created as ActivityUserMatching. The UserMatching property
            // casts with as, so it returns null for an entry built by CreateActivity instead.
            AddActivity(CreateActivtyUserMatching(ACT_SystemMerging, ModelLabels.AutomaticMergingModules.Localize(), 2));
            AddActivity(CreateActivtyUserMatching(ACT_UserMatching, ModelLabels.UserMatchingModules.Localize(), 3));
            
            CurrentState = StatesEnum.Waiting;
            IsReleaseResourcesOnStop = false;
        }

        /// <summary>
        /// Re-enables notification handling and resets all four rows. When called without
        /// parameters, it brings the state back to Waiting. It then records the scan time, makes
        /// the submaster search current and sends the search command.
        /// </summary>
        protected override void OnStart(BaseTaskParameters parameters)
        {
            // This flag is cleared again by OnError and OnSuspend.
            _handleConnectionData = true;

            ResetLabels();

            // The comparison uses the state with its error and warning flags removed. A Waiting
            // state carrying such a flag is left as it is, while any other state is replaced by
            // Waiting.
            if(parameters == null && CurrentState.GetStateWithoutErrorOrWarning() != StatesEnum.Waiting) {
                CurrentState = StatesEnum.Waiting;
            }

            if(parameters is InitTaskParameter) {
                InitTaskParameter p = parameters as InitTaskParameter;
                SkipUserMatchingActivity = !p.SkipUserMatchingActivity;
            }


            // Stamped before the command is sent, so HasSomeMatch treats a scan as started from
            // this point on.
            LastFullScan = DateTime.Now;

            // Makes the submaster search current and Running before the command goes out, so the
            // first subnet notification updates the right row.
            SwitchToActivity(ACT_DiscoverySubmasters, StatesEnum.Running, StatesEnum.Terminated);

            // The four boolean flags are passed by position. In OnResume the third one carries
            // IsFullScanRequired, while here it is always false.
            Installation.CommunicationManager.SendCommand(CommunicationManagerFactory.GetCommand_ControllerSearchModules(true, false, false, true));
        }

        /// <summary>
        /// Nothing is paused or released here, and the timeout task keeps its status. OnError and
        /// OnSuspend, by contrast, pause it.
        /// </summary>
        protected override void OnStop(BaseTaskParameters parameters)
        {
            
        }

        /// <summary>
        /// Stops handling notifications and pauses the timeout so it cannot fire again. It then
        /// flags the current activity as failed.
        /// </summary>
        protected override void OnError(BaseTaskParameters parameters)
        {
            _handleConnectionData = false;

            Scheduler.SetTaskStatus(_timeoutTaskId, Scheduler.SchedulerTaskStatus.Paused);

            // The bitwise OR keeps the existing state, for example Running, and adds the Error
            // flag to it. GetStateWithoutErrorOrWarning in OnStart strips that flag again.
            CurrentActivity.CurrentState |= StatesEnum.Error;

            OnNotifyStateChanged();
        }

        /// <summary>
        /// Works like OnError, except that the current activity's state is replaced by Blocked
        /// instead of receiving an extra flag. OnResume later restarts the timeout and the search.
        /// </summary>
        protected override void OnSuspend(BaseTaskParameters parameters)
        {
            _handleConnectionData = false;

            Scheduler.SetTaskStatus(_timeoutTaskId, Scheduler.SchedulerTaskStatus.Paused);

            CurrentActivity.CurrentState = StatesEnum.Blocked;

            OnNotifyStateChanged();
        }

        /// <summary>
        /// Restores each of the four rows to its localized main text, "..." as sub text, the
        /// Waiting state and an empty message list. It notifies listeners once per row. Both
        /// OnStart and OnResume call it, so a repeated scan begins from clean rows.
        /// </summary>
        private void ResetLabels()
        {

            Activities[ACT_DiscoverySubmasters].MainDescription = ModelLabels.SearchingSubmasters.Localize();
            Activities[ACT_DiscoverySubmasters].SubDescription = "...";
            Activities[ACT_DiscoverySubmasters].CurrentState = StatesEnum.Waiting;
            Activities[ACT_DiscoverySubmasters].ResetMessages();
            OnNotifyStateChanged(Activities[ACT_DiscoverySubmasters]);

            Activities[ACT_DiscoveryModules].MainDescription = ModelLabels.SearchingModules.Localize();
            Activities[ACT_DiscoveryModules].SubDescription = "...";
            Activities[ACT_DiscoveryModules].CurrentState = StatesEnum.Waiting;
            Activities[ACT_DiscoveryModules].ResetMessages();
            OnNotifyStateChanged(Activities[ACT_DiscoveryModules]);

            Activities[ACT_SystemMerging].MainDescription = ModelLabels.AutomaticMergingModules.Localize();
            Activities[ACT_SystemMerging].SubDescription = "...";
            Activities[ACT_SystemMerging].CurrentState = StatesEnum.Waiting;
            Activities[ACT_SystemMerging].ResetMessages();
            OnNotifyStateChanged(Activities[ACT_SystemMerging]);

            Activities[ACT_UserMatching].MainDescription = ModelLabels.UserMatchingModules.Localize();
            Activities[ACT_UserMatching].SubDescription = "...";
            Activities[ACT_UserMatching].CurrentState = StatesEnum.Waiting;
            Activities[ACT_UserMatching].ResetMessages();
            OnNotifyStateChanged(Activities[ACT_UserMatching]);
        }

        /// <summary>
        /// Follows the same sequence as OnStart and also restarts the timeout task. It passes
        /// IsFullScanRequired in the command, which is how PerformFullScan and PerformQuickScan
        /// choose the kind of search.
        /// </summary>
        protected override void OnResume(BaseTaskParameters parameters)
        {
            _handleConnectionData = true;

            if(parameters is InitTaskParameter) {
                InitTaskParameter p = parameters as InitTaskParameter;
                SkipUserMatchingActivity = !p.SkipUserMatchingActivity;
            }

            ResetLabels();

            // The remaining time is reset before the status is set back to Running, so the timeout
            // counts from the moment of resuming instead of from the point where it was paused.
            Scheduler.ResetTaskRemaining(_timeoutTaskId);
            Scheduler.SetTaskStatus(_timeoutTaskId, Scheduler.SchedulerTaskStatus.Running);


            SwitchToActivity(ACT_DiscoverySubmasters, StatesEnum.Running, StatesEnum.Waiting);

            LastFullScan = DateTime.Now;

            Installation.CommunicationManager.SendCommand(CommunicationManagerFactory.GetCommand_ControllerSearchModules(true, false, IsFullScanRequired, true));
        }

        /// <summary>
        /// Returns null if the entry is not an ActivityUserMatching. OnInit creates it with
        /// CreateActivtyUserMatching so that the cast succeeds.
        /// </summary>
        public ActivityUserMatching UserMatching
        {
            get { return Activities[ACT_UserMatching] as ActivityUserMatching; }
        }

        protected override void OnCommunicationChanged(object sender, CommunicationManagerEventArgs e)
        {
            // Any notification resets the timeout, even one that is later ignored. The task
            // therefore times out only after a full period with no traffic at all.
            Scheduler.ResetTaskRemaining(_timeoutTaskId);

            // The failure check comes before the state switch. A command with a result other than
            // CommandExecutedOk puts its localized result on the current activity and errors the
            // task, so it never reaches ManageFieldData, even in the Connected state.
            if(e.Command != null && e.Command.ExecutionResult != CommandResult.CommandExecutedOk) {
                CurrentActivity.AddErrorMessage(e.Command.ExecutionResult.Localize());
                base.Error();
                return;
            }

            switch(e.State) {
                case CommunicationManagerEventArgs.States.Error:
                    base.Error();
                    break;

                // Only in the Connected state are commands dispatched. Subnet notifications drive
                // the first activity and module notifications the second; any other command type
                // is ignored.
                case CommunicationManagerEventArgs.States.Connected:
                    if(e.Command != null) {
                        if(e.Command is Notify_SearchSubnets)
                            ManageFieldData(e.Command as Notify_SearchSubnets);
                        else if(e.Command is Notify_SearchModules) {
                            ManageFieldData(e.Command as Notify_SearchModules);
                        }
                    }
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// While the status is InProgress, the submaster row stays Running and its progress grows
        /// either by counting or by averaging the synchronization percentages. On Completed the row
        /// finishes at 100 and the module search starts. Any other status is only traced.
        /// </summary>
        private void ManageFieldData(Notify_SearchSubnets response)
        {
            AbstractStateMachine._logger.AddTrace(
                String.Format(_communicationChangedMngFieldDataSubnets, response.CommandCounter, response.SearchStatus.ToString()),
                new string[] { "Model", "Task", "Discovery", "Module", "Tool" });

            if(response.SearchStatus == Notify_SearchSubnets.SearchStatusType.InProgress)
            {
                // A subnet notification can arrive while another row is current, for example after
                // a resume. Switching back keeps these updates on the submaster row.
                if(_currentActivityName != ACT_DiscoverySubmasters) {
                    SwitchToActivity(ACT_DiscoverySubmasters, StatesEnum.Running, StatesEnum.Terminated);
                }
                CurrentActivity.CurrentState = StatesEnum.Running;
                if(!response.IsSynchronizing)
                {

                    CurrentActivity.SubDescription = String.Format(ModelLabels.Found.Localize() + " {0} "
                        + ModelLabels.Networks.Localize() + "...", response.NumSubmasters.ToString());
                    // While the subnets are still being counted there is no known total, so
                    // progress grows by one for each notification.
                    CurrentActivity.Percentage += 1;
                }
                else
                {
                    CurrentActivity.SubDescription = String.Format(ModelLabels.SynchronizingThe.Localize() + " {0} "
                        + ModelLabels.NetworksNoIt.Localize() + "...", response.NumSubmasters);

                    // Sums at most NumSubmasters entries and divides by NumSubmasters. For
                    // NumSubmasters 3 with entries 40, 70 and 100, the result is 210 / 3 = 70.
                    // With only 40 and 70 sent, it is 110 / 3 = 36.67. When the sum is 0 the
                    // division is skipped, which also covers NumSubmasters 0.
                    double sum = 0;

                    int localMax = Math.Min(response.SynchroPercentages.Count , response.NumSubmasters);

                    for(int i = 0 ; i < localMax ; i++)
                    {
                        sum += response.SynchroPercentages[i];
                    }

                    if(sum != 0)
                    {
                        sum = sum / Convert.ToDouble(response.NumSubmasters);
                    }
                    // Ceiling turns 36.67 into 37. Math.Max keeps the bar from moving backwards
                    // when a later notification reports a lower average.
                    CurrentActivity.Percentage = Math.Max(CurrentActivity.Percentage, Convert.ToInt32(Math.Ceiling(sum)));
                }
                OnNotifyStateChanged();
            }
            else if(response.SearchStatus == Notify_SearchSubnets.SearchStatusType.Completed)
            {
                // The final sub text shows the count of synchronized networks. It is set before
                // switching, so it remains on the finished row.
                CurrentActivity.SubDescription = String.Format("{0} " + ModelLabels.NetworksSynchronized.Localize(), response.NumSubmasters);
                CurrentActivity.Percentage = 100;
                CurrentActivity.CurrentState = StatesEnum.Terminated;
                OnNotifyStateChanged();

                SwitchToActivity(ACT_DiscoveryModules, StatesEnum.Running, StatesEnum.Terminated);
            }
        }

        /// <summary>
        /// While IsSearchingModules is true, it registers the submasters and shows module counts.
        /// Once it is false, it stores the response, rebuilds SubMasters from it and runs the
        /// merge. When notify is false, the activity switches made here are skipped.
        /// </summary>
        private void ManageFieldData(Notify_SearchModules response, bool notify = true)
        {
            AbstractStateMachine._logger.AddTrace(
                String.Format(_communicationChangedMngFieldDataModules, DateTime.Now.ToLongTimeString(), response.CommandCounter, response.IsSearchingModules, response.ExecutionResult, response.GetType()),
                new string[] { "Model", "Task", "Discovery", "Module", "Tool" });

            // A module notification may arrive before the subnet search reported Completed. In
            // that case the submaster row gets its final text from the number of subnets in this
            // response, and the module search becomes current.
            if(notify && _currentActivityName != ACT_DiscoveryModules) {

                Activities[ACT_DiscoverySubmasters].SubDescription = String.Format("{0} " + ModelLabels.NetworksSynchronized.Localize(), response.SubnetsInformation.Count);
                SwitchToActivity(ACT_DiscoveryModules, StatesEnum.Running, StatesEnum.Terminated);
            }

            if(response.IsSearchingModules)
            {

                int max = 0;
                int totalModules = 0;
                string modulesPerNetsLogs = string.Empty;

                foreach(Notify_SearchModules.SubnetSlots s in response.SubnetsInformation.Keys)
                {

                    Notify_SearchModules.SubnetSearchInfo currentInfo = response.SubnetsInformation[s];

                    // A new object is built for every notification, so the Contains check below
                    // avoids duplicates only through the Equals behaviour of DiscoveredSubmaster,
                    // since List.Contains relies on it.
                    DiscoveredSubmaster sub = GetDiscoveredSubmaster(currentInfo);

                    if(!SubMasters.Contains(sub)) {
                        SubMasters.Add(sub);
                    }

                    modulesPerNetsLogs += string.Format(" [{0}] ", currentInfo.Modules.Count.ToString());

                    max = Math.Max(max , currentInfo.Modules.Count);

                    totalModules += currentInfo.Modules.Count;
                }

                
                CurrentActivity.CurrentState = StatesEnum.Running;
                // Progress follows the fullest subnet: its module count times 100, divided by 250
                // in integer arithmetic. For example, 120 modules give 12000 / 250 = 48. Math.Max
                // keeps the value from dropping between notifications.
                CurrentActivity.Percentage = Math.Max(CurrentActivity.Percentage , max * 100 / 250);
                // The text shows the total followed by the count for each subnet in bracket order.
                // For counts 3 and 5 this reads 8, then [3] and [5].
                CurrentActivity.SubDescription = String.Format(ModelLabels.Found.Localize() + " {0} " + ModelLabels.Modules.Localize() + ": {1}" , totalModules , modulesPerNetsLogs);
                    
                
                OnNotifyStateChanged();

            }
            else
            {
                // Kept so that RefreshData can later rebuild the discovered objects without a new
                // scan.
                LastScanRawData = response;

                CurrentActivity.CurrentState = StatesEnum.Terminated;
                CurrentActivity.Percentage = 100;
                OnNotifyStateChanged();

                // During the search the list held submasters only. It is now replaced by the full
                // set, including modules and with the part-number filters of
                // GetSubMastersFromRawData applied.
                SubMasters.Clear();

                foreach (DiscoveredSubmaster s in GetSubMastersFromRawData(LastScanRawData)) {
                    SubMasters.Add(s);
                }

                // Even when notify is false, MergeInstallationData switches to the merging row on
                // its own if that row is not current.
                if (notify) {
                    SwitchToActivity(ACT_SystemMerging, StatesEnum.Running, StatesEnum.Terminated);
                }
                MergeInstallationData();

                Installation.IsTaskInProgress = false;

                Installation.IsTaskInProgress = false;
            }
        }


        /// <summary>
        /// Rebuilds SubMasters from the last finished module search and reruns the installation
        /// lookups. Activities, progress and the timeout are left untouched, and nothing happens
        /// before the first search has finished. Because new objects are built, bindings made on
        /// the previous objects are replaced by fresh lookup results.
        /// </summary>
        public void RefreshData()
        {
            if (LastScanRawData == null) return;

            SubMasters.Clear();
            foreach (DiscoveredSubmaster s in GetSubMastersFromRawData(LastScanRawData)) {
                SubMasters.Add(s);
            }

            // Submasters are numbered first and the modules continue the same sequence. With two
            // submasters of two modules each, the submasters get -1000 and -1001 and the modules
            // get -1002 to -1005.
            int fakeId = -1000;
            foreach (DiscoveredSubmaster s in SubMasters) {
                s.Id = fakeId--;
                MergeInstallationDataSubmaster(s);
            }

            foreach (DiscoveredSubmaster s in SubMasters) {
                MergeInstallationDataModules(s, ref fakeId);
            }

        }

        protected override void OnSchedulerElapsed()
        {
            // Runs only if no notification resets the remaining time before it runs out. It errors
            // the task with the timeout message, which leads to OnError.
            base.Error(global::FENTATIA.Localization.Keys.Application.UserMessages.Error.Timeout);
        }

        /// <summary>
        /// Progress starts at 10 and gains 5 per submaster in the first pass, is then set to 50 and
        /// gains 5 per submaster again, and ends at 100 with the row Terminated. With 3 submasters
        /// this gives 10 to 25, then 50 to 65, then 100. Afterwards user matching becomes current,
        /// while the actual alignment is left to AlignInstallationToField.
        /// </summary>
        public void MergeInstallationData()
        {
            if(_currentActivityName != ACT_SystemMerging) {
                SwitchToActivity(ACT_SystemMerging, StatesEnum.Running, StatesEnum.Terminated);
            }
            CurrentActivity.SubDescription = ModelLabels.MerginingNetworksData.Localize();
            CurrentActivity.Percentage = 10;
            OnNotifyStateChanged(CurrentActivity);

            int fakeId = -1000;

            // The merge runs synchronously and queries the installation for every entry, so the
            // timeout is reset both before and after it.
            Scheduler.ResetTaskRemaining(_timeoutTaskId);

            foreach (DiscoveredSubmaster s in SubMasters) {
                CurrentActivity.Percentage += 5;
                OnNotifyStateChanged(CurrentActivity);
                // Submasters take ids first, and the module pass continues the same negative
                // sequence through the ref parameter.
                s.Id = fakeId--;

                MergeInstallationDataSubmaster(s);
            }

            CurrentActivity.Percentage = 50;
            CurrentActivity.SubDescription = ModelLabels.MerginingModulesData.Localize();

            foreach (DiscoveredSubmaster s in SubMasters) {

                CurrentActivity.Percentage += 5;
                OnNotifyStateChanged(CurrentActivity);

                MergeInstallationDataModules(s , ref fakeId);
            }


            Scheduler.ResetTaskRemaining(_timeoutTaskId);

            CurrentActivity.Percentage = 100;
            CurrentActivity.CurrentState = StatesEnum.Terminated;

            SwitchToActivity(ACT_UserMatching, StatesEnum.Running, StatesEnum.Terminated);
        }

        /// <summary>
        /// Looks up installed elements by the exact SIN, and exactly one hit binds the submaster.
        /// With zero or several hits, it searches elements that match the Zero SIN filter and have
        /// the same part number, and stores them all as candidates. The candidate list is cleared
        /// first, so repeated runs through RefreshData do not pile up entries.
        /// </summary>
        private void MergeInstallationDataSubmaster(DiscoveredSubmaster subField)
        {
            ModulesSearchCriteria modulesSearchCriteria = new ModulesSearchCriteria();

            modulesSearchCriteria.SpecifiedSIN = subField.SinAsString;
            modulesSearchCriteria.SinFilter = ModulesSearchCriteria.SinTypes.Specified;
            modulesSearchCriteria.PartNumber = modulesSearchCriteria.PartNumber;

            subField.MatchingSubmasters.Clear();
            IList<IElement> matchedSubmastersElement = Installation.GetElement(modulesSearchCriteria);

            if (matchedSubmastersElement.Count == 1) {
                // The cast uses as, so a hit of another type leaves BoundElement null.
                subField.BoundElement = matchedSubmastersElement[0] as ModuleSubmasterBase;
            } else {
                modulesSearchCriteria.SpecifiedSIN = string.Empty;
                modulesSearchCriteria.SinFilter = ModulesSearchCriteria.SinTypes.Zero;
                modulesSearchCriteria.PartNumber = subField.PartNumber;

                matchedSubmastersElement = Installation.GetElement(modulesSearchCriteria);


                foreach (IElement element in matchedSubmastersElement) {
                    ModuleSubmasterBase m = element as ModuleSubmasterBase;
                    subField.MatchingSubmasters.Add(m);
                }
            }
        }

        /// <summary>
        /// Each module goes through up to three lookups. The first uses its SIN and part number,
        /// and exactly one hit binds it. Otherwise, elements matching the Zero SIN filter with the
        /// same part number become candidates. If there are none, elements with the same SIN and
        /// any part number become candidates. One criteria object is reused for every module and
        /// stage.
        /// </summary>
        private void MergeInstallationDataModules(DiscoveredSubmaster subField, ref int fakeId)
        {
            ModulesSearchCriteria modulesSearchCriteria = new ModulesSearchCriteria();

            foreach (DiscoveredModule m in subField.Modules) {
                m.Id = fakeId--;
                modulesSearchCriteria.SpecifiedSIN = m.SinAsString;
                modulesSearchCriteria.SinFilter = ModulesSearchCriteria.SinTypes.Specified;
                modulesSearchCriteria.PartNumber = m.PartNumber;
                // Every module in this loop belongs to the same subField, so a network set once
                // stays correct for all of them. It is left unset when the network is "Undefined".
                if (subField.OwnedNetwork != "Undefined") {
                    modulesSearchCriteria.AttachToNetwork = subField.OwnedNetwork;
                }

                IList<IElement> matchedModules = Installation.GetElement(modulesSearchCriteria);
                if (matchedModules.Count == 1) {
                    Module currentModule = matchedModules[0] as Module;
                    m.BoundElement = currentModule;
                    // A single hit also moves the installed module to the firmware revision
                    // reported by the field.
                    currentModule.SwitchToRevision(m.GetFirmwareRevision());
                } else {
                    modulesSearchCriteria.SpecifiedSIN = string.Empty;
                    modulesSearchCriteria.SinFilter = ModulesSearchCriteria.SinTypes.Zero;
                    modulesSearchCriteria.PartNumber = m.PartNumber;
                    if (subField.OwnedNetwork != "Undefined") {
                        modulesSearchCriteria.AttachToNetwork = subField.OwnedNetwork;
                    }

                    matchedModules = Installation.GetElement(modulesSearchCriteria);

                    foreach (IElement element in matchedModules) {
                        Module mm = element as Module;
                        m.MatchingModules.Add(mm);
                    }

                    if (matchedModules.Count == 0) {
                        modulesSearchCriteria.SpecifiedSIN = m.SinAsString;
                        modulesSearchCriteria.SinFilter = ModulesSearchCriteria.SinTypes.Specified;
                        // A null part number removes that filter, so this stage looks up by SIN
                        // alone, the way ReplaceDiscovered does.
                        modulesSearchCriteria.PartNumber = null;
                        if (subField.OwnedNetwork != "Undefined") {
                            modulesSearchCriteria.AttachToNetwork = subField.OwnedNetwork;
                        }

                        matchedModules = Installation.GetElement(modulesSearchCriteria);

                        foreach (IElement element in matchedModules) {
                            Module mmm = element as Module;
                            m.MatchingModules.Add(mmm);
                        }
                    }

                }
            }
        }

        /// <summary>
        /// Makes user matching current if it is not, then starts the work on a new thread and
        /// returns at once. Progress arrives through the notifications raised on that thread.
        /// </summary>
        public void AlignInstallationToField()
        {
            if(_currentActivityName != ACT_UserMatching) {
                SwitchToActivity(ACT_UserMatching, StatesEnum.Running, StatesEnum.Terminated);
            }
            int totalToAdd = SubMasters.ToList().Count;
            foreach (DiscoveredSubmaster s in SubMasters) {
                totalToAdd += s.Modules.Count;
            }
            int doneToAdd = 0;
            
            Thread t = new Thread(AlignInstallationToFieldT);
            t.Start(doneToAdd);
        }

        /// <summary>
        /// Counts the unbound submasters and modules once, at the start. It then binds each unbound
        /// submaster to its first candidate or inserts it, and afterwards does the same for
        /// modules. Progress moves only when something is inserted: with 2 unbound submasters and 8
        /// unbound modules and no candidates, each insert adds 10 percent. If nothing is unbound,
        /// no division runs.
        /// </summary>
        private void AlignInstallationToFieldT(object status)
        {
            int doneToAdd = Convert.ToInt32(status);
            // Copies are taken because BindDiscovered and AddDiscovered change bindings and
            // candidate lists while these loops run.
            List<DiscoveredSubmaster> subsList = SubMasters.ToList();
            List<DiscoveredSubmaster> unbContro = subsList.Where(a => a.BoundElement == null).ToList();

            int unbMods = 0;
            foreach (DiscoveredSubmaster s in subsList)
            {
                foreach (DiscoveredModule p in s.Modules.ToList())
                {
                    if (p.BoundElement == null)
                    {
                        unbMods += 1;
                    }
                }
            }

            int totalToAdd = unbContro.Count + unbMods;


            List<DiscoveredSubmaster> localSubMasters = SubMasters.ToList();
            // Submasters are handled before modules. Binding a submaster copies the installed
            // network into its OwnedNetwork before any of its modules are processed.
            foreach (DiscoveredSubmaster sub in localSubMasters)
            {
                if (sub.BoundElement == null)
                {
                    if (sub.MatchingSubmasters.Count > 0) {
                        // The first candidate is taken. BindDiscovered then calls
                        // RemoveFromCandidate with that element on every discovered submaster.
                        BindDiscovered(sub, sub.MatchingSubmasters[0]);
                    } else {

                        AddDiscovered(sub);
                        doneToAdd += 1;
                        CurrentActivity.Percentage = Convert.ToInt32(Math.Ceiling((1.0 * doneToAdd / (1.0 * totalToAdd) * 100)));
                        OnNotifyStateChanged();
                    }
                }
            }

            foreach (DiscoveredSubmaster sub in localSubMasters) {
                foreach (DiscoveredModule m in sub.Modules.ToList()) {
                    if (m.BoundElement == null) {
                        if (m.MatchingModules.Count > 0) {
                            // A module with exactly one candidate whose FormattedSin equals its
                            // own SIN is left unbound. It is neither bound nor inserted, and it
                            // does not advance the progress.
                            if ((m.MatchingModules.Count != 1) || (!m.SinAsString.Equals(m.MatchingModules[0].FormattedSin))) {
                                BindDiscovered(m, m.MatchingModules[0]);
                            }
                        } else {
                            // Modules whose part number is "NONE" are not inserted but still count
                            // as done, so the percentage can still reach 100.
                            if (m.PartNumber != "NONE") {
                                AddDiscovered(m);
                            }
                            doneToAdd += 1;
                            CurrentActivity.Percentage = Convert.ToInt32(Math.Ceiling((1.0 * doneToAdd / (1.0 * totalToAdd) * 100)));
                            OnNotifyStateChanged();
                        }
                    }
                }
            }
            // Setting 100 here covers runs that only bind, where no insert moved the progress at
            // all.
            CurrentActivity.Percentage = 100;
            OnNotifyStateChanged();
        }

        /// <summary>
        /// Checks if an installed module has at least 1 Match among the modules discovered
        /// </summary>
        public bool HasSomeMatch(IModule installed)
        {
            // Before any scan has started, a module with a SIN gets false without a lookup, while
            // a module without a SIN still goes on. Each call rebuilds the discovered data through
            // RefreshData, then reports whether GetCandidatesFor finds anything.
            if (!LastFullScan.HasValue && !string.IsNullOrEmpty(installed.FormattedSin))
            {
                return false;
            }
            RefreshData();

            if (GetCandidatesFor(installed).Count > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Retuns a collection of Matching candidates for a given installed module.
        /// For SubMaster, the first unbound SubMaster having the same Part Number.
        /// For other modules, the unbound modules having the same Part Number under the SubMaster owning the module's Network.
        /// </summary>
        public IList<Discovered> GetCandidatesFor(IModule installed)
        {
            // For a module, exactly one discovered submaster must own the module's network,
            // otherwise the result is empty. For a submaster, at most one candidate is returned.
            string network = installed.GetNetworkEnum();
            string reqPartNum = installed.PartNumber;

            IList<Discovered> ret = new List<Discovered>();

            if (installed is IModuleSubMasterBase) {
                List<DiscoveredSubmaster> c = SubMasters.Where(sub => sub.PartNumber == reqPartNum && sub.BoundElement == null).ToList();
                if (c.Count > 0) {
                    ret.Add(c[0]);
                }
            } else {
                List<DiscoveredSubmaster> subs = SubMasters.Where(sub => sub.OwnedNetwork == network).ToList();
                if (subs.Count == 1) {
                    List<DiscoveredModule> mods = subs[0].Modules.Where(m => m.PartNumber == reqPartNum && m.BoundElement == null).ToList();

                    foreach(DiscoveredModule mod in mods)
                    {
                        ret.Add(mod);
                    }
                }
            }

            return ret;
        }

        #region IDIFTask


        /// <summary>
        /// Stays null until a module search has finished. RefreshData checks this before doing
        /// anything.
        /// </summary>
        private Notify_SearchModules LastScanRawData
        {
            get; set;
        }

        /// <summary>
        /// Returns the live list, not a copy, so callers see every clear and refill made by
        /// ManageFieldData and RefreshData.
        /// </summary>
        public IList<DiscoveredSubmaster> SubMasters
        {
            get { return _subMasters; }
        }

        /// <summary>
        /// Time when the last full scan was run
        /// </summary>
        public DateTime? LastFullScan
        {
            get; set;
        }

        /// <summary>
        /// Perform a full scan updating firmware status of all modules if necessary
        /// </summary>
        public void PerformFullScan()
        {
            // Calls OnResume directly with null. This resets the rows, restarts the timeout and
            // sends the search with its third flag set to true.
            IsFullScanRequired = true;
            OnResume(null);
        }

        public void PerformQuickScan()
        {
            // Same path as PerformFullScan, but sends false in the third flag.
            IsFullScanRequired = false;
            OnResume(null);
        }

        /// <summary>
        /// Copies the field SIN into the installed module and saves it. Convert.ToByte throws
        /// OverflowException for values outside 0 to 255. The network is then passed on: a
        /// submaster receives the installed OwnedNetwork, and a module receives the installed
        /// network. Finally, the installed element is removed from the candidate lists of every
        /// discovered item of the same kind.
        /// </summary>
        public void BindDiscovered(Discovered discovered, IModule iModule)
        {
            discovered.BoundElement = iModule;
            iModule.SinHigh = Convert.ToByte(discovered.SinH);
            iModule.SinMed = Convert.ToByte(discovered.SinM);
            iModule.SinLow = Convert.ToByte(discovered.SinL);

            Module m = iModule as Module;
            // The revision text is parsed with Convert.ToInt32, which throws FormatException for
            // text that is not a number. Submasters are skipped here.
            if (m != null && !String.IsNullOrEmpty(discovered.FirmwareRevision) && !(discovered is DiscoveredSubmaster)) {
                m.SwitchToRevision(Convert.ToInt32(discovered.FirmwareRevision));
            }

            Installation.Update(iModule, null, false, false);

            if (iModule is IModuleSubMasterBase) {
                IModuleSubMasterBase binded = iModule as IModuleSubMasterBase;
                (discovered as DiscoveredSubmaster).OwnedNetwork = binded.OwnedNetwork;
                foreach (DiscoveredSubmaster sub in SubMasters) {
                    sub.RemoveFromCandidate(binded);
                }
            } else {
                (discovered as DiscoveredModule).Network = iModule.GetNetworkEnum();
                foreach (DiscoveredSubmaster sub in SubMasters)
                {
                    foreach (DiscoveredModule module in sub.Modules)
                    {
                        module.RemoveFromCandidate(iModule);
                    }
                }
            }
        }

        /// <summary>
        /// Creates a new module from the factory by part number at the installation root, copies
        /// the SIN into it and inserts it. A module keeps the field firmware and requests its
        /// discovered network. A submaster gets the first free network of its family. In both cases
        /// the discovered item is bound, so later passes skip it. Any other Discovered type returns
        /// null.
        /// </summary>
        public IModule AddDiscovered(Discovered discovered)
        {

            Module addedModule = null;
            if (discovered is DiscoveredModule) {
                DiscoveredModule d = discovered as DiscoveredModule;
                addedModule = FactoryMain.GetModule(new InstanceParameter(discovered.PartNumber, string.Empty, Installation.RootLocation)) as Module;
                addedModule.SinHigh = Convert.ToByte(d.SinH);
                addedModule.SinMed = Convert.ToByte(d.SinM);
                addedModule.SinLow = Convert.ToByte(d.SinL);
                addedModule.SwitchToRevision(d.GetFirmwareRevision());

                ActivityAdditionalInfo addInfo = new ActivityAdditionalInfo();
                addInfo.RequestedNetwork = d.Network;
                Installation.Insert(addedModule, addInfo);
                discovered.BoundElement = addedModule;
            }
            //Inserting a module like "DiscoveredSubmaster"
            else if (discovered is DiscoveredSubmaster) {
                DiscoveredSubmaster d = discovered as DiscoveredSubmaster;
                addedModule = FactoryMain.GetModule(new InstanceParameter(discovered.PartNumber, string.Empty, Installation.RootLocation)) as Module;
                addedModule.SinHigh = Convert.ToByte(d.SinH);
                addedModule.SinMed = Convert.ToByte(d.SinM);
                addedModule.SinLow = Convert.ToByte(d.SinL);

                // The submaster is inserted on the first free network of its own family. That
                // family is also passed as NetFamilyToManage.
                string network = Installation.NetRepos.GetFirstAvailableNetworkEnum(addedModule.NetFamily);
                ActivityAdditionalInfo addInfo = new ActivityAdditionalInfo() { RequestedNetwork = network , NetFamilyToManage = addedModule.NetFamily };
                Installation.Insert(addedModule, addInfo);
                d.BoundElement = addedModule;
            }

            return addedModule;
        }

        /// <param name="discovered">The discovered module we want to replace.</param>
        /// <returns>the update/inserted module</returns>
        public IModule ReplaceDiscovered(Discovered discovered)
        {
            // Finds the single installed element that has the discovered SIN. Anything other than
            // exactly one IModule returns null and changes nothing. Otherwise it clears that
            // element's SIN, inserts a new module built from the field data that takes over its
            // name, location and signal options, and deletes the old element.
            IModule ret = null;

            ModulesSearchCriteria modulesSearchCriteria = new ModulesSearchCriteria();

            modulesSearchCriteria.SpecifiedSIN = discovered.SinAsString;
            modulesSearchCriteria.SinFilter = ModulesSearchCriteria.SinTypes.Specified;
            IList<IElement> matchedModules = Installation.GetElement(modulesSearchCriteria);

            if (matchedModules.Count != 1) {
                return ret;
            }

            IModule iMatchedModule = matchedModules[0] as IModule;
            if (iMatchedModule == null) {
                return ret;
            }

            // The old SIN is cleared and saved before AddDiscovered inserts a module with the same
            // SIN, so two elements never hold it at the same time.
            iMatchedModule.SinHigh = 0;
            iMatchedModule.SinLow = 0;
            iMatchedModule.SinMed = 0;

            Installation.Update(iMatchedModule, null, false, false);

            // For part number "NONE" nothing is inserted. The old element is still deleted below,
            // and null is returned.
            if (discovered.PartNumber != "NONE")
            {
                discovered.DisplayName = iMatchedModule.Name;
                IModule newModule = AddDiscovered(discovered);
                newModule.Name = iMatchedModule.Name;
                newModule.CurrentLocation = iMatchedModule.CurrentLocation;
                CopySignalProperties(newModule, iMatchedModule);
                Installation.Update(newModule, null, false, false);
                ret = newModule;
            }

            Installation.Delete(iMatchedModule, null);

            return ret;
        }

        /// <summary>
        /// For each signal direction, signals are paired by position. For the mode selected on the
        /// source, each destination option with a matching OptionFamily is replaced by a clone of
        /// the source option. SingleOrDefault requires each family to appear at most once in a
        /// list, otherwise it throws InvalidOperationException.
        /// </summary>
        private void CopySignalProperties(IModule destinationModule, IModule sourceModule)
        {
            foreach (SignalDirections key in sourceModule.ProvidedSignals.Keys)
            {
                List<ISignal> lstSourceProvidedSignals = sourceModule.ProvidedSignals[key].ToList();

                for (int i = 0; i < lstSourceProvidedSignals.Count; i++)
                {
                    // Obtain source and destination signals
                    ISignal sourceSignal = lstSourceProvidedSignals[i];
                    // The destination may have fewer signals in a direction. Source signals beyond
                    // its count are skipped.
                    if (destinationModule.ProvidedSignals[key].Count > i)
                    {
                        ISignal destinationSignal = destinationModule.ProvidedSignals[key][i];

                        // Obtain the signals modality and check if they have options for that modality
                        SignalModalities signalMode = sourceSignal.AvailableModes.SelectedValue;
                        if (sourceSignal.AvailableOptions.ContainsKey(signalMode) && destinationSignal.AvailableOptions.ContainsKey(signalMode))
                        {
                            // Check all source signal options
                            List<Option> lstSourceOptions = sourceSignal.AvailableOptions[signalMode].ToList();
                            // The lookups run on this snapshot, while the replacements are made on
                            // the live collection by index.
                            List<Option> lstDestinationOptions = destinationSignal.AvailableOptions[signalMode].ToList();
                            foreach (var sourceOption in lstSourceOptions)
                            {
                                // Check if the destination signal has the source option
                                Option destinationOption = lstDestinationOptions.SingleOrDefault(x => x.OptionFamily == sourceOption.OptionFamily);
                                if (destinationOption != null)
                                {
                                    // If the option exist on the destination signal replace it into the collection
                                    int indexOption = destinationSignal.AvailableOptions[signalMode].IndexOf(destinationOption);
                                    destinationSignal.AvailableOptions[signalMode].RemoveAt(indexOption);
                                    Option newOption = sourceOption.GetFullClone(destinationSignal);
                                    if (newOption != null)
                                    {
                                        destinationSignal.AvailableOptions[signalMode].Insert(indexOption, newOption);
                                    }
                                }
                            }

                            // The source's running-time-up value is written into both the up and
                            // the down option of the destination. All three options must be
                            // OptionSingleValued<double>, otherwise nothing is copied.
                            Option sourceOptionRunningTimeUp = lstSourceOptions.SingleOrDefault(x => x.OptionFamily == OptionFamilies.Signal_RunningTimeUp);
                            if (sourceOptionRunningTimeUp != null)
                            {
                                OptionSingleValued<double> opSourceOptionSingleValued = sourceOptionRunningTimeUp as OptionSingleValued<double>;
                                OptionSingleValued<double> opDestinationOptionRunningTimeUp = lstDestinationOptions.SingleOrDefault(x => x.OptionFamily == OptionFamilies.Signal_RunningTimeUp) as OptionSingleValued<double>;
                                OptionSingleValued<double> opDestinationOptionRunningTimeDown = lstDestinationOptions.SingleOrDefault(x => x.OptionFamily == OptionFamilies.Signal_RunningTimeDown) as OptionSingleValued<double>;
                                if (opSourceOptionSingleValued != null && opDestinationOptionRunningTimeUp != null && opDestinationOptionRunningTimeDown != null)
                                {
                                    opDestinationOptionRunningTimeUp.CurrentValue = opDestinationOptionRunningTimeDown.CurrentValue = opSourceOptionSingleValued.CurrentValue;
                                }
                            }
                        }
                    }
                }
            }
        }

        #endregion

        #region Helpers
        /// <summary>
        /// Builds a fresh graph with one submaster per subnet entry, removing duplicates through
        /// Contains, and adds its modules. For TOOL_BIU a module is skipped if its submaster is
        /// SH2WBU230 and the module is not WiV1, if it is a car park module under any submaster
        /// other than SBP2MCG324, or if it is a duplicate. For other tools, an SH2WBU230 submaster
        /// keeps only WiV1 modules, and elsewhere car park modules and duplicates are skipped.
        /// </summary>
        private static IList<DiscoveredSubmaster> GetSubMastersFromRawData(Notify_SearchModules response)
        {
            List<DiscoveredSubmaster> ret = new List<DiscoveredSubmaster>();
            foreach (Notify_SearchModules.SubnetSlots s in response.SubnetsInformation.Keys)
            {

                Notify_SearchModules.SubnetSearchInfo currentInfo = response.SubnetsInformation[s];

                // Allocating submasters 
                DiscoveredSubmaster submaster = GetDiscoveredSubmaster(currentInfo);
                if (!ret.Contains(submaster))
                {
                    ret.Add(submaster);
                }

                // Allocating modules 
                foreach (MacInfo field in currentInfo.Modules)
                {
                    DiscoveredModule dModule = GetDiscoveredModule(field, submaster);

                    // In case the controller is in TOOL-BIU: don't display UBIT2 modules
                    // WiSafe 1 has to be accepted. Otherwise the user cannot link those modules with a TOOL-TM in a safe way
                    // Car Park Modules should not be displayed
                    if (global::FENTATIA.Model.Installation.Installation.GetInstance().CurrentToolVersion.ToolType == FENTATIA.ObjectModel.CommonReference.ToolVersionType.TOOL_BIU)
                    {
                        if ((submaster.PartNumber == "SH2WBU230" && !dModule.PartNumber.IsWiV1Module()) || (submaster.PartNumber != "SBP2MCG324" && dModule.PartNumber.IsCarParkModule()) || submaster.Modules.Contains(dModule))
                        {
                            continue;
                        }
                    }
                    else if (submaster.PartNumber == "SH2WBU230" && !dModule.PartNumber.IsWiV1Module())
                    {
                        continue;
                    }
                    else if (dModule.PartNumber.IsCarParkModule() || submaster.Modules.Contains(dModule))
                    {
                        continue;
                    }

                    submaster.Modules.Add(dModule);
                }
            }
            return ret;
        }

        /// <summary>
        /// Copies the MAC bytes into the SIN, along with family, subfamily and the firmware
        /// revision as a decimal string. The part number is derived from family, subfamily and
        /// revision through FactoryModule. The module is created with its owning submaster.
        /// </summary>
        private static DiscoveredModule GetDiscoveredModule(MacInfo fieldModule, DiscoveredSubmaster subMaster)
        {
            DiscoveredModule ret = new DiscoveredModule(subMaster);
            ret.SinL = Convert.ToInt32(fieldModule.MacLow);
            ret.SinM = Convert.ToInt32(fieldModule.MacMed);
            ret.SinH = Convert.ToInt32(fieldModule.MacHigh);
            ret.Family = Convert.ToInt32(fieldModule.Family);
            ret.SubFamily = Convert.ToInt32(fieldModule.SubFamily);
            ret.FirmwareRevision = Convert.ToInt32(fieldModule.FwRevision).ToString();
            ret.PartNumber = FactoryModule.GetModulePartNumber(ret.Family, ret.SubFamily, ret.GetFirmwareRevision());

            return ret;
        }

        private static DiscoveredSubmaster GetDiscoveredSubmaster(Notify_SearchModules.SubnetSearchInfo currentSubnet)
        {
            DiscoveredSubmaster ret = new DiscoveredSubmaster();
            // MAC address is converted to HEX and passed to high, med and low
            string fieldMac = currentSubnet.SubMasterSIN.ToString("X").PadLeft(6, '0');
            string mchigh = fieldMac.Substring(0, 2);
            string mcmed = fieldMac.Substring(2, 2);
            string mclow = fieldMac.Substring(4, 2);
            ret.SinL = Convert.ToInt32(mchigh, 16);
            ret.SinM = Convert.ToInt32(mcmed, 16);
            ret.SinH = Convert.ToInt32(mclow, 16);
            ret.FirmwareRevision = currentSubnet.SubMasterFw;

            //attach the part number to SubMasters, the only ones for which the partnumber is transmitted in the info
            if (currentSubnet.SubnetType == Notify_SearchModules.SubnetType.Widup)
            {
                ret.PartNumber = "SH2WBU230";
            }
            else if (currentSubnet.SubnetType == Notify_SearchModules.SubnetType.WidupV2)
            {
                ret.PartNumber = "SH2WBU230N";
            }
            else if (currentSubnet.SubnetType == Notify_SearchModules.SubnetType.Smart)
            {
                ret.PartNumber = "SH2MCG24";
            }
            else if (currentSubnet.SubnetType == Notify_SearchModules.SubnetType.Dupline)
            {
                ret.PartNumber = "SH2DUG24";
            }
            else if (currentSubnet.SubnetType == Notify_SearchModules.SubnetType.CarPark)
            {
                ret.PartNumber = "SBP2MCG324";
            }

            return ret;
        }

        #endregion

        #region "CreateActivity"
        /// <summary>
        /// Builds a plain Activity with zero progress. It serves the first two activities.
        /// </summary>
        protected override BaseActivity CreateActivity(string name, string mainDescription, string subDescrption, int index, StatesEnum state = StatesEnum.Created)
        {
            return new Activity(name)
            {
                MainDescription = mainDescription,
                SubDescription = subDescrption,
                CurrentState = state,
                Percentage = 0,
                Index = index,
            };
        }

        /// <summary>
        /// Delegates to the overload above with "..." as sub text.
        /// </summary>
        protected override BaseActivity CreateActivity(string name, string mainDescription, int index, StatesEnum state = StatesEnum.Created)
        {
            return CreateActivity(name, mainDescription, "...", index, state);
        }

        /// <summary>
        /// Same fields as CreateActivity, but the type is ActivityUserMatching, which the
        /// UserMatching property needs for its cast.
        /// </summary>
        protected BaseActivity CreateActivtyUserMatching(string name, string mainDescription, int index, StatesEnum state = StatesEnum.Created)
        {
            return new ActivityUserMatching(name)
            {
                MainDescription = mainDescription,
                SubDescription = "...",
                CurrentState = state,
                Percentage = 0,
                Index = index,
            };
        }
        #endregion
    }
}
