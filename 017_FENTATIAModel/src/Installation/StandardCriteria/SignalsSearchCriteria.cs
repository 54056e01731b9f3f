/*
 * Collects the UIds of installation signals that match a set of search rules. Callers configure a
 * criteria object through its properties and its Add and Remove methods, then call
 * GetMatchingMemebers. That method reads the installation singleton's signal list and builds the
 * result in stages. Signals are first added by per-modality criteria, root modalities and an
 * optional consumed-outputs rule. They are then removed by per-modality flags, excluded modalities
 * and directions, visibility, provider, consumption and network-family rules, and finally
 * intersected with a named network. If no adding or excluding rule runs, a default list of signals
 * takes the place of the added set.
 */
using System.Collections.Generic;
using System.Linq;
using FENTATIA.Model.Common;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Management.ConsumedSignalsLinker;
using FENTATIA.Model.Management.ConsumedSignalsLinker.Tokens.Response;

namespace FENTATIA.Model.Installation.StandardCriteria
{
    public class SignalsSearchCriteria : BaseSearchCriteria
    {
        /// <summary>
        /// Settings for one modality, stored in SignalCriteria under that modality by
        /// AddSignalCriteria; GetMatchingMemebers reads the root flag, the used-times bounds and
        /// the four narrowing flags.
        /// </summary>
        public class SignalModalityCriteria
        {
            public SignalModalities Modality { get; set; }
            public bool IsRootModality { get; set; }
            public int Priority { get; set; }

            /// <summary>
            /// Inclusive bounds on a signal's UsedTimes, where null means no bound; setting either
            /// one switches the match from the modality's signals to the signals those signals
            /// provide.
            /// </summary>
            public int? MaxUsedTimes { get; set; }
            public int? MinUsedTimes { get; set; }

            // Per-modality narrowing: only signals no module provides, no diagnostic signals,
            // none of the function's own signals, only state signals.
            public bool IncludeOnlyVirtualSignals { get; set; }
            public bool NoDiagnostic { get; set; }
            public bool NoInternal { get; set; }
            public bool IsEditableSignal { get; set; }
        }

        /// <summary>
        /// Defaults remove signals that are not visible and, in an output search with a FunctionId,
        /// outputs already consumed; the lists start empty so the Count checks in
        /// GetMatchingMemebers work without further setup.
        /// </summary>
        public SignalsSearchCriteria()
        {
            SignalCriteria = new Dictionary<SignalModalities, SignalModalityCriteria>();
            ExcludeDirections=new List<SignalDirections>();
            ShowOnlySpecifyModalities = false;
            ExcludeHiddenSignals = true;
            ExcludeUsedOutputs= true;
            Direction = null;
            Modalities = new List<SignalModalities>();
            OutputExcludeList = new List<IElement>();
            OptionExcludeList = new List<string>();
            RootModalities = new List<SignalModalities>();
            ExludeProvidedbyOwnerId = null;
            MinNumOfSignals = 0;
            MaxNumOfSignals = 50;
            
            AllowMutipleSubnetResult = true;
            AllowMultipleWorkModeResult = true;
            GroupByProvider = false;
            ShowOnlyOutputConsumedSignals = false;
            ForceWirelessNetwork = null;
            _modalitiesToExclude=new List<SignalModalities>();
            AllowOnlySpecificNetworksFamilies = new List<NetworkTypes>();
        }

        public string OnlyOnSpecifiedNetwork { get; set; }
        public bool? ForceWirelessNetwork { get; set; }
        public IList<SignalModalities> Modalities { get; set; }
        public SignalDirections? Direction { get; set; }
        public IList<string> OptionExcludeList { get; set; }
        public bool ExcludeHiddenSignals { get; set; }
        public bool ShowOnlySpecifyModalities { get; set; }
        public IList<SignalDirections> ExcludeDirections { get; set; }

        public bool ExcludeUsedOutputs { get; set; }

