/*
 * Performs a paste-special as a task of five activities. First the user's paste options are taken,
 * then, on a background thread, the code copies the source location (and optionally its subtree),
 * then Dupline submasters and modules, then functions, and finally the consumed-signal links of
 * those functions. CopyMapper records every source-to-copy pair, so each later stage can find the
 * copied location, submaster, signal or function for a source element. The static
 * CopyStrategy.SignalCopyMatch holds source-to-copy signal UIds: OnStart replaces it and a
 * completed run clears it. The stage order matters because each stage resolves its targets through
 * mappings made by earlier stages, and IsStopped is checked between stages and inside loops so a
 * stop ends the thread early.
 */
using System;
using System.Threading;
using System.Collections.Generic;
using System.Linq;

using FENTATIA.Localization;
using OldLoc = FENTATIA.Localization.OldKeys;
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Core.Modules;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Common;
using FENTATIA.Model.Options;
using FENTATIA.Model.Management.ConsumedSignalsLinker;
using FENTATIA.Model.Management.ConfigurationCompile;
using FENTATIA.Model.Management.ConfigurationCompile.Tokens.Requests;
using FENTATIA.Model.Management.ConfigurationCompile.Tokens.Responses;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Installation.StandardCriteria;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Helpers.CopyPaste;
using Function = FENTATIA.Model.Core.Function;
using IFunction = FENTATIA.Model.Interfaces.IFunction;
using IModule = FENTATIA.Model.Interfaces.IModule;
using Module = FENTATIA.Model.Core.Module;
using TokenFactory = FENTATIA.Model.Management.ConfigurationCompile.TokenFactory;

namespace FENTATIA.Model.Tasks.PasteSpecial
{
    public class Task : BaseTask
    {
        #region constants

        public const string ACT_AskUserParameters = "AskUserParameters";
        public const string ACT_PasteLocationTree = "PasteLocationTree";
        public const string ACT_PasteModules = "PasteModules";
        public const string ACT_PasteFunctions = "PasteFunctions";
        public const string ACT_PasteModulesFunctionLinks = "PasteModulesFunctionLinks";
        #endregion

        #region template methods
        /// <summary>
        /// Builds each stage's activity at 0 percent with the given display index and state. OnInit
        /// uses the five-argument form.
        /// </summary>
        protected override BaseActivity CreateActivity(string name, string mainDescription, int index, StatesEnum state = StatesEnum.Created)
        {
            BaseActivity baseActivity = new Activity(name)
                                                { MainDescription = mainDescription,
                                                CurrentState = state,
                                                Percentage = 0,
                                                Index = index
                                                };

            return baseActivity;
        }

        protected override BaseActivity CreateActivity(string name, string mainDescription, string subDescrption, int index, StatesEnum state = StatesEnum.Created)
        {
            BaseActivity baseActivity = new Activity(name)
                                                { MainDescription = mainDescription,
                                                SubDescription = subDescrption,
                                                CurrentState = state,
                                                Percentage = 0,
                                                Index = index
                                                 };

            return baseActivity;
        }
        #endregion