        public bool ExcludeUsedSignals { get; set; }
        public bool GroupByProvider { get; set; }
        public bool ShowOnlyOutputConsumedSignals { get; set; }
        public IDictionary<SignalModalities, SignalModalityCriteria> SignalCriteria { get; set; }
        public IList<IElement> OutputExcludeList { get; set; }
        public int? ExludeProvidedbyOwnerId { get; set; }
        public int? MaxNumOfSignals { get; set; }
        public int MinNumOfSignals { get; set; }

        /// <summary>
        /// Last priority handed out by AddSignalCriteria; each call raises it by at least 10, so a
        /// criterion added later always gets a higher priority.
        /// </summary>
        private int _autoPriority;

        /// <summary>
        /// Modalities matched by work-mode name prefix in the root pass of GetMatchingMemebers;
        /// root criteria and AddRootModality fill it, and both skip modalities already listed.
        /// </summary>
        public IList<SignalModalities> RootModalities { get; private set; }

        /// <summary>
        /// Must be non-null for an output search to drop consumed outputs, and when set it takes
        /// precedence over OwnerFunctionId as the provider id that noInternal criteria leave out.
        /// </summary>
        public int? FunctionId { get; set; }

        /// <summary>
        /// The function whose item filters with these criteria: its own signals are the internal
        /// ones a criterion with noInternal leaves out.
        /// </summary>
        public int? OwnerFunctionId { get; set; }

        public bool AllowMutipleSubnetResult { get; set; }

        public bool AllowMultipleWorkModeResult { get; set; }


        public bool AllowOnlyAModuleButAllItsSignals { get; set; }
        public bool AllowOnlyASignalForEachModule { get; set; }
        public List<NetworkTypes> AllowOnlySpecificNetworksFamilies { get; set; }

        /// <summary>
        /// Registers one modality criterion, and with isRoot also a root modality. With the
        /// dictionary the constructor creates, adding a modality that is already present throws
        /// ArgumentException, and by then the priority counter has already moved.
        /// </summary>
        public void AddSignalCriteria(SignalModalities modality, bool isRoot = false, int? priority = null, int? maxUsedTime = null, int? minUsedTime = null, bool exclude = false, bool isExact = false,
            bool includeOnlyVirtualSignals = false, bool noDiagnostic = false, bool noInternal = false, bool isEditableSignal = false)
        {
            // exclude takes the modality out of the result instead; isExact keeps the match to the
            // modality itself, not to the work modes under it.
            if (exclude)
            {
                // The other arguments are ignored here: an excluded modality gets no criterion and
                // leaves the priority counter unchanged.
                AddToModalitiesExclusionList(modality);
                return;
            }
            // An exact match can never be a root, so isExact wins over isRoot.
            isRoot = isRoot && !isExact;
            // Priority example on a fresh object: no priority gives 10; then priority 5 gives
            // max(20, 5) = 20; then priority 100 gives 100; then no priority gives 110.
            var mode = modality;
            //Fast and simple way to sort them.
            if (priority != null)
                _autoPriority = System.Math.Max(_autoPriority + 10, priority.Value);
            else _autoPriority += 10;

            SignalCriteria.Add(mode,
                new SignalModalityCriteria
                {
                    Modality = mode,
                    IsRootModality = isRoot,
                    Priority = _autoPriority,
                    MaxUsedTimes = maxUsedTime,
                    MinUsedTimes = minUsedTime,
                    IncludeOnlyVirtualSignals = includeOnlyVirtualSignals,
                    NoDiagnostic = noDiagnostic,
                    NoInternal = noInternal,
                    IsEditableSignal = isEditableSignal
                });

            if (isRoot && !RootModalities.Contains(mode))
                RootModalities.Add(mode);
        }