        /// <summary>
        /// Starts with an empty CopyMapper, which OnStart resets again before every run.
        /// </summary>
        public Task() : base("PasteSpecial", 60, true)
        {
            _handleConnectionData = false;
            Mapper = new CopyMapper();
        }
        /// <summary>
        /// On each scheduler tick, a timeout reported by the base task is raised as the localized
        /// timeout error.
        /// </summary>
        protected override void OnSchedulerElapsed()
        {
            if (IsInErrorOnTimeout())
            {
                // Notify Error Massage
                Error(FENTATIA.Localization.Keys.Application.UserMessages.Error.Timeout);
                return;
            }
        }
        private PasteSpecialParameters CurrentPasteParameter { get; set; }
        /// <summary>
        /// Registers the five activities with indexes 0 to 4, in the order that DoPaste switches to
        /// them. The task then moves from Created to Waiting.
        /// </summary>
        protected override void OnInit(BaseTaskParameters parameters)
        {
            CurrentState = StatesEnum.Created;
            Labels.Title = OldLoc.Task.PasteSpecial.Title.Localize();
            AddActivity(CreateActivity(ACT_AskUserParameters, OldLoc.Task.PasteSpecial.ACTAskUserParameters.Localize(), 0));
            AddActivity(CreateActivity(ACT_PasteLocationTree, OldLoc.Task.PasteSpecial.ACTPasteLocationTree.Localize(), 1));
            AddActivity(CreateActivity(ACT_PasteModules, OldLoc.Task.PasteSpecial.ACTPasteModules.Localize(), 2));
            AddActivity(CreateActivity(ACT_PasteFunctions, OldLoc.Task.PasteSpecial.ACTPasteFunctions.Localize(), 3));
            AddActivity(CreateActivity(ACT_PasteModulesFunctionLinks, OldLoc.Task.PasteSpecial.ACTPasteModulesFunctionLinks.Localize(), 4));
            CurrentState = StatesEnum.Waiting;
        }
        protected override void OnStart(BaseTaskParameters parameters)
        {
            // Clears both mappings so that nothing from an earlier paste is reused as a copy
            // target.
            Mapper.Reset();
            CopyStrategy.SignalCopyMatch = new Dictionary<int, int>();
            SwitchToActivity(ACT_AskUserParameters, StatesEnum.Running, StatesEnum.Terminated);
            CurrentActivity.Percentage = 10;
            CurrentActivity.IsWaitingForUserInput = true;
            OnNotifyStateChanged();

            // There are three cases. With no PasteSpecialParameters, the dialog result is used
            // directly and may be null. With parameters not yet shown to the user, only the four
            // option flags are taken from the dialog, so the caller's source, destination and
            // counter are kept, and cancelling stops the task. Otherwise the parameters are used
            // as given.
            var pasteParams = parameters as PasteSpecialParameters;
            if (pasteParams == null)
            {
                CurrentPasteParameter = ConfigurationModel.Dialog.GetUserPasteSpecialParamsDialog();
            }
            else if (!pasteParams.IsAlreadyAskedToTheUser)
            {
                var changedParameters = ConfigurationModel.Dialog.GetUserPasteSpecialParamsDialog();
                if (changedParameters != null)
                {
                    pasteParams.IsPasteModules = changedParameters.IsPasteModules;
                    pasteParams.IsPasteFuntions = changedParameters.IsPasteFuntions;
                    pasteParams.IsPasteLoctionTree = changedParameters.IsPasteLoctionTree;
                    pasteParams.IsPasteModulesFunctionLinks = changedParameters.IsPasteModulesFunctionLinks;
                    CurrentPasteParameter = pasteParams;
                }
                else
                {
                    Stop(null);
                    return;
                }
            }
            else
            {
                CurrentPasteParameter = parameters as PasteSpecialParameters;
            }

            CurrentActivity.IsWaitingForUserInput = false;
            CurrentActivity.Percentage = 20;
            OnNotifyStateChanged();

            // A null here comes only from the first case when the dialog returns nothing. The
            // activity is marked in error and no paste thread is started.
            if (CurrentPasteParameter == null)
            {
                CurrentActivity.CurrentState |= StatesEnum.Error;
                CurrentActivity.AddErrorMessage("No option to proceed with paste..");
                OnNotifyStateChanged();
                return;
            }

            // The flag is cleared before the thread starts, so a stop from an earlier run does not
            // end this one. As a background thread, it does not keep the process alive.
            IsStopped = false;
            var threadDoPaste = new Thread(DoPaste) { IsBackground = true };
            threadDoPaste.Start();
        }

        protected override void OnStop(BaseTaskParameters parameters)
        {
            IsStopped = true;
        }

        protected override void OnError(BaseTaskParameters parameters) { }

        protected override void OnSuspend(BaseTaskParameters parameters) { }

        protected override void OnResume(BaseTaskParameters parameters) { }

        private bool IsStopped { get; set; }

        private CopyMapper Mapper { get; set; }

        /// <summary>
        /// The source location itself is always pasted, whatever the flags, because every later
        /// stage finds its destinations through the location mappings. Submasters are pasted before
        /// modules so that DoPasteModules can find each module's copied submaster.
        /// </summary>
        private void DoPaste()
        {
            SwitchToActivity(ACT_PasteLocationTree, StatesEnum.Running, StatesEnum.Terminated);
            DoPasteLocations();
            if (IsStopped) return;

            SwitchToActivity(ACT_PasteModules, StatesEnum.Running, StatesEnum.Terminated);
            if(CurrentPasteParameter.IsPasteModules) DoPasteSubMasters();
            if (IsStopped) return;
            CurrentActivity.Percentage = 50;
            OnNotifyStateChanged();
            if (CurrentPasteParameter.IsPasteModules) DoPasteModules();
            if (IsStopped) return;
            CurrentActivity.Percentage = 100;
            OnNotifyStateChanged();

            SwitchToActivity(ACT_PasteFunctions, StatesEnum.Running, StatesEnum.Terminated);
            // Functions come after modules because SetModuleSignalMatch has by then filled
            // SignalCopyMatch for the copied modules' signals.
            if (CurrentPasteParameter.IsPasteFuntions) DoPasteFunctions(CurrentPasteParameter.IsPasteModulesFunctionLinks);
            if (IsStopped) return;

            SwitchToActivity(ACT_PasteModulesFunctionLinks, StatesEnum.Running, StatesEnum.Terminated);
            if (CurrentPasteParameter.IsPasteModulesFunctionLinks) DoPasteModulesFunctionLinks();
            if (IsStopped) return;

            CurrentActivity.Percentage = 100;
            CurrentActivity.CurrentState = StatesEnum.Terminated;
            OnNotifyStateChanged();

            Stop(null);


            // This is reached only on a full run. An early return after a stop leaves the entries
            // in place until the next OnStart replaces the dictionary.
            CopyStrategy.SignalCopyMatch.Clear();
        }

        /// <summary>
        /// For each copied function, rebuilds the consumed signals of every signal item on the
        /// copy's item with the same key. A signal whose provider was copied is linked to its copy,
        /// along with its settings and options. A signal that was not copied keeps pointing at the
        /// original, unless it is an Output. The function copy is then saved through Update.
        /// </summary>
        private void DoPasteModulesFunctionLinks()
        {
            foreach (IFunction item in Mapper.SourceFunctions)
            {
                if (IsStopped) return;

                var destFunction = Mapper.GetDestinationFromSource(item) as Function;

                foreach (var funcItem in item.FunctionItems)
                {
                    if (funcItem.Value is FunctionItemSignal)
                    {
                        var funcItemSgn = funcItem.Value as FunctionItemSignal;
                        var destFuncItemSgn = destFunction.FunctionItems[funcItem.Key] as FunctionItemSignal;

                        foreach (var csObj in funcItemSgn.ConsumedSignals())
                        {
                            // An id that does not resolve to a Signal is skipped.
                            var sgn = Installation[csObj.SignalId] as Signal;
                            if (sgn != null)
                            {
                                var origSignal = sgn;
                                var destSignal = Mapper.GetDestinationFromSource(origSignal) as Signal;
                                if (destSignal != null)
                                {
                                    var cs = new FunctionItemSignalConsumed(destFuncItemSgn, destSignal);
                                    cs.UpdateFrom(csObj);
                                    foreach (var option in csObj.ConfiguredOptions)
                                    {
                                        // GetFullClone may return null. Such options are left out
                                        // instead of being added as nulls.
                                        var optCopy = option.GetFullClone(null);
                                        if (optCopy != null)
                                        {
                                            cs.ConfiguredOptions.Add(optCopy);
                                        }
                                    }
                                    cs.IsChanged = true;
                                }
                                else if(origSignal.Direction != SignalDirections.Output)
                                {
                                    // Links the copied function to the original, uncopied signal.
                                    // For State and Diagnostic signals only the options are
                                    // carried over, not the other consumed-signal settings.
                                    var cs = new FunctionItemSignalConsumed(destFuncItemSgn, origSignal);
                                    foreach (var option in csObj.ConfiguredOptions)
                                    {
                                        var optCopy = option.GetFullClone(null);
                                        if (optCopy != null)
                                        {
                                            cs.ConfiguredOptions.Add(optCopy);
                                        }
                                    }

                                    if (origSignal.Direction != SignalDirections.State &&
                                        origSignal.Direction != SignalDirections.Diagnostic)
                                        cs.UpdateFrom(csObj);
                                    
                                    cs.IsChanged = true;
                                }
                            }
                        }
                    }
                }
                Installation.Update(destFunction);
            }
        }