        /// <summary>
        /// Modalities removed by exact work mode after all adding rules; any entry here also keeps
        /// the default-list fallback from running.
        /// </summary>
        private readonly List<SignalModalities> _modalitiesToExclude;
        public void AddToModalitiesExclusionList(SignalModalities mode)
        {
            if (!_modalitiesToExclude.Contains(mode))
                _modalitiesToExclude.Add(mode);
        }
        public void AddRootModality(SignalModalities mode)
        {
            if (!RootModalities.Contains(mode))
                RootModalities.Add(mode);
        }

        /// <summary>
        /// Drops the modality from the root pass only; a criterion already added for it keeps its
        /// IsRootModality flag and still matches by prefix.
        /// </summary>
        public void RemoveRootModality(SignalModalities mode)
        {
            if (RootModalities.Contains(mode))
                RootModalities.Remove(mode);
        }

        /// <summary>
        /// It will give the final result set
        /// </summary>
        /// <returns></returns>
        public override IList<int> GetMatchingMemebers()
        {
            // The search reads the current state of these two singletons on each call and changes
            // none of this object's fields.
            var curInst = Installation.GetInstance();
            var manager = ConsumedSignalsLinkerManager.Instance;
            var all = curInst.AllSignals.ToList();

            List<int> defaultMatches = null;
            // The fallback set holds signals whose family name contains the Signal family name
            // followed by an underscore.
            defaultMatches = all.Where(p=>p.Family.ToString().Contains(ElementFamilies.Signal.ToString()+"_")).Select(p => p.UId).Distinct().ToList();// default is all signals

            var allMatches = new List<int>();//Temporary list to filter the results
            // Stays false only when no criteria, no root modalities, no exclusion lists and no
            // specified-modalities flag are set; the result then falls back to the default list.
            var executedOutputConditions = false;

            // Output signal ids, used to find outputs whose provider is itself an output signal.
            var allOutputsIds = all.Where(p => p.Direction == SignalDirections.Output).Select(p => p.UId).Distinct().ToList(); 

            if (ShowOnlyOutputConsumedSignals)
            {
                executedOutputConditions = true;
                // Keeps outputs used at least once whose provider appears in the output id list.
                IList<int> allOuts = all.Where(p => p.Direction == SignalDirections.Output && p.UsedTimes > 0 && allOutputsIds.Contains(p.Provider.UId)).Select(p => p.UId).Distinct().ToList();
                allMatches.AddRange(allOuts.Distinct());
            }

            //All the signals whose work mode is in the criteria
            foreach (var mode in SignalCriteria.Keys)
            {
                executedOutputConditions = true;
                var cycleMatches = new List<int>();
                var criteria = SignalCriteria[mode];
                var workMode = criteria.Modality.ToString();

                // A root criterion matches by work-mode name prefix, so it also covers every work
                // mode whose name begins with the modality's name; otherwise equality is required.
                if (criteria.IsRootModality)
                {
                    cycleMatches.AddRange(all.Where(x =>x.CurrentWorkMode.ToString().StartsWith(workMode)).Select(x => x.UId).ToList());
                }
                else
                {
                    cycleMatches.AddRange(all.Where(x => x.CurrentWorkMode == criteria.Modality).Select(x => x.UId).ToList());
                }

                if (criteria.MaxUsedTimes.HasValue)
                {
                    // The match moves from the modality's signals to the signals they provide,
                    // keeping those used at most MaxUsedTimes times. For example, MaxUsedTimes 0
                    // keeps never-used signals whose provider matched the modality.
                    var newMatches = all.Where(x => x.UsedTimes <= criteria.MaxUsedTimes.GetValueOrDefault()
                                                    && cycleMatches.Contains(x.Provider.UId)).Select(x => x.UId).ToList();
                    cycleMatches = newMatches;
                }

                if (criteria.MinUsedTimes.HasValue)
                {
                    // After a Max filter cycleMatches already holds provided signals, so they are
                    // checked by their own UId; without one, the same provider step as above is
                    // taken. With both bounds set, UsedTimes must lie in [Min, Max].
                    var newMatches = all.Where(x => x.UsedTimes >= criteria.MinUsedTimes.GetValueOrDefault()
                                                    && (criteria.MaxUsedTimes.HasValue ? cycleMatches.Contains(x.UId) : cycleMatches.Contains(x.Provider.UId))).Select(x => x.UId).ToList();
                    cycleMatches = newMatches;
                }

                allMatches.AddRange(cycleMatches.Distinct());


            }

            // Root pass: adds every signal whose work-mode name starts with a listed root
            // modality's name; no criterion's used-times bounds apply here.
            if (!ShowOnlySpecifyModalities)
            {
                var returnList = new List<int>();

                foreach (var rootMode in RootModalities.Select(x => x.ToString()))
                {
                    executedOutputConditions = true;
                    returnList.AddRange(all.Where(x => x.CurrentWorkMode.ToString().StartsWith(rootMode)).Select(x => x.UId).ToList());
                }

                allMatches.AddRange(returnList.Distinct());
            }
            else
            {
                executedOutputConditions = true;
            }

            // Made distinct here so the removals below and the returned list hold each UId once.
            allMatches = allMatches.Distinct().ToList();

            // A criterion's flags narrow every signal of its modality, whichever rule brought it in
            // (a root adds signals of the same modalities).
            foreach (var criteria in SignalCriteria.Values.Where(c => c.IncludeOnlyVirtualSignals || c.NoDiagnostic || c.NoInternal || c.IsEditableSignal))
            {
                var modality = criteria.Modality.ToString();
                // A signal is narrowed out when its work-mode name starts with the criterion's
                // modality name and any enabled flag matches it. With both FunctionId and
                // OwnerFunctionId null, the noInternal comparison is never true and removes
                // nothing.
                var narrowedOut = new HashSet<int>(all.Where(x => x.CurrentWorkMode.ToString().StartsWith(modality)
                    && ((criteria.IncludeOnlyVirtualSignals && x.Provider is IModule) || (criteria.NoDiagnostic && x is ISignalDiagnosable)
                        || (criteria.NoInternal && x.Provider.UId == (FunctionId ?? OwnerFunctionId)) || (criteria.IsEditableSignal && !(x is ISignalState))))
                    .Select(x => x.UId));
                allMatches.RemoveAll(narrowedOut.Contains);
            }

            //Exclude modalities
            if (_modalitiesToExclude.Count > 0)
            {
                executedOutputConditions = true;
                IEnumerable<SignalModalities> presentModalitiesToExclude = _modalitiesToExclude.Select(x => x);
                IList<int> all2Exclude = new List<int>();
                foreach (var excludeMode in presentModalitiesToExclude)
                {
                    // Exact work-mode match only, unlike root criteria, and read from the
                    // installation again rather than from the list taken at the start.
                    all2Exclude = curInst.AllSignals.Where(x => x.CurrentWorkMode == excludeMode ).Select(x => x.UId).ToList();
                    allMatches.RemoveAll(all2Exclude.Contains);
                }
            }


            //Exclude directions
            if (ExcludeDirections.Count > 0)
            {
                executedOutputConditions = true;

                IEnumerable<SignalDirections> exclude = ExcludeDirections.Select(x => x);
                var all2Exclude = new List<int>();
                foreach (var excluedDirection in exclude)
                {

                    all2Exclude.AddRange(all.Where(x => x.Direction == excluedDirection).Select(x => x.UId).ToList());
                }
                allMatches.RemoveAll(all2Exclude.Contains);
              
              
            }

            // The fallback comes before the filters below, so the hidden, owner, consumption,
            // network-family, output and named-network rules also apply to the default list.
            if (!executedOutputConditions)
                allMatches = defaultMatches.ToList();

            //Exclude hidden signals(not visible dynamically & static)
            if (ExcludeHiddenSignals)
            {
                IList<int> all2Exclude = all.Where(x => x.Visibility != Visibilities.Visible).Select(x => x.UId).Distinct().ToList();
                allMatches.RemoveAll(all2Exclude.Contains);
            }



            if (ExludeProvidedbyOwnerId != null)
            {
                IList<int> all2Exclude = all.Where(x => x.Provider.UId == ExludeProvidedbyOwnerId).Select(x => x.UId).Distinct().ToList();
                allMatches.RemoveAll(all2Exclude.Contains);
            }

            //Excludes the signals that are already consumed... APROX
            if (ExcludeUsedSignals)
            {
                // Asks the linker manager for consumed signals; a null response, a response of
                // another type, or an empty list removes nothing.
                var consumedSignals = manager.ProcessToken(TokenFactory.GetConsumedUsedConsumedSignalExceptDbTokenRequest()) as ConsumedUsedConsumedSignalExceptDbTokenResponse;
                if (consumedSignals != null && consumedSignals.Consumed.Count > 0)
                {
                    var consumedIds = consumedSignals.Consumed.Select(s => s.SignalId).Distinct().ToList();
                    allMatches.RemoveAll(consumedIds.Contains);
                }
            }

            //Exclude signals of networks that we do not want
            if (AllowOnlySpecificNetworksFamilies.Count > 0)
            {
                var signalsToExclude = new List<int>();
                foreach (ISignal signal in all)
                {
                    // Only module-provided signals are checked; signals from other providers
                    // always pass this filter.
                    if(signal.Provider is IModule)
                    {
                        IModule module = signal.Provider as IModule;
                        INetwork network = Installation.GetInstance().NetRepos.GetNetwork(module);
                        if(!AllowOnlySpecificNetworksFamilies.Contains(network.NetworkType))
                        {
                            signalsToExclude.Add(signal.UId);
                        }                      
                    }
                }
                allMatches.RemoveAll(signalsToExclude.Contains);
            }

            if (Direction != null)
            {

                // Runs only for an output search with ExcludeUsedOutputs set and a FunctionId; it
                // then drops every consumed signal that is an output, looked up through the
                // installation indexer.
                if (Direction.Value == SignalDirections.Output && ExcludeUsedOutputs)
                {
                    if (FunctionId != null)
                    {
                        var consumedFunctionSignals = manager.ProcessToken(TokenFactory.GetConsumedUsedConsumedSignalExceptDbTokenRequest()) as ConsumedUsedConsumedSignalExceptDbTokenResponse;

                        if (consumedFunctionSignals != null && consumedFunctionSignals.Consumed.Count > 0)
                        {
                            var consumedIds = consumedFunctionSignals.Consumed.Where(s => ((ISignal)curInst[s.SignalId]).Direction==SignalDirections.Output).Select(s => s.SignalId).Distinct().ToList();
                            allMatches.RemoveAll(consumedIds.Contains);
                        }


                    }
                }//Outputs


            }


            // Final step: the result is limited to signals provided by modules of the configured
            // network whose sub-master owns the given network name.
            if (!string.IsNullOrEmpty(OnlyOnSpecifiedNetwork))
            {
                var allModules = new List<int>();
                INetwork n = curInst.NetRepos.ConfiguredNetworks.FirstOrDefault(                    
                    x => x.SubMaster.OwnedNetwork == OnlyOnSpecifiedNetwork);

                // With no such network and no wireless forcing, the module list stays empty and
                // the intersection below returns nothing.
                if (n != null)
                {
                    allModules = n.GetModules().Select(mm => mm.UId).ToList();
                }

                // Wireless forcing also admits modules of every configured WiDup network.
                if (ForceWirelessNetwork != null && ForceWirelessNetwork.Value)
                {
                    foreach (INetwork wnet in curInst.NetRepos.ConfiguredNetworks)
                        if (wnet.NetworkType == NetworkTypes.WiDup)
                            allModules.AddRange(wnet.GetModules().Select(mm => mm.UId));
                }
              
                defaultMatches = all.Where(p => allModules.Contains(p.Provider.UId)).Select(p => p.UId).Distinct().ToList();
                allMatches = allMatches.Intersect(defaultMatches).ToList();
             
            }

            return allMatches;
        }
    }
}