        /// <summary>
        /// Works in two passes. The first creates, places, renames, inserts and maps a copy of each
        /// function found in any mapped source location. The second copies function items and
        /// aggregators only after every function copy has been inserted and mapped.
        /// </summary>
        private void DoPasteFunctions(bool isPasteModulesFunctionLinks)
        {
            var searchCriteria = new FENTATIA.Model.Installation.StandardCriteria.FunctionsSearchCriteria();
            var sourceDestFunSet = new List<KeyValuePair<IFunction, IFunction>>();
            foreach (var loc in Mapper.SourceLocations.ToList())
            {
                if (IsStopped) return;

                searchCriteria.LocatedIn = loc;
                var functions = Installation.GetElement(searchCriteria);
                if (functions.Count > 0)
                {
                    foreach (var item in functions.ToList()) // create a copy to let the list be modified in the installation
// remove external facility modules because we have no way to know where to find the correct ones into a potentialy clicked PC
                    {
                        if (IsStopped) return;
                        var old = item as Function;
                        if (old.PartNumber == "FN_Mail001" || old.PartNumber == "FN__Database001"
                            || old.PartNumber == "FN__FnSms001" || old.PartNumber == "FN__SimulatedHabitation001")
                        {
                            continue;
                        }
                        // The flag is passed through to Copy. A null result means the function is
                        // not pasted at all.
                        var newo = old.Copy(isPasteModulesFunctionLinks) as Function;
                        if (newo != null)
                        {
                            sourceDestFunSet.Add(new KeyValuePair<IFunction, IFunction>(old, newo));
                            // Signal pairs for the function are recorded before insertion, so they
                            // are available when items and aggregators are copied in the second
                            // pass.
                            CopyStrategy.SetFunctionSignalMatch(old, newo);
                            newo.CurrentLocation = Mapper.GetDestinationFromSource(old.CurrentLocation) as ILocation;
                            PasteStrategy.UpdateCopiedElementName(old, newo, CurrentPasteParameter.PasteInvokeCounter);
                            // The instance returned by Insert is the one mapped, and not the local
                            // copy.
                            newo = Installation.Insert(newo) as Function;
                            Mapper.AddMapping(old, newo);
                        }
                    }
                }
            }

            foreach (var item in sourceDestFunSet)
            {
                if (IsStopped) return;
                CopyStrategy.CopyFunctionItems(item.Key, item.Value, isPasteModulesFunctionLinks);
                CopyStrategy.CopyAggregators(item.Key, item.Value, isPasteModulesFunctionLinks);
            }
        }

        /// <summary>
        /// Copies the source location, renames it with the paste counter, attaches it under the
        /// destination and inserts it. The mapping made here is the first entry of
        /// Mapper.SourceLocations, which the later stages iterate.
        /// </summary>
        private void DoPasteLocations()
        {
            if (IsStopped) return;

            var destLocation = CurrentPasteParameter.DestinationLocation as Location;
            var srcLocaction = CurrentPasteParameter.Source as Location;
            var srcLocCopy = srcLocaction.Copy() as Location;
            PasteStrategy.UpdateCopiedElementName(srcLocaction, srcLocCopy, CurrentPasteParameter.PasteInvokeCounter);

            destLocation.AddLeafLocation(srcLocCopy);
            Installation.Insert(srcLocCopy);
            Mapper.AddMapping(srcLocaction, srcLocCopy);

            if(CurrentPasteParameter.IsPasteLoctionTree)
            {
                // The result becomes CopyAndPasteNodes' depth limit, so the recursion stops that
                // many levels below the first.
                int? limitDepthRecursion = destLocation.IsDescendantOf(srcLocaction);// If it is null, there is no limit.

                CopyAndPasteNodes(srcLocaction, srcLocCopy, Mapper, 1, limitDepthRecursion);
            }
        }

        /// <summary>
        /// Only SmartDupline and WiDupline submasters are copied, and each one needs a free network
        /// of its family. When the repository returns "Undefined", that submaster is skipped, and
        /// so are any modules that would have found it in the mapper.
        /// </summary>
        private void DoPasteSubMasters ()
        {
            var searchCriteria = new FENTATIA.Model.Installation.StandardCriteria.SubMasterSearchCriteria();
            foreach (var loc in Mapper.SourceLocations)
            {
                if (IsStopped) return;

                searchCriteria.LocatedIn = loc;
                var subMasters = Installation.GetElement(searchCriteria);
                if (subMasters.Count > 0)
                {
                    foreach (var item in subMasters.OfType<ModuleSubmasterBase>())
                    {
                        if (IsStopped) return;
                        if(item.NetFamily == NetworkFamilies.SmartDupline || item.NetFamily == NetworkFamilies.WiDupline)
                        {
                            var firstAvailNet = Installation.NetRepos.GetFirstAvailableNetworkEnum(item.NetFamily);
                            if (firstAvailNet != "Undefined")
                            {
                                var copy = item.Copy(false) as ModuleSubmasterBase;
                                if (copy != null)
                                {
                                    // The copy takes the free network and the copied location. The
                                    // same network and family are passed to Insert as activity
                                    // info.
                                    copy.OwnedNetwork = firstAvailNet;
                                    copy.CurrentLocation = Mapper.GetDestinationFromSource(loc) as Location;
                                    PasteStrategy.UpdateCopiedElementName(item, copy, CurrentPasteParameter.PasteInvokeCounter);

                                    var activityInfo = new ActivityAdditionalInfo { RequestedNetwork = firstAvailNet, NetFamilyToManage = item.NetFamily };
                                    Installation.Insert(copy, activityInfo);
                                    Mapper.AddMapping(item, copy);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Copies every non-submaster module in each mapped location, except for the
        /// "VMODULE_MODBUS_01" part, and places each copy in the copied location. A copy is
        /// inserted only when the compile manager assigns it a module address on the source
        /// module's network. A source with no network, or one whose request is not Assigned, is
        /// skipped without a log entry.
        /// </summary>
        private void DoPasteModules()
        {
            var searchCriteria = new FENTATIA.Model.Installation.StandardCriteria.ModulesSearchCriteria();

            foreach (var loc in Mapper.SourceLocations)
            {
                if (IsStopped) return;

                searchCriteria.LocatedIn = loc;
                var modules = Installation.GetElement(searchCriteria);
                if (modules.Count > 0)
                {
                    foreach (var item in modules)
                    {
                        if (IsStopped) return;
                        if (item is ModuleSubmasterBase)
                        {
                            continue;
                        }

                        var sourceModule = item as Module;

                        if (sourceModule != null)
                        {
                            if (sourceModule.PartNumber == "VMODULE_MODBUS_01")
                                continue;
                        }

                        var m = sourceModule.Copy(false) as Module;
                        m.CurrentLocation = Mapper.GetDestinationFromSource(sourceModule.CurrentLocation) as ILocation;
                        PasteStrategy.UpdateCopiedElementName(sourceModule, m, CurrentPasteParameter.PasteInvokeCounter);
                        var nw = FENTATIA.Model.Installation.Installation.GetInstance().NetRepos.GetNetwork(sourceModule);
                        if (nw != null)
                        {
                            // The request uses the copy's UId in both id arguments.
                            var request = TokenFactory.GetConfigurationCompileSetAddressRequest(nw, m.UId, m.UId, KindOfRequest.ModuleAddress, string.Empty);
                            var token = ConfigurationCompileManager.Instance.ProcessToken(request) as ConfigurationCompileSetAddressResponse;
                            if (token.Status == AddressRequestStatuses.Assigned)
                            {
                                ActivityAdditionalInfo activityInfo = new ActivityAdditionalInfo();
                                // If the source module's submaster was pasted, the copy goes onto
                                // that submaster's new network. Otherwise it keeps the source
                                // module's network and family.
                                var subDest = Mapper.GetDestinationFromSource(sourceModule.GetNetworkSubmasterId()) as IModuleSubMaster;
                                if (subDest != null)
                                {
                                    activityInfo = new ActivityAdditionalInfo(subDest.OwnedNetwork, subDest.NetFamily);
                                }
                                else
                                {
                                    activityInfo = new ActivityAdditionalInfo(sourceModule.GetNetworkEnum(), sourceModule.NetFamily);
                                }
                                m = Installation.Insert(m, activityInfo) as Module;
                                if (m != null)
                                {
                                    Mapper.AddMapping(sourceModule, m);
                                    // Recorded only after a successful insert, so signal links in
                                    // later stages never point at a module that was not pasted.
                                    SetModuleSignalMatch(sourceModule, m);
                                }
                                else
                                {
                                    _logger.Error("la sorgente {0}-{1} non è stata copiata.", sourceModule.UId, sourceModule.Name);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Pairs each provided signal with the destination signal in the same group that has the
        /// same OrdinalCounter, taking the first match. If a source UId is already present, the
        /// first pairing is kept. An exception while matching one signal is swallowed, and that
        /// signal is left unmatched.
        /// </summary>
        private void SetModuleSignalMatch(IModule modSource, IModule modDestination)
        {
            foreach (var item in modSource.ProvidedSignals)
            {
                foreach (var sgn in item.Value)
                {
                    if (IsStopped) return;
                    try
                    {
                        var sgnCopy = modDestination.ProvidedSignals[item.Key].Where(p => p.OrdinalCounter == sgn.OrdinalCounter).FirstOrDefault();
                        if (sgnCopy != null)
                        {
                            if (!CopyStrategy.SignalCopyMatch.ContainsKey(sgn.UId))
                            {
                                CopyStrategy.SignalCopyMatch.Add(sgn.UId, sgnCopy.UId);
                            }
                        }
                    }
                    catch { }
                }
            }
        }

        /// <summary>
        /// Copies each direct leaf of master under copy, renaming it when a counter is given and
        /// keeping its Family, then inserts and maps it. A null limit recurses without bound;
        /// otherwise each level passes limit-1 and recursion stops when 0 is reached. For example,
        /// a limit of 1 copies children and grandchildren, while a limit of 0 copies only children.
        /// </summary>
        private static void CopyAndPasteNodes(Location master, Location copy, CopyMapper mapper, int? locationCopyCounter = null, int? limitRecursionDepth = null)
        {
            // When both UIds are equal, nothing is copied, so a location is never pasted into
            // itself.
            if (master.UId != copy.UId)
            {
                foreach (ILocation item in master.Leafs)
                {
                    var itemCopy = item.Copy() as Location;
                    Location itemLoc = item as Location;

                    if (locationCopyCounter != null)
                        PasteStrategy.UpdateCopiedElementName(item, itemCopy, locationCopyCounter);

                    itemCopy.Family = itemLoc.Family;
                    copy.AddLeafLocation(itemCopy);
                    // Insert Locations
                    FENTATIA.Model.Installation.Installation.GetInstance().Insert(itemCopy);
                    mapper.AddMapping(itemLoc, itemCopy);
                    if (item.UId != itemCopy.Parent.UId)
                    {
                        if (limitRecursionDepth != null && limitRecursionDepth > 0)
                        {
                            var decrLimitRecursionDepth = limitRecursionDepth.Value - 1;
                            CopyAndPasteNodes(itemLoc, itemCopy, mapper, locationCopyCounter, decrLimitRecursionDepth);
                        }
                        else if(limitRecursionDepth == null)
                        {
                            CopyAndPasteNodes(itemLoc, itemCopy, mapper, locationCopyCounter, null);
                        }
                    }
                }
            }
        }
    }
}
