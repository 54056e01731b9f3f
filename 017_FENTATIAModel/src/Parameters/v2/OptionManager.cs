#region

using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Windows.Threading;
using NLog;
using FENTATIA.Assets;
using FENTATIA.Common;
using FENTATIA.DataAccess;
using FENTATIA.DataAccess.Models;
using FENTATIA.Events;
using FENTATIA.Extensions;
using FENTATIA.IO;
using FENTATIA.IO.Extensions;
using FENTATIA.IO.LiveSignals;
using FENTATIA.IO.RemoteCommands.Notifications;
using FENTATIA.IO.RemoteCommands.Params;
using FENTATIA.Model.Common;
using FENTATIA.Model.Configurations;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Parameters.v2.Events;
using FENTATIA.Model.Parameters.v2.Events.LegacyFunctionEvent;
using FENTATIA.Model.Parameters.v2.Events.LiveDataOption;
using FENTATIA.ObjectModel.ConfigurationSettings;
using FENTATIA.ObjectModel.OptionModels;
using FENTATIA.ObjectModel.OptionModels.Functions;
using FENTATIA.ObjectModel.OptionModels.Functions.FunctionOptions;
using LiveSignalInfoObject = FENTATIA.IO.LiveSignals.LiveSignalInfoObject;
using Newtonsoft.Json;
using FENTATIA.Remote.Live.MessageBodies;
using FENTATIA.ObjectModel.OptionModels.Modules.Status;

#endregion

namespace FENTATIA.Model.Parameters.v2 {
    using Installation = FENTATIA.Model.Installation.Installation;
    using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup;
    using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.Links;
    using FENTATIA.Model.Core;

    /// <summary>
    /// This class represent parameters management
    /// </summary>
    public class OptionManager : IResettable, FENTATIA.ObjectModel.Interfaces.IOptionManager {
        #region Private Properties

        private static readonly Logger _logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// These shortcuts fetch their singleton or setting on every access instead of holding it,
        /// so each use works on whatever instance the holder returns at that moment.
        /// </summary>
        private static ParameterManager ParameterManager => ParameterManager.GetInstance();
        private static Installation CurrentInstallation => Installation.GetInstance();
        private static OptionsRepository OptionRepo => DataAccessLayer.Instance.RepoOptions;
        private static ContextHelper Context => ContextHelper.GetInstance();
        private static SubProjectSettingsModel CurrSubProjSettings => ConfigurationModel.Instance.CurrentSubProjectSettings;

        #endregion

        #region Constructor

        /// <summary>
        /// The static constructor builds the single instance on first use of the type. Because the
        /// instance constructor subscribes to the installation, that first use also fetches the
        /// Installation singleton and its communication manager.
        /// </summary>
        static OptionManager() {
            Instance = new OptionManager();
        }

        /// <summary>
        /// The constructor is private, so outside this class's own code this is the only instance
        /// there is.
        /// </summary>
        public static OptionManager Instance { get; }

        /// <summary>
        /// The DispatcherTimer made here belongs to the dispatcher of the thread that runs this
        /// constructor, and its Tick handler runs on that thread. The type therefore needs to be
        /// touched first from a thread whose dispatcher processes messages, or the ticks never
        /// arrive.
        /// </summary>
        private OptionManager() {
            _optionsByParameterId = new Dictionary<int, OptionBase>();
            _cacheLiveDataOptionFunctionConstantLight = new Dictionary<int, LiveDataOptionLegacyFunctionConstantLight>();
            // This field holds the live state last announced by the tick, not the installation's
            // own flag. Starting at false makes the first tick after live data is turned on see a
            // change.
            _liveDataEnabled = false;
            // Publishing is not held back at start.
            _waitPublishEvent = false;

            // Legacy live notifications reach the manager through this subscription. No handler is
            // removed anywhere in this class.
            CurrentInstallation.CommunicationManager.CommunicationChanged += OnCommunicationChanged;
            // The handler acts only on IsLiveDataEnabled, and only when it changes to true; that
            // change starts the timer.
            CurrentInstallation.PropertyChanged += OnInstallationPropertyChanged;

            // The timer is created stopped and without an interval. SetPushInterval sets the
            // interval right before each Start.
            _pushEventDelayTimer = new DispatcherTimer();
            _pushEventDelayTimer.Tick += OnPushEventDelayTimerTick;
            // Pending items are kept in a ConcurrentDictionary, so producers can add while the
            // tick enumerates and removes. A key holds only its newest item.
            _liveDataOptionBases = new ConcurrentDictionary<int, ILiveDataOptionBase>();
        }

        private readonly DispatcherTimer _pushEventDelayTimer;

        /// <summary>
        /// Drains the pending live items and publishes them as one batch, adding a status item when
        /// the live state has changed since the last tick. Example: live was on, the installation
        /// turns it off, and three items are pending. They are dropped, the batch is only the
        /// Disabled status, _liveDataEnabled becomes false, the timer stops and the queue is
        /// cleared.
        /// </summary>
        private void OnPushEventDelayTimerTick(object sender, EventArgs e) {
            // While a caller holds publishing back through WaitBeforePublishNextEvent, whole ticks
            // are skipped. Nothing is drained, and items keep piling up, one per key, for the
            // first tick after the hold ends.
            if (_waitPublishEvent) {
                return;
            }

            // The flag is read once, so the batch and the stored state agree even if the
            // installation changes during the tick.
            var isLiveDataEnabled = CurrentInstallation.IsLiveDataEnabled;
            var itemList = new List<ILiveDataOptionBase>();
            // Each entry is taken out with TryRemove during the enumeration, which a
            // ConcurrentDictionary allows. An item added after the enumeration has passed its key
            // stays for the next tick. An entry removed by someone else in the meantime is simply
            // not added.
            foreach (var item in _liveDataOptionBases) {
                ILiveDataOptionBase value;
                if (_liveDataOptionBases.TryRemove(item.Key, out value)) {
                    itemList.Add(value);
                }
            }
            // On a change of live state, a status item goes last in the batch. On the first tick
            // after live data is turned on this is an Enabled status, sent in addition to the one
            // OnInstallationPropertyChanged already published.
            if (_liveDataEnabled != isLiveDataEnabled) {
                // When live data has gone off, the drained values are discarded, so subscribers
                // get only the Disabled status.
                if (!isLiveDataEnabled) {
                    itemList.Clear();
                }
                var liveDataOptionNotifyStatus = new LiveDataOptionNotifyStatus(isLiveDataEnabled ? LiveDataOptionNotifyStatus.LiveDataStatus.Enabled : LiveDataOptionNotifyStatus.LiveDataStatus.Disabled);
                itemList.Add(liveDataOptionNotifyStatus);

                _liveDataEnabled = isLiveDataEnabled;
            }
            // An empty tick publishes no event.
            if (itemList.Count > 0) {
                var evt = new LiveDataOptionBaseEvent(itemList);
                EvtService.Publish(evt);
            }
            // Once live is off, the timer stops and anything queued after the drain is dropped.
            // The next switch to on starts the timer again through OnInstallationPropertyChanged.
            if (!_liveDataEnabled) {
                _pushEventDelayTimer.Stop();
                _liveDataOptionBases.Clear();
            }
        }

        /// <summary>
        /// Reacts only when IsLiveDataEnabled has become true: it announces Enabled at once, picks
        /// the push interval from the current signal count, and starts the timer. The switch to
        /// false is not handled here; the running tick notices it and stops the timer.
        /// </summary>
        private void OnInstallationPropertyChanged(object sender, PropertyChangedEventArgs e) {
            if (e.PropertyName == nameof(Installation.IsLiveDataEnabled) && CurrentInstallation.IsLiveDataEnabled) {
                var liveDataOptionNotifyStatus = new LiveDataOptionNotifyStatus(LiveDataOptionNotifyStatus.LiveDataStatus.Enabled);
                var evt = new LiveDataOptionBaseEvent(new List<ILiveDataOptionBase> {
                    liveDataOptionNotifyStatus
                });
                EvtService.Publish(evt);
                SetPushInterval();
                _pushEventDelayTimer.Start();
            }
        }

        /// <summary>
        /// Resolved from the factory at every use.
        /// </summary>
        private static IEventService EvtService => FactoryEventService.GetEventService();

        #endregion

        #region Public Methods

        /// <summary>
        /// Registers the option in the repository and, if it has an AssetInt ParameterId, indexes
        /// it by that id. A refused registration leaves the index untouched. An option without that
        /// asset is registered but not indexed. An id already in the index keeps its earlier
        /// option, so the new one can be reached only through the repository scans.
        /// </summary>
        public void Add(OptionBase opt) {
            if (!OptionRepo.RegisterOption(opt)) {
                return;
            }

            // The ParameterId is fetched as a managed asset by name; an asset that is missing or
            // is not an AssetInt gives null here.
            var pId = (opt.GetManagedAsset(nameof(opt.ParameterId)) as AssetInt);
            if (pId == null) {
                return;
            }

            if (_optionsByParameterId.ContainsKey(pId.Value)) {
                return;
            }

            _optionsByParameterId.Add(pId.Value, opt);
        }

        /// <summary>
        /// Indexes the option under its current ParameterId, as once a temporary element has taken
        /// its permanent ids; an option not yet in the repository is registered first.
        /// </summary>
        public void AddToOptionDictionary(OptionBase opt) {
            // The result of RegisterOption is ignored, unlike in Add, so an option already in the
            // repository still reaches the index.
            OptionRepo.RegisterOption(opt);
            var pId = (opt.GetManagedAsset(nameof(opt.ParameterId)) as AssetInt);
            if (pId == null || _optionsByParameterId.ContainsKey(pId.Value)) {
                return;
            }

            _optionsByParameterId.Add(pId.Value, opt);
        }

        /// <summary>
        /// Unregisters the option from the repository and drops the index entry for its id. The
        /// index does not change when the repository did not hold the option.
        /// </summary>
        public void Remove(OptionBase opt) {
            if (!OptionRepo.UnregisterOption(opt)) {
                return;
            }

            var pId = (opt.GetManagedAsset(nameof(opt.ParameterId)) as AssetInt);
            if (pId == null) {
                return;
            }

            if (!_optionsByParameterId.ContainsKey(pId.Value)) {
                return;
            }

            // The entry is removed by id, without checking that it holds this same option object.
            _optionsByParameterId.Remove(pId.Value);
        }

        /// <summary>
        /// Rebuilds the id index from every option in the repository. Options whose id is zero or
        /// negative first get a fresh id, and then the first option met for each id is indexed. A
        /// second pass takes any negative keys still present out of the index and re-indexes only
        /// the function options among them, under new ids; other options with such ids stay out of
        /// the index.
        /// </summary>
        public void RebuildParametersIdCache() {
            _optionsByParameterId.Clear();
            // Options is copied with ToList, so the loop works on a fixed set while ids change.
            foreach (var item in Options.ToList()) {
                var pId = (item.GetManagedAsset(nameof(item.ParameterId)) as AssetInt);
                if (pId != null) {
                    // ReplaceParameterId changes every option of the same owner that holds this
                    // same id, this item included, so pId.Value already reads the new id on the
                    // next check. Example: an option of owner 12 with id 0, and GetNewId returning
                    // 900, ends up indexed under 900.
                    if (pId.Value <= 0) {
                        ReplaceParameterId(item.Identifier.OwnerId, UniqueIdentifierHelper.GetInstance().GetNewId(), pId.Value);
                    }

                    // For each id the first option wins; later ones with the same id stay only in
                    // the repository.
                    if (!_optionsByParameterId.ContainsKey(pId.Value)) {
                        _optionsByParameterId.Add(pId.Value, item);
                    }
                }
            }

            // The negative keys are copied into a list before removal, since a dictionary cannot
            // change while its key collection is being enumerated.
            var keys = _optionsByParameterId.Keys.Where(k => k < 0).ToList();
            var editableKeys = new List<FunctionOptionBase>();
            foreach (int k in keys) {
                // Only FunctionOptionBase entries are kept for re-adding; any other option type
                // under a negative key leaves the index here.
                if (_optionsByParameterId[k] is FunctionOptionBase) {
                    editableKeys.Add((_optionsByParameterId[k] as FunctionOptionBase));
                }
            }
            foreach (int k in keys) {
                _optionsByParameterId.Remove(k);
            }

            // Each kept function option gets its own new id, written into its ParameterId, and is
            // indexed under it.
            foreach (var o in editableKeys) {
                o.ParameterId.Value = UniqueIdentifierHelper.GetInstance().GetNewId();
                _optionsByParameterId.Add(o.ParameterId.Value, o);
            }
        }

        /// <summary>
        /// Reads only the id index. An option that is in the repository but was never indexed, or
        /// that lost its id to another option, gives null here, as does an unknown id.
        /// </summary>
        public OptionBase Get(int parameterId) {
            return _optionsByParameterId.ContainsKey(parameterId) ? 
                _optionsByParameterId[parameterId] : 
                null;
        }

        /// <summary>
        /// Moves every repository entry owned by previousId to restoredId; the other lookups here
        /// see only the OptionBase entries. The matches are copied with ToList before the loop, so
        /// changing OwnerId cannot disturb the filter.
        /// </summary>
        internal void ReplaceOwnerId(int restoredId, int previousId) {
            OptionRepo.Options.Where(x => x.Identifier.OwnerId == previousId).ToList().ForEach(a => { a.Identifier.OwnerId = restoredId; });
        }

        /// <summary>
        /// Gives nextId to each option of ownerId whose ParameterId equals previousId; the owner's
        /// other options keep their ids. The asset is cast rather than tested, so every option of
        /// that owner needs an AssetInt ParameterId. The index is not touched here;
        /// RebuildParametersIdCache indexes the options afterwards.
        /// </summary>
        internal void ReplaceParameterId(int ownerId, int nextId, int previousId) {
            Options.Where(x => x.Identifier.OwnerId == ownerId).ToList().ForEach(a => {
                if (((AssetInt)a.GetManagedAsset(nameof(a.ParameterId))).Value == previousId) {
                    ((AssetInt)a.GetManagedAsset(nameof(a.ParameterId))).Value = nextId;
                };
            });
        }

        /// <summary>
        /// Finds the option by owner and system name through the identifier scan below, not through
        /// the id index.
        /// </summary>
        public OptionBase Get(int ownerId, string sysName) {
            var optId = new OptionIdentifier(ownerId, sysName);
            return Get(optId);
        }

        /// <summary>
        /// Scans all options and returns a new list, so callers may remove options while walking
        /// it, as RemovePropertiesOfThisOwnerId does.
        /// </summary>
        public IList<OptionBase> GetByOwner(int ownerId) {
            return Options.Where(o => o.Identifier.OwnerId == ownerId).ToList();
        }

        /// <summary>
        /// The owner must match, and the identifier's system name must equal aggregatorSystemName.
        /// Only options of type T are kept; options of other types with the same identity are
        /// dropped, not cast.
        /// </summary>
        public IList<T> GetByOwner<T>(int ownerId, string aggregatorSystemName) where T : OptionBase {
            return Options.Where(o => o.Identifier.OwnerId == ownerId && o.Identifier.SystemName == aggregatorSystemName).OfType<T>().ToList();
        }

        /// <summary>
        /// Compares full identifiers with Equals. SingleOrDefault throws when two options carry
        /// equal identifiers, so identifiers need to be unique; no match gives null.
        /// </summary>
        public OptionBase Get(OptionIdentifier optId) {
            return Options.ToList().SingleOrDefault(o => optId.Equals(o.Identifier));
        }

        /// <summary>
        /// A live view over the repository: it is filtered again on each enumeration, and entries
        /// that are not OptionBase are left out.
        /// </summary>
        public IEnumerable<OptionBase> Options => OptionRepo.Options.OfType<OptionBase>();

        /// <summary>
        /// Marks as Linked every signal of the project that a function's local group links to, and
        /// clears the mark on the others, so the compile step and the buses see which signals the
        /// functions use. The links are read as they stand, saved or not.
        /// </summary>
        public void UpdateAllSignalLinks() {
            // Groups without a links asset add nothing. The ids go into a HashSet, so each signal
            // is checked in constant time.
            var linkedIds = new HashSet<int>(Options.OfType<LocalGroupOptions>()
                .Where(o => o.LinksAsset != null)
                .SelectMany(o => o.LinksList)
                .Select(l => l.Id));

            // Every signal gets the flag either set or cleared, so a link removed since the last
            // call is cleared as well.
            foreach (var sig in FENTATIA.Model.Project.Project.GetInstance().GetAllSignals()) {
                sig.UpdateUsedFlag(Used.UsedEnum.Linked, linkedIds.Contains(sig.UId));
            }
        }

        /// <summary>
        /// The main option (SignalProperty) of the signal with this id; null when it has none.
        /// </summary>
        public FENTATIA.ObjectModel.OptionModels.Signals.SignalProperty.SignalProperty GetSignalPropertyByOwnerId(int ownerId) {
            // When the owner has several SignalProperty options, the first in repository order is
            // returned.
            return Options.OfType<FENTATIA.ObjectModel.OptionModels.Signals.SignalProperty.SignalProperty>().FirstOrDefault(o => o.Identifier.OwnerId == ownerId);
        }

        /// <summary>
        /// Takes every option of a removed element out of the repository and the index.
        /// </summary>
        public void RemovePropertiesOfThisOwnerId(int ownerId) {
            // GetByOwner returns a copy, so Remove can change the repository during the loop. An
            // option the repository does not unregister stays indexed.
            foreach (var opt in GetByOwner(ownerId)) {
                Remove(opt);
            }
        }

        /// <summary>
        /// Once a project's elements are restored with their stored ids, their options take the
        /// stored values and the parameter-id index is built again from them.
        /// </summary>
        public void RestoreItems() {
            // The stored values must be loaded first, because the index is rebuilt from the
            // ParameterIds the options hold after that load.
            OptionRepo.LoadOtherproperties();
            RebuildParametersIdCache();
        }

        /// <summary>
        /// The function local groups that link the element with the given id.
        /// </summary>
        public IList<LocalGroupOptions> GetLinkedGroups(int elementId) {
            // An element counts as linked when any entry of a group's LinksList carries its id.
            // Groups without a links asset are skipped.
            return Options.OfType<LocalGroupOptions>()
                .Where(o => o.LinksAsset != null && o.LinksList.Any(l => l.Id == elementId))
                .ToList();
        }

        /// <summary>
        /// Whether a local group of another function than the given one links the element.
        /// </summary>
        public bool GetIfLinkedButNotInThisFunction(int elementId, Core.Functions.IFunction fun) {
            // With a null function, the comparison is between an owner id and null, which is never
            // equal, so any linking group counts. Example: element 55 is linked only by a group
            // owned by function 7. With fun as function 7 the result is false; with fun null it is
            // true.
            return GetLinkedGroups(elementId).Any(o => o.Identifier.OwnerId != fun?.UId);
        }

        /// <summary>
        /// A signal's work mode may change only while no other function than the given one links
        /// it: a link is made for the mode the signal has.
        /// </summary>
        public bool GetWorkModeIsEnable(Core.Signals.ISignal sig, Core.Functions.IFunction fun) {
            // A null signal gives false. With a null function every link counts, so any linked
            // signal is locked.
            return sig != null && !GetIfLinkedButNotInThisFunction(sig.UId, fun);
        }

        /// <summary>
        /// Whether a local group of the given function links the element.
        /// </summary>
        public bool GetIfLinkedInThisFunction(int elementId, Core.Functions.IFunction fun) {
            // A null function gives false, whatever links exist.
            return fun != null && GetLinkedGroups(elementId).Any(o => o.Identifier.OwnerId == fun.UId);
        }

        /// <summary>
        /// Whether another function than funId links the temperature display module.
        /// </summary>
        public bool IsTemperatureDisplayAlreadyLinked(int moduleId, int funId) {
            // Only links of type LinkTemdis count, and groups owned by funId are ignored, so a
            // function does not block itself.
            return Options.OfType<LocalGroupOptions>()
                .Any(o => o.Identifier.OwnerId != funId && o.LinksAsset != null && o.LinksList.OfType<LinkTemdis>().Any(l => l.Id == moduleId));
        }

        /// <summary>
        /// Whether another function than funId links the motor module or one of its two relay
        /// signals (-1 for a missing one).
        /// </summary>
        public bool IsMotorModuleAlreadyLinked(int moduleId, int funId, int signalIdForward, int signalIdReverse) {
            // Negative ids mark a missing relay signal and are dropped from the list. Example:
            // module 40, forward 41 and reverse -1 give the list 40, 41. A group of any function
            // other than funId that links 40 or 41 makes the result true. Every link type counts
            // here.
            var ids = new[] { moduleId, signalIdForward, signalIdReverse }.Where(id => id >= 0).ToList();
            return Options.OfType<LocalGroupOptions>()
                .Any(o => o.Identifier.OwnerId != funId && o.LinksAsset != null && o.LinksList.Any(l => ids.Contains(l.Id)));
        }

        /// <summary>
        /// Whether another temperature system than funId links the temperature zone function.
        /// </summary>
        public bool IsLinkedInOtherTemperatureSystemFunctions(int zoneId, int funId) {
            // A linking group counts only when its owner resolves in the project to a function
            // whose part number is exactly FxTemperatureSystem, and that owner is not funId.
            // Groups whose owner is not a function are ignored.
            var project = FENTATIA.Model.Project.Project.GetInstance();
            return GetLinkedGroups(zoneId).Any(o => o.Identifier.OwnerId != funId
                && project.GetFunction(o.Identifier.OwnerId) is Core.Functions.IFunction fun && fun.GetPartNumber() == "FxTemperatureSystem");
        }

        /// <summary>
        /// Ids of the glass dimmer channel signals that smart lights other than funId link.
        /// </summary>
        public HashSet<int> GetIGlassDimmerAlreadyLinked(int funId) {
            // Collects every id linked by groups whose owner is an FxSmartLight function other
            // than funId, whatever kind of element the link points to. The HashSet merges ids that
            // several smart lights link.
            var project = FENTATIA.Model.Project.Project.GetInstance();
            return new HashSet<int>(Options.OfType<LocalGroupOptions>()
                .Where(o => o.Identifier.OwnerId != funId && o.LinksAsset != null
                    && project.GetFunction(o.Identifier.OwnerId) is Core.Functions.IFunction fun && fun.GetPartNumber() == "FxSmartLight")
                .SelectMany(o => o.LinksList)
                .Select(l => l.Id));
        }

        /// <summary>
        /// Whether a function (a temperature zone) links the temperature display module with the
        /// given id.
        /// </summary>
        public bool IsTemperatureDisplayLinked(int moduleId) {
            // Unlike IsTemperatureDisplayAlreadyLinked, no function is excluded here; only
            // LinkTemdis links count.
            return Options.OfType<LocalGroupOptions>()
                .Any(o => o.LinksAsset != null && o.LinksList.OfType<LinkTemdis>().Any(l => l.Id == moduleId));
        }

        /// <summary>
        /// Smart light function that links each glass dimmer channel signal, by signal id; built by
        /// CreateIGlassDimmerMap before the glass dimmers are compiled.
        /// </summary>
        private readonly Dictionary<int, int> _iGlassDimmerMap = new Dictionary<int, int>();

        /// <summary>
        /// Builds the map from scratch on each call. It reflects the links at the time of the call,
        /// so GetFunctionFromIGlassDimmer does not see later link changes until this runs again.
        /// </summary>
        public void CreateIGlassDimmerMap() {
            _iGlassDimmerMap.Clear();
            var project = FENTATIA.Model.Project.Project.GetInstance();
            foreach (var grp in Options.OfType<LocalGroupOptions>().Where(o => o.LinksAsset != null)) {
                // Groups whose owner is not an FxSmartLight function are skipped.
                if (project.GetFunction(grp.Identifier.OwnerId) is not Core.Functions.IFunction fun || fun.GetPartNumber() != "FxSmartLight")
                    continue;
                foreach (var link in grp.LinksList) {
                    // TryAdd keeps the first smart light met for a signal, in repository order.
                    // Later smart lights that link the same signal are not recorded.
                    _iGlassDimmerMap.TryAdd(link.Id, fun.UId);
                }
            }
        }

        /// <summary>
        /// The smart light that drives the glass dimmer channel, or null when none links it.
        /// </summary>
        public Core.Functions.IFunction GetFunctionFromIGlassDimmer(Core.Signals.ISignal sgn) {
            // A null signal, or one absent from the map, gives null.
            if (sgn == null || !_iGlassDimmerMap.TryGetValue(sgn.UId, out var funId))
                return null;
            // The function is looked up again at call time, so a function removed since the map
            // was built comes back as null.
            return FENTATIA.Model.Project.Project.GetInstance().GetFunction(funId) as Core.Functions.IFunction;
        }

        /// <summary>
        /// Empties the id index and the repository. The pending live items, the constant light
        /// cache, the glass dimmer map and the timer are left as they are.
        /// </summary>
        public void Reset() {
            _optionsByParameterId.Clear();
            OptionRepo.ResetOptions();
        }

        /// <summary>
        /// A write-only switch read by the tick: true holds back all publishing of the batched live
        /// items, and false lets it resume at the next tick.
        /// </summary>
        public bool WaitBeforePublishNextEvent {
            set { _waitPublishEvent = value; }
        }

        /// <summary>
        /// Index from ParameterId value to option. It is a plain Dictionary with one option per id,
        /// the first one registered.
        /// </summary>
        private Dictionary<int, OptionBase> _optionsByParameterId;
        /// <summary>
        /// Keys are live object uids for state items and parameter ids for parameter-update items.
        /// A later item under a key replaces the earlier one until the next tick drains it.
        /// </summary>
        private readonly ConcurrentDictionary<int, ILiveDataOptionBase> _liveDataOptionBases;
        /// <summary>
        /// One constant light item per live object uid, kept so that values missing from a later
        /// notification keep their last value. Nothing in this class removes entries.
        /// </summary>
        private readonly Dictionary<int, LiveDataOptionLegacyFunctionConstantLight> _cacheLiveDataOptionFunctionConstantLight;
        /// <summary>
        /// The live state as last published by the tick; it is compared with the installation flag
        /// to detect a switch on or off.
        /// </summary>
        private bool _liveDataEnabled;
        /// <summary>
        /// Volatile, so the tick reads the latest value set through WaitBeforePublishNextEvent.
        /// </summary>
        private volatile bool _waitPublishEvent;
        #endregion

        #region Live Events Handler

        /// <summary>
        /// Only events of an open connection (Connected) carrying function live signals are handled; every other command
        /// or state is ignored.
        /// </summary>
        private void OnCommunicationChanged(object sender, CommunicationManagerEventArgs e) {
            // Only the Connected state is handled; every other state falls through to the empty
            // default.
            switch (e.State) {
                case CommunicationManagerEventArgs.States.Connected:

                    // Commands of any other type are ignored, even while connected.
                    if (e.Command is Notify_FunctionLiveSignals) {
                        var notify = e.Command as Notify_FunctionLiveSignals;

                        // For each element in context, Join keeps the live signal data whose Uid
                        // equals the element's UId, in the order of the context elements; data for
                        // elements not in context is dropped. Example: the context holds 10 and 12
                        // and the notification carries 10, 11 and 12; the result is 10 and 12.
                        var liveSignalsFromContext = Context.ElementsInContext.Join(notify.LiveSignalsList, e1 => e1.UId, e2 => e2.Uid.Value, (e1, e2) => e2).ToList();

                        // With simple live enabled, only the elements in context are updated;
                        // otherwise every signal in the notification is.
                        if (CurrSubProjSettings.EnableSimpleLive.Value) {
                            foreach (LiveSignalData item in liveSignalsFromContext) {
                                UpdateByLiveSignalData(item);
                            }
                        } else {
                            foreach (LiveSignalData item in notify.LiveSignalsList) {
                                UpdateByLiveSignalData(item);
                            }
                        }
                    }

                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Routes one live signal to the helper for its kind. Data without information, or without
        /// a live object uid, is dropped, since the state items are keyed by that uid. The kinds
        /// are tested in order (base function, module, signal), and information of any other kind
        /// is ignored.
        /// </summary>
        private void UpdateByLiveSignalData(LiveSignalData lvData) {
            var lvInfoObject = lvData.GetLiveSignalInformation();

            if (lvInfoObject == null || !lvInfoObject.LiveObjectUid.HasValue)
                return;

            if (lvInfoObject is LiveSignalInfoObject.LiveSignalInfo_BaseFunction)
                UpdateElementStatus_BaseFunction(lvInfoObject as LiveSignalInfoObject.LiveSignalInfo_BaseFunction);
            else if (lvInfoObject is LiveSignalInfoObject.LiveSignalInfo_Module)
                UpdateElementStatus_Module(lvInfoObject as LiveSignalInfoObject.LiveSignalInfo_Module);
            else if (lvInfoObject is LiveSignalInfoObject.LiveSignalInfo_Signal) {
                UpdateElementStatus_Signal(lvInfoObject as LiveSignalInfoObject.LiveSignalInfo_Signal);
            }
        }

        /// <summary>
        /// Looks the uid up in the installation. A module gets a full module status item. A signal
        /// gets a function item carrying the common live fields and the DALI fields only. A uid
        /// that resolves to anything else, or to nothing, is dropped.
        /// </summary>
        private void UpdateElementStatus_Module(LiveSignalInfoObject.LiveSignalInfo_Module liveSignalInfo_Module) {
            // The uid has a value here, since UpdateByLiveSignalData returns before calling this
            // method when it has none.
            var installationItem = Installation.GetInstance()[liveSignalInfo_Module.LiveObjectUid.GetValueOrDefault()];

            if (installationItem is IModule) {
                var item = new LiveDataOptionLegacyModule();
                item.IsInvalidState = liveSignalInfo_Module.IsInvalidState;
                item.LiveUpdateTime = liveSignalInfo_Module.LiveUpdateTime;
                item.LiveObjectState = liveSignalInfo_Module.LiveObjectState;
                item.LiveObjectType = liveSignalInfo_Module.LiveObjectType;
                item.LiveObjectUid = liveSignalInfo_Module.LiveObjectUid;
                item.QualityIndex = liveSignalInfo_Module.QualityIndex;
                item.IsModulePresent = liveSignalInfo_Module.IsModulePresent;
                item.IsPeakOverSupply = liveSignalInfo_Module.IsPeakOverSupply;
                item.IsSensorDirty = liveSignalInfo_Module.IsSensorDirty;
                item.IsBatteryNotPresent = liveSignalInfo_Module.IsBatteryNotPresent;
                item.IsBatteryLow = liveSignalInfo_Module.IsBatteryLow;
                item.IsConfigured = liveSignalInfo_Module.IsConfigured;
                item.IsOverloadWarning = liveSignalInfo_Module.IsOverloadWarning;
                item.IsOvervoltage = liveSignalInfo_Module.IsOvervoltage;
                item.IsOverTemperature = liveSignalInfo_Module.IsOverTemperature;
                item.IsHardwareError = liveSignalInfo_Module.IsHardwareError;
                item.IsShortCircuit = liveSignalInfo_Module.IsShortCircuit;
                item.IsOverPeak = liveSignalInfo_Module.IsOverPeak;
                item.IsLoadNotPresent = liveSignalInfo_Module.IsLoadNotPresent;
                item.OthersUnknownErrors = liveSignalInfo_Module.OthersUnknownErrors;
                item.HasErrors = liveSignalInfo_Module.HasErrors;
                item.IsOverloadProtection = liveSignalInfo_Module.IsOverloadProtection;
                item.IsWrongConnection = liveSignalInfo_Module.IsWrongConnection;
                item.IsDaliLampFailure = liveSignalInfo_Module.IsDaliLampFailure;
                item.IsDaliNetworkShorted = liveSignalInfo_Module.IsDaliNetworkShorted;
                item.StatusOfBallastDali = liveSignalInfo_Module.StatusOfBallastDali;
                item.IsDaliBallastNoAnswer = liveSignalInfo_Module.IsDaliBallastNoAnswer;
                item.IsWireless = liveSignalInfo_Module.IsWireless;
                item.WirelessBatteryLevel = liveSignalInfo_Module.WirelessBatteryLevel;
                item.WirelessLQI = liveSignalInfo_Module.WirelessLQI;
                item.WirelessSubmasterLQI = liveSignalInfo_Module.WirelessSubmasterLQI;
                item.WirelessTxErrorIndex = liveSignalInfo_Module.WirelessTxErrorIndex;
                item.WirelessBatteryStatus = liveSignalInfo_Module.WirelessBatteryStatus;
                item.WirelessLoadNotPresent = liveSignalInfo_Module.WirelessLoadNotPresent;
                item.WirelessBatteryLow = liveSignalInfo_Module.WirelessBatteryLow;
                item.DisplayDisconnected = liveSignalInfo_Module.DisplayDisconnected;
                item.DisplayNotCorrect = liveSignalInfo_Module.DisplayNotCorrect;
                item.ModuleStartUp = liveSignalInfo_Module.ModuleStartUp;
                item.PowVoltageDrop = liveSignalInfo_Module.PowVoltageDrop;
                item.DVoltageDrop = liveSignalInfo_Module.DVoltageDrop;
                item.BaseHolderFault = liveSignalInfo_Module.BaseHolderFault;
                item.LocalButtonFault = liveSignalInfo_Module.LocalButtonFault;
                item.CalibrationError = liveSignalInfo_Module.CalibrationError;
                item.SensorError = liveSignalInfo_Module.SensorError;
                item.CrossTalk = liveSignalInfo_Module.CrossTalk;
                item.QualityIndexAdvanced = liveSignalInfo_Module.QualityIndexAdvanced;

                AddOrUpdateLiveDataOptionBase(item.LiveObjectUid, item);
            }
            else if (installationItem is ISignal) {
                var signalInfoItem = new LiveDataOptionLegacyFunction();
                signalInfoItem.LiveObjectUid = liveSignalInfo_Module.LiveObjectUid;
                signalInfoItem.IsInvalidState = liveSignalInfo_Module.IsInvalidState;
                signalInfoItem.LiveUpdateTime = liveSignalInfo_Module.LiveUpdateTime;
                signalInfoItem.LiveObjectState = liveSignalInfo_Module.LiveObjectState;
                signalInfoItem.LiveObjectType = liveSignalInfo_Module.LiveObjectType;
                signalInfoItem.IsDaliLampFailure = liveSignalInfo_Module.IsDaliLampFailure;
                signalInfoItem.IsDaliNetworkShorted = liveSignalInfo_Module.IsDaliNetworkShorted;
                signalInfoItem.StatusOfBallastDali = liveSignalInfo_Module.StatusOfBallastDali;
                signalInfoItem.IsDaliBallastNoAnswer = liveSignalInfo_Module.IsDaliBallastNoAnswer;
                // The signal's current work mode decides the flag: it is true only when the mode
                // is Out_Real_DimmerDali.
                signalInfoItem.IsBallastDaliFirstType = (installationItem as ISignal).CurrentWorkMode == SignalModalities.Out_Real_DimmerDali;
                AddOrUpdateLiveDataOptionBase(signalInfoItem.LiveObjectUid, signalInfoItem);
            }
        }

        /// <summary>
        /// Copies the common live fields and both timestamps into a function item keyed by the
        /// signal's uid. A null argument is ignored.
        /// </summary>
        private void UpdateElementStatus_Signal(LiveSignalInfoObject.LiveSignalInfo_Signal liveSgn) {
            if (liveSgn == null) {
                return;
            }

            var signalInfoItem = new LiveDataOptionLegacyFunction();

            signalInfoItem.LiveObjectUid = liveSgn.LiveObjectUid;
            signalInfoItem.IsInvalidState = liveSgn.IsInvalidState;
            signalInfoItem.LiveUpdateTime = liveSgn.LiveUpdateTime;
            signalInfoItem.LiveObjectState = liveSgn.LiveObjectState;
            signalInfoItem.LiveObjectType = liveSgn.LiveObjectType;
            // Unlike the module path, the signal path carries the last update and last change
            // timestamps.
            signalInfoItem.LastUpdateTimestamp = liveSgn.LiveObjectLastUpdateTimestamp;
            signalInfoItem.LastChangeTimestamp = liveSgn.LiveObjectLastChangeTimestamp;

            AddOrUpdateLiveDataOptionBase(signalInfoItem.LiveObjectUid, signalInfoItem);
        }

        /// <summary>
        /// Writes the live value of one parameter into the ParameterManager's parameter; a
        /// parameter unknown there is skipped. The text is read as a float in invariant culture. A
        /// value in seconds becomes whole minutes, except for the refresh_timeout parameter and for
        /// video call, virtual message, both wireless audio call types and app connector objects.
        /// </summary>
        private void ManagedLiveUpdateParamV1(LiveSignalInfoObject.LiveSignalInfo_BaseFunction liveData, int parameterId) {
            var item = ParameterManager.GetParameter(parameterId);
            if (item == null)
                return;
            var tempValue = 0d;

            // If the text does not parse, TryParse leaves tempValue at 0, and that 0 is still
            // written below.
            if (double.TryParse(liveData.AvailableParametersUid[parameterId], NumberStyles.Float, CultureInfo.InvariantCulture, out tempValue)) {
                if (item.MeasureUnit == MeasureUnits.s && item.ParameterSystemName != "refresh_timeout" 
                    && liveData.LiveObjectType != ObjectTypes.VideoCallElement 
                    && liveData.LiveObjectType != ObjectTypes.VirtualMessage 
                    && liveData.LiveObjectType != ObjectTypes.AudioCallWireless
                    && liveData.LiveObjectType != ObjectTypes.AudioCallWireless2
                    && liveData.LiveObjectType != ObjectTypes.AppConnector
                ) {
                    // The cast truncates: 150 s gives 2.5, stored as 2, and 59 s gives 0.
                    tempValue = (int)(tempValue / 60);
                }
            }
            item.SetCurrentValue(tempValue, item);
        }

        /// <summary>
        /// Updates the option model's option for one parameter and queues an update event for it.
        /// Unknown ids, object types without an event class, and options that are not function
        /// options end the call without any change.
        /// </summary>
        private void ManagedLiveUpdateParamV2(LiveSignalInfoObject.LiveSignalInfo_BaseFunction liveData, int parameterId) {
            var item = Get(parameterId);
            if (item == null)
                return;

            LiveDataOptionUpdatedParameters liveDataOptionUpdatedParameters = null;
            // Four object types select an event class: the raw value 401, SmartLight, Switch and
            // Program. For any other type the method ends below, so the option is not updated
            // either.
            if ((int)liveData.LiveObjectType == 401) {
                liveDataOptionUpdatedParameters = new LiveDataOptionUpdatedParametersEventAstronomicalClock();
            } else if (liveData.LiveObjectType == ObjectTypes.SmartLight) {
                liveDataOptionUpdatedParameters = new LiveDataOptionUpdatedParametersEventSmartLight();
            } else if (liveData.LiveObjectType == ObjectTypes.Switch) {
                liveDataOptionUpdatedParameters = new LiveDataOptionUpdatedParametersEventSwitch();
            } else if (liveData.LiveObjectType == ObjectTypes.Program) {
                liveDataOptionUpdatedParameters = new LiveDataOptionUpdatedParametersEventProgram();
            }

            if (liveDataOptionUpdatedParameters == null) {
                return;
            }

            var functionOption = item as FunctionOptionBase;
            if (functionOption == null) {
                return;
            }

            // RTC activity options need a deserializer picked from the owning function's part
            // number. When the owner is not an IFunction of the installation the option stays
            // unchanged, but the parameter id is still added and queued below.
            if (functionOption is FunctionOptionRtcActivity) {
                var function = Installation.GetInstance()[functionOption.Identifier.OwnerId] as IFunction;
                if (function != null) {
                    var st = liveData.AvailableParametersUid[parameterId];
                    DeserializationInfo diInfo = new DeserializationInfo();
                    diInfo.ActivityCommandDeserializer = ActivityCommandsDeserializerFactory.GetFromPartNumber(function.PartNumber);
                    diInfo.SerializedContent = st;
                    functionOption.UpdateFromSerializedObject(diInfo);
                }
            }
            else {
                // Other function options read the raw text, with the second argument true, as in
                // the other live update paths.
                functionOption.UpdateFromSerializedObject(liveData.AvailableParametersUid[parameterId], true);
            }

            // Each call creates its own event object, holding only this one parameter id.
            liveDataOptionUpdatedParameters.Add(parameterId);

            // The queue key is the parameter id, not the object uid, so a later update of the same
            // parameter before the next tick replaces this one.
            AddOrUpdateLiveDataOptionBase(parameterId, liveDataOptionUpdatedParameters);
        }

        /// <summary>
        /// Handles a function's live data in two parts. First, each reported parameter goes through
        /// both parameter paths. Then the concrete type of the data picks one state item, filled
        /// with the common fields, the converted parameter map and the type's own fields, and
        /// queued under the object uid.
        /// </summary>
        private void UpdateElementStatus_BaseFunction(LiveSignalInfoObject.LiveSignalInfo_BaseFunction liveData) {
            if (liveData.AvailableParametersUid.Any()) {
                foreach (var parameterId in liveData.AvailableParametersUid.Keys) {
                    // ManagedLiveUpdateParamV2 runs before ManagedLiveUpdateParamV1, so the option
                    // model is updated first and the ParameterManager value after it, both from
                    // the same text.
                    ManagedLiveUpdateParamV2(liveData, parameterId);
                    ManagedLiveUpdateParamV1(liveData, parameterId);
                }
            }

            #region updateState

            // The type tests run in order, and the first match wins. The astronomical clock type
            // has an empty branch, so it queues no state item, only the parameter updates above.
            // LiveSignalInfo_PredefinedFunction comes last and takes any predefined function not
            // matched earlier, with just the common fields.
            if (liveData is LiveSignalInfoObject.LiveSignalInfoObject_BaseFunction.LiveSignalInfo_CalendarFunction) {

                var calendar = (liveData as LiveSignalInfoObject.LiveSignalInfoObject_BaseFunction.LiveSignalInfo_CalendarFunction);

                var liveDataOptionFunctionCalendar = new LiveDataOptionLegacyFunctionCalendar();

                liveDataOptionFunctionCalendar.LiveObjectUid = calendar.LiveObjectUid;
                liveDataOptionFunctionCalendar.IsInvalidState = calendar.IsInvalidState;
                liveDataOptionFunctionCalendar.LiveUpdateTime = calendar.LiveUpdateTime;
                liveDataOptionFunctionCalendar.LiveObjectState = calendar.LiveObjectState;
                liveDataOptionFunctionCalendar.LiveObjectType = calendar.LiveObjectType;
                liveDataOptionFunctionCalendar.FunctionState = calendar.AddState_FunctionState;
                liveDataOptionFunctionCalendar.DiganosticFlags = calendar.AddState_DiganosticFlags;
                // ManageParameterUid converts the parameter texts: values in seconds become
                // minutes, and Fahrenheit values become Celsius when the document uses Fahrenheit.
                liveDataOptionFunctionCalendar.AvailableParametersUid = ManageParameterUid(calendar.AvailableParametersUid, liveData);
                liveDataOptionFunctionCalendar.AvailableParametersUid = ManageParameterUid(calendar.AvailableParametersUid, liveData);
                liveDataOptionFunctionCalendar.EnableState = calendar.AddState_EnableState;

                AddOrUpdateLiveDataOptionBase(liveDataOptionFunctionCalendar.LiveObjectUid, liveDataOptionFunctionCalendar);
            } else if (liveData is LiveSignalInfoObject.LiveSignalInfoObject_BaseFunction.LiveSignalInfo_ComparatorFunction) {

                // Comparator items add the reference type, the on and off timers and the analogue
                // input value to the common fields.
                var comparator = (liveData as LiveSignalInfoObject.LiveSignalInfoObject_BaseFunction.LiveSignalInfo_ComparatorFunction);

                LiveDataOptionLegacyFunctionComparator liveDataOptionFunctionComparator = new LiveDataOptionLegacyFunctionComparator();

                liveDataOptionFunctionComparator.LiveObjectUid = comparator.LiveObjectUid;
                liveDataOptionFunctionComparator.IsInvalidState = comparator.IsInvalidState;
                liveDataOptionFunctionComparator.LiveUpdateTime = comparator.LiveUpdateTime;
                liveDataOptionFunctionComparator.LiveObjectState = comparator.LiveObjectState;
                liveDataOptionFunctionComparator.LiveObjectType = comparator.LiveObjectType;
                liveDataOptionFunctionComparator.FunctionState = comparator.AddState_FunctionState;
                liveDataOptionFunctionComparator.DiganosticFlags = comparator.AddState_DiganosticFlags;
                liveDataOptionFunctionComparator.AvailableParametersUid = ManageParameterUid(comparator.AvailableParametersUid, liveData);
                liveDataOptionFunctionComparator.ReferenceComparatorType = comparator.AddState_ReferenceComparatorType;
                liveDataOptionFunctionComparator.TimerOn = comparator.AddState_TimerOn;
                liveDataOptionFunctionComparator.TimerOff = comparator.AddState_TimerOff;
                liveDataOptionFunctionComparator.AnalogInputValue = comparator.AnalogInputValue;

                AddOrUpdateLiveDataOptionBase(liveDataOptionFunctionComparator.LiveObjectUid, liveDataOptionFunctionComparator);
            } else if (liveData is LiveSignalInfoObject.BasicFunction.LiveSignalInfo_DigitalTimerFunction) {

                // Digital timer items, like the siren items below, carry the timer type and the
                // delay-on and delay-off timers.
                var digitalTimer = (liveData as LiveSignalInfoObject.BasicFunction.LiveSignalInfo_DigitalTimerFunction);

                var liveDataOptionFunctionDigitalTimer = new LiveDataOptionLegacyFunctionDigitalTimer();

                liveDataOptionFunctionDigitalTimer.LiveObjectUid = digitalTimer.LiveObjectUid;
                liveDataOptionFunctionDigitalTimer.IsInvalidState = digitalTimer.IsInvalidState;
                liveDataOptionFunctionDigitalTimer.LiveUpdateTime = digitalTimer.LiveUpdateTime;
                liveDataOptionFunctionDigitalTimer.LiveObjectState = digitalTimer.LiveObjectState;
                liveDataOptionFunctionDigitalTimer.LiveObjectType = digitalTimer.LiveObjectType;
                liveDataOptionFunctionDigitalTimer.FunctionState = digitalTimer.AddState_FunctionState;
                liveDataOptionFunctionDigitalTimer.DiganosticFlags = digitalTimer.AddState_DiganosticFlags;
                liveDataOptionFunctionDigitalTimer.AvailableParametersUid = ManageParameterUid(digitalTimer.AvailableParametersUid, liveData);
                liveDataOptionFunctionDigitalTimer.TimerType = digitalTimer.AddState_TimerType;
                liveDataOptionFunctionDigitalTimer.DelayOnTimer = digitalTimer.AddState_DelayOnTimer;
                liveDataOptionFunctionDigitalTimer.DelayOffTimer = digitalTimer.AddState_DelayOffTimer;

                AddOrUpdateLiveDataOptionBase(liveDataOptionFunctionDigitalTimer.LiveObjectUid, liveDataOptionFunctionDigitalTimer);
            } else if (liveData is LiveSignalInfoObject.LiveSignalInfoObject_BasicFunction.LiveSignalInfo_SirenFunction) {
                // The siren branch fills a LiveDataOptionLegacyFunctionSiren from the same timer
                // fields as the digital timer branch, without the automation fields.
                LiveSignalInfoObject.LiveSignalInfoObject_BasicFunction.LiveSignalInfo_SirenFunction siren = (liveData as LiveSignalInfoObject.LiveSignalInfoObject_BasicFunction.LiveSignalInfo_SirenFunction);
                var liveDataOptionFunctionSiren = new LiveDataOptionLegacyFunctionSiren();

                liveDataOptionFunctionSiren.LiveObjectUid = siren.LiveObjectUid;
                liveDataOptionFunctionSiren.IsInvalidState = siren.IsInvalidState;
                liveDataOptionFunctionSiren.LiveUpdateTime = siren.LiveUpdateTime;
                liveDataOptionFunctionSiren.LiveObjectState = siren.LiveObjectState;
                liveDataOptionFunctionSiren.LiveObjectType = siren.LiveObjectType;
                liveDataOptionFunctionSiren.FunctionState = siren.AddState_FunctionState;
                liveDataOptionFunctionSiren.DiganosticFlags = siren.AddState_DiganosticFlags;
                liveDataOptionFunctionSiren.AvailableParametersUid = ManageParameterUid(siren.AvailableParametersUid, liveData);
                liveDataOptionFunctionSiren.TimerType = siren.AddState_TimerType;
                liveDataOptionFunctionSiren.DelayOnTimer = siren.AddState_DelayOnTimer;
                liveDataOptionFunctionSiren.DelayOffTimer = siren.AddState_DelayOffTimer;
                AddOrUpdateLiveDataOptionBase(liveDataOptionFunctionSiren.LiveObjectUid, liveDataOptionFunctionSiren);
            } else if (liveData is LiveSignalInfoObject.LiveSignalInfoObject_PredefinedFunction.LiveSignalInfo_ControlOnOffFunction) {
                // From here on, most predefined function branches copy the same automation fields
                // after their own: disable automation timer, automation disabled, override on,
                // override off and PIR active.
                var predefinedFunction = (liveData as LiveSignalInfoObject.LiveSignalInfoObject_PredefinedFunction.LiveSignalInfo_ControlOnOffFunction);

                var liveDataOptionFunctionControlOnOff = new LiveDataOptionLegacyFunctionControlOnOff();

                liveDataOptionFunctionControlOnOff.LiveObjectUid = predefinedFunction.LiveObjectUid;
                liveDataOptionFunctionControlOnOff.IsInvalidState = predefinedFunction.IsInvalidState;
                liveDataOptionFunctionControlOnOff.LiveUpdateTime = predefinedFunction.LiveUpdateTime;
                liveDataOptionFunctionControlOnOff.LiveObjectState = predefinedFunction.LiveObjectState;
                liveDataOptionFunctionControlOnOff.LiveObjectType = predefinedFunction.LiveObjectType;
                liveDataOptionFunctionControlOnOff.FunctionState = predefinedFunction.AddState_FunctionState;
                liveDataOptionFunctionControlOnOff.DiganosticFlags = predefinedFunction.AddState_DiganosticFlags;
                liveDataOptionFunctionControlOnOff.AvailableParametersUid = ManageParameterUid(predefinedFunction.AvailableParametersUid, liveData);
                liveDataOptionFunctionControlOnOff.DisableAutomationTimer = predefinedFunction.AddState_DisableAutomationTimer;
                liveDataOptionFunctionControlOnOff.IsAutomationDisabled = predefinedFunction.IsAutomationDisabled;
                liveDataOptionFunctionControlOnOff.IsOverrideOn = predefinedFunction.IsOverrideOn;
                liveDataOptionFunctionControlOnOff.IsOverrideOff = predefinedFunction.IsOverrideOff;
                liveDataOptionFunctionControlOnOff.IsPirActive = predefinedFunction.IsPirActive;


                AddOrUpdateLiveDataOptionBase(liveDataOptionFunctionControlOnOff.LiveObjectUid, liveDataOptionFunctionControlOnOff);
            } else if (liveData is LiveSignalInfoObject.LiveSignalInfoObject_PredefinedFunction.LiveSignalInfo_DuplineDigitalThermostatFunction) {
                var duplineDigitalThermostatFunction = (liveData as LiveSignalInfoObject.LiveSignalInfoObject_PredefinedFunction.LiveSignalInfo_DuplineDigitalThermostatFunction);

                var liveDataOptionFunctionDuplineDigitalThermostat = new LiveDataOptionLegacyFunctionDuplineDigitalThermostat();

                liveDataOptionFunctionDuplineDigitalThermostat.LiveObjectUid = duplineDigitalThermostatFunction.LiveObjectUid;
                liveDataOptionFunctionDuplineDigitalThermostat.IsInvalidState = duplineDigitalThermostatFunction.IsInvalidState;
                liveDataOptionFunctionDuplineDigitalThermostat.LiveUpdateTime = duplineDigitalThermostatFunction.LiveUpdateTime;
                liveDataOptionFunctionDuplineDigitalThermostat.LiveObjectState = duplineDigitalThermostatFunction.LiveObjectState;
                liveDataOptionFunctionDuplineDigitalThermostat.LiveObjectType = duplineDigitalThermostatFunction.LiveObjectType;
                liveDataOptionFunctionDuplineDigitalThermostat.FunctionState = duplineDigitalThermostatFunction.AddState_FunctionState;
                liveDataOptionFunctionDuplineDigitalThermostat.DiganosticFlags = duplineDigitalThermostatFunction.AddState_DiganosticFlags;
                liveDataOptionFunctionDuplineDigitalThermostat.AvailableParametersUid = ManageParameterUid(duplineDigitalThermostatFunction.AvailableParametersUid, liveData);
                liveDataOptionFunctionDuplineDigitalThermostat.DisableAutomationTimer = duplineDigitalThermostatFunction.AddState_DisableAutomationTimer;
                liveDataOptionFunctionDuplineDigitalThermostat.IsAutomationDisabled = duplineDigitalThermostatFunction.IsAutomationDisabled;
                liveDataOptionFunctionDuplineDigitalThermostat.IsOverrideOn = duplineDigitalThermostatFunction.IsOverrideOn;
                liveDataOptionFunctionDuplineDigitalThermostat.IsOverrideOff = duplineDigitalThermostatFunction.IsOverrideOff;
                liveDataOptionFunctionDuplineDigitalThermostat.IsPirActive = duplineDigitalThermostatFunction.IsPirActive;

                AddOrUpdateLiveDataOptionBase(liveDataOptionFunctionDuplineDigitalThermostat.LiveObjectUid, liveDataOptionFunctionDuplineDigitalThermostat);
            } else if (liveData is LiveSignalInfoObject.LiveSignalInfoObject_PredefinedFunction.LiveSignalInfo_DuplineDimmerFunction) {
                var duplineDimmerFunction = (liveData as LiveSignalInfoObject.LiveSignalInfoObject_PredefinedFunction.LiveSignalInfo_DuplineDimmerFunction);

                var liveDataOptionFunctionDuplineDimmer = new LiveDataOptionLegacyFunctionDuplineDimmer();

                liveDataOptionFunctionDuplineDimmer.LiveObjectUid = duplineDimmerFunction.LiveObjectUid;
                liveDataOptionFunctionDuplineDimmer.IsInvalidState = duplineDimmerFunction.IsInvalidState;
                liveDataOptionFunctionDuplineDimmer.LiveUpdateTime = duplineDimmerFunction.LiveUpdateTime;
                liveDataOptionFunctionDuplineDimmer.LiveObjectState = duplineDimmerFunction.LiveObjectState;
                liveDataOptionFunctionDuplineDimmer.LiveObjectType = duplineDimmerFunction.LiveObjectType;
                liveDataOptionFunctionDuplineDimmer.FunctionState = duplineDimmerFunction.AddState_FunctionState;
                liveDataOptionFunctionDuplineDimmer.DiganosticFlags = duplineDimmerFunction.AddState_DiganosticFlags;
                liveDataOptionFunctionDuplineDimmer.AvailableParametersUid = ManageParameterUid(duplineDimmerFunction.AvailableParametersUid, liveData);
                liveDataOptionFunctionDuplineDimmer.DisableAutomationTimer = duplineDimmerFunction.AddState_DisableAutomationTimer;
                liveDataOptionFunctionDuplineDimmer.IsAutomationDisabled = duplineDimmerFunction.IsAutomationDisabled;
                liveDataOptionFunctionDuplineDimmer.IsOverrideOn = duplineDimmerFunction.IsOverrideOn;
                liveDataOptionFunctionDuplineDimmer.IsOverrideOff = duplineDimmerFunction.IsOverrideOff;
                liveDataOptionFunctionDuplineDimmer.IsPirActive = duplineDimmerFunction.IsPirActive;

                AddOrUpdateLiveDataOptionBase(liveDataOptionFunctionDuplineDimmer.LiveObjectUid, liveDataOptionFunctionDuplineDimmer);
            } else if (liveData is LiveSignalInfoObject.LiveSignalInfoObject_PredefinedFunction.LiveSignalInfo_DuplineRollerblindsFunction) {
                var duplineRollerblindsFunction = (liveData as LiveSignalInfoObject.LiveSignalInfoObject_PredefinedFunction.LiveSignalInfo_DuplineRollerblindsFunction);

                var liveDataOptionFunctionDuplineRollerblinds = new LiveDataOptionLegacyFunctionDuplineRollerblinds();

                liveDataOptionFunctionDuplineRollerblinds.LiveObjectUid = duplineRollerblindsFunction.LiveObjectUid;
                liveDataOptionFunctionDuplineRollerblinds.IsInvalidState = duplineRollerblindsFunction.IsInvalidState;
                liveDataOptionFunctionDuplineRollerblinds.LiveUpdateTime = duplineRollerblindsFunction.LiveUpdateTime;
                liveDataOptionFunctionDuplineRollerblinds.LiveObjectState = duplineRollerblindsFunction.LiveObjectState;
                liveDataOptionFunctionDuplineRollerblinds.LiveObjectType = duplineRollerblindsFunction.LiveObjectType;
                liveDataOptionFunctionDuplineRollerblinds.FunctionState = duplineRollerblindsFunction.AddState_FunctionState;
                liveDataOptionFunctionDuplineRollerblinds.DiganosticFlags = duplineRollerblindsFunction.AddState_DiganosticFlags;
                liveDataOptionFunctionDuplineRollerblinds.AvailableParametersUid = ManageParameterUid(duplineRollerblindsFunction.AvailableParametersUid, liveData);
                liveDataOptionFunctionDuplineRollerblinds.DisableAutomationTimer = duplineRollerblindsFunction.AddState_DisableAutomationTimer;
                liveDataOptionFunctionDuplineRollerblinds.IsAutomationDisabled = duplineRollerblindsFunction.IsAutomationDisabled;
                liveDataOptionFunctionDuplineRollerblinds.IsOverrideOn = duplineRollerblindsFunction.IsOverrideOn;
                liveDataOptionFunctionDuplineRollerblinds.IsOverrideOff = duplineRollerblindsFunction.IsOverrideOff;
                liveDataOptionFunctionDuplineRollerblinds.IsPirActive = duplineRollerblindsFunction.IsPirActive;

                AddOrUpdateLiveDataOptionBase(liveDataOptionFunctionDuplineRollerblinds.LiveObjectUid, liveDataOptionFunctionDuplineRollerblinds);
            } else if (liveData is LiveSignalInfoObject.LiveSignalInfoObject_PredefinedFunction.LiveSignalInfo_DuplineWindowFunction) {
                var duplineWindowFunction = (liveData as LiveSignalInfoObject.LiveSignalInfoObject_PredefinedFunction.LiveSignalInfo_DuplineWindowFunction);

                var liveDataOptionFunctionDuplineWindow = new LiveDataOptionLegacyFunctionDuplineWindow();

                liveDataOptionFunctionDuplineWindow.LiveObjectUid = duplineWindowFunction.LiveObjectUid;
                liveDataOptionFunctionDuplineWindow.IsInvalidState = duplineWindowFunction.IsInvalidState;
                liveDataOptionFunctionDuplineWindow.LiveUpdateTime = duplineWindowFunction.LiveUpdateTime;
                liveDataOptionFunctionDuplineWindow.LiveObjectState = duplineWindowFunction.LiveObjectState;
                liveDataOptionFunctionDuplineWindow.LiveObjectType = duplineWindowFunction.LiveObjectType;
                liveDataOptionFunctionDuplineWindow.FunctionState = duplineWindowFunction.AddState_FunctionState;
                liveDataOptionFunctionDuplineWindow.DiganosticFlags = duplineWindowFunction.AddState_DiganosticFlags;
                liveDataOptionFunctionDuplineWindow.AvailableParametersUid = ManageParameterUid(duplineWindowFunction.AvailableParametersUid, liveData);
                liveDataOptionFunctionDuplineWindow.DisableAutomationTimer = duplineWindowFunction.AddState_DisableAutomationTimer;
                liveDataOptionFunctionDuplineWindow.IsAutomationDisabled = duplineWindowFunction.IsAutomationDisabled;
                liveDataOptionFunctionDuplineWindow.IsOverrideOn = duplineWindowFunction.IsOverrideOn;
                liveDataOptionFunctionDuplineWindow.IsOverrideOff = duplineWindowFunction.IsOverrideOff;
                liveDataOptionFunctionDuplineWindow.IsPirActive = duplineWindowFunction.IsPirActive;

                AddOrUpdateLiveDataOptionBase(liveDataOptionFunctionDuplineWindow.LiveObjectUid, liveDataOptionFunctionDuplineWindow);
            } else if (liveData is LiveSignalInfoObject.LiveSignalInfoObject_PredefinedFunction.LiveSignalInfo_FastDisplayFunction) {
                var fastDisplayFunction = (liveData as LiveSignalInfoObject.LiveSignalInfoObject_PredefinedFunction.LiveSignalInfo_FastDisplayFunction);

                var liveDataOptionFunctionFastDisplay = new LiveDataOptionLegacyFunctionFastDisplay();

                liveDataOptionFunctionFastDisplay.LiveObjectUid = fastDisplayFunction.LiveObjectUid;
                liveDataOptionFunctionFastDisplay.IsInvalidState = fastDisplayFunction.IsInvalidState;
                liveDataOptionFunctionFastDisplay.LiveUpdateTime = fastDisplayFunction.LiveUpdateTime;
                liveDataOptionFunctionFastDisplay.LiveObjectState = fastDisplayFunction.LiveObjectState;
                liveDataOptionFunctionFastDisplay.LiveObjectType = fastDisplayFunction.LiveObjectType;
                liveDataOptionFunctionFastDisplay.FunctionState = fastDisplayFunction.AddState_FunctionState;
                liveDataOptionFunctionFastDisplay.DiganosticFlags = fastDisplayFunction.AddState_DiganosticFlags;
                liveDataOptionFunctionFastDisplay.AvailableParametersUid = ManageParameterUid(fastDisplayFunction.AvailableParametersUid, liveData);
                liveDataOptionFunctionFastDisplay.DisableAutomationTimer = fastDisplayFunction.AddState_DisableAutomationTimer;
                liveDataOptionFunctionFastDisplay.IsAutomationDisabled = fastDisplayFunction.IsAutomationDisabled;
                liveDataOptionFunctionFastDisplay.IsOverrideOn = fastDisplayFunction.IsOverrideOn;
                liveDataOptionFunctionFastDisplay.IsOverrideOff = fastDisplayFunction.IsOverrideOff;
                liveDataOptionFunctionFastDisplay.IsPirActive = fastDisplayFunction.IsPirActive;

                AddOrUpdateLiveDataOptionBase(liveDataOptionFunctionFastDisplay.LiveObjectUid, liveDataOptionFunctionFastDisplay);
            } else if (liveData is LiveSignalInfoObject.LiveSignalInfoObject_PredefinedFunction.LiveSignalInfo_GroupLightCommandFunction) {
                var groupLightCommandFunction = (liveData as LiveSignalInfoObject.LiveSignalInfoObject_PredefinedFunction.LiveSignalInfo_GroupLightCommandFunction);

                var liveDataOptionFunctionGroupLightCommand = new LiveDataOptionLegacyFunctionGroupLightCommand();

                liveDataOptionFunctionGroupLightCommand.LiveObjectUid = groupLightCommandFunction.LiveObjectUid;
                liveDataOptionFunctionGroupLightCommand.IsInvalidState = groupLightCommandFunction.IsInvalidState;
                liveDataOptionFunctionGroupLightCommand.LiveUpdateTime = groupLightCommandFunction.LiveUpdateTime;
                liveDataOptionFunctionGroupLightCommand.LiveObjectState = groupLightCommandFunction.LiveObjectState;
                liveDataOptionFunctionGroupLightCommand.LiveObjectType = groupLightCommandFunction.LiveObjectType;
                liveDataOptionFunctionGroupLightCommand.FunctionState = groupLightCommandFunction.AddState_FunctionState;
                liveDataOptionFunctionGroupLightCommand.DiganosticFlags = groupLightCommandFunction.AddState_DiganosticFlags;
                liveDataOptionFunctionGroupLightCommand.AvailableParametersUid = ManageParameterUid(groupLightCommandFunction.AvailableParametersUid, liveData);
                liveDataOptionFunctionGroupLightCommand.DisableAutomationTimer = groupLightCommandFunction.AddState_DisableAutomationTimer;
                liveDataOptionFunctionGroupLightCommand.IsAutomationDisabled = groupLightCommandFunction.IsAutomationDisabled;
                liveDataOptionFunctionGroupLightCommand.IsOverrideOn = groupLightCommandFunction.IsOverrideOn;
                liveDataOptionFunctionGroupLightCommand.IsOverrideOff = groupLightCommandFunction.IsOverrideOff;
                liveDataOptionFunctionGroupLightCommand.IsPirActive = groupLightCommandFunction.IsPirActive;

                AddOrUpdateLiveDataOptionBase(liveDataOptionFunctionGroupLightCommand.LiveObjectUid, liveDataOptionFunctionGroupLightCommand);
            } else if (liveData is LiveSignalInfoObject.LiveSignalInfoObject_PredefinedFunction.LiveSignalInfo_MultigateFunction) {
                LiveSignalInfoObject.LiveSignalInfoObject_PredefinedFunction.LiveSignalInfo_MultigateFunction multiGateFunction = (liveData as LiveSignalInfoObject.LiveSignalInfoObject_PredefinedFunction.LiveSignalInfo_MultigateFunction);

                var liveDataOptionFunctionMultigate = new LiveDataOptionLegacyFunctionMultigate();

                liveDataOptionFunctionMultigate.LiveObjectUid = multiGateFunction.LiveObjectUid;
                liveDataOptionFunctionMultigate.IsInvalidState = multiGateFunction.IsInvalidState;
                liveDataOptionFunctionMultigate.LiveUpdateTime = multiGateFunction.LiveUpdateTime;
                liveDataOptionFunctionMultigate.LiveObjectState = multiGateFunction.LiveObjectState;
                liveDataOptionFunctionMultigate.LiveObjectType = multiGateFunction.LiveObjectType;
                liveDataOptionFunctionMultigate.FunctionState = multiGateFunction.AddState_FunctionState;
                liveDataOptionFunctionMultigate.DiganosticFlags = multiGateFunction.AddState_DiganosticFlags;
                liveDataOptionFunctionMultigate.AvailableParametersUid = ManageParameterUid(multiGateFunction.AvailableParametersUid, liveData);
                liveDataOptionFunctionMultigate.DisableAutomationTimer = multiGateFunction.AddState_DisableAutomationTimer;
                liveDataOptionFunctionMultigate.IsAutomationDisabled = multiGateFunction.IsAutomationDisabled;
                liveDataOptionFunctionMultigate.IsOverrideOn = multiGateFunction.IsOverrideOn;
                liveDataOptionFunctionMultigate.IsOverrideOff = multiGateFunction.IsOverrideOff;
                liveDataOptionFunctionMultigate.IsPirActive = multiGateFunction.IsPirActive;

                AddOrUpdateLiveDataOptionBase(liveDataOptionFunctionMultigate.LiveObjectUid, liveDataOptionFunctionMultigate);
            } else if (liveData is LiveSignalInfoObject.LiveSignalInfoObject_PredefinedFunction.LiveSignalInfo_PlaybackFunction) {
                var playbackFunction = (liveData as LiveSignalInfoObject.LiveSignalInfoObject_PredefinedFunction.LiveSignalInfo_PlaybackFunction);

                var liveDataOptionFunctionPlayback = new LiveDataOptionLegacyFunctionPlayback();

                liveDataOptionFunctionPlayback.LiveObjectUid = playbackFunction.LiveObjectUid;
                liveDataOptionFunctionPlayback.IsInvalidState = playbackFunction.IsInvalidState;
                liveDataOptionFunctionPlayback.LiveUpdateTime = playbackFunction.LiveUpdateTime;
                liveDataOptionFunctionPlayback.LiveObjectState = playbackFunction.LiveObjectState;
                liveDataOptionFunctionPlayback.LiveObjectType = playbackFunction.LiveObjectType;
                liveDataOptionFunctionPlayback.FunctionState = playbackFunction.AddState_FunctionState;
                liveDataOptionFunctionPlayback.DiganosticFlags = playbackFunction.AddState_DiganosticFlags;
                liveDataOptionFunctionPlayback.AvailableParametersUid = ManageParameterUid(playbackFunction.AvailableParametersUid, liveData);
                liveDataOptionFunctionPlayback.ActiveOutput = playbackFunction.AddState_ActiveOutput;
                liveDataOptionFunctionPlayback.CountdownTimer = playbackFunction.AddState_CountdownTimer;
                liveDataOptionFunctionPlayback.DisableAutomationTimer = playbackFunction.AddState_DisableAutomationTimer;
                liveDataOptionFunctionPlayback.IsAutomationDisabled = playbackFunction.IsAutomationDisabled;
                liveDataOptionFunctionPlayback.IsOverrideOn = playbackFunction.IsOverrideOn;
                liveDataOptionFunctionPlayback.IsOverrideOff = playbackFunction.IsOverrideOff;
                liveDataOptionFunctionPlayback.IsPirActive = playbackFunction.IsPirActive;

                AddOrUpdateLiveDataOptionBase(liveDataOptionFunctionPlayback.LiveObjectUid, liveDataOptionFunctionPlayback);
            } else if (liveData is LiveSignalInfoObject.LiveSignalInfoObject_PredefinedFunction.LiveSignalInfo_LightFunction) {
                var lightFunction = (liveData as LiveSignalInfoObject.LiveSignalInfoObject_PredefinedFunction.LiveSignalInfo_LightFunction);

                // Light items add the energy save timer to the automation fields.
                var liveDataOptionFunctionLight = new LiveDataOptionLegacyFunctionLight();

                liveDataOptionFunctionLight.LiveObjectUid = lightFunction.LiveObjectUid;
                liveDataOptionFunctionLight.IsInvalidState = lightFunction.IsInvalidState;
                liveDataOptionFunctionLight.LiveUpdateTime = lightFunction.LiveUpdateTime;
                liveDataOptionFunctionLight.LiveObjectState = lightFunction.LiveObjectState;
                liveDataOptionFunctionLight.LiveObjectType = lightFunction.LiveObjectType;
                liveDataOptionFunctionLight.FunctionState = lightFunction.AddState_FunctionState;
                liveDataOptionFunctionLight.DiganosticFlags = lightFunction.AddState_DiganosticFlags;
                liveDataOptionFunctionLight.AvailableParametersUid = ManageParameterUid(lightFunction.AvailableParametersUid, liveData);
                liveDataOptionFunctionLight.DisableAutomationTimer = lightFunction.AddState_DisableAutomationTimer;
                liveDataOptionFunctionLight.IsAutomationDisabled = lightFunction.IsAutomationDisabled;
                liveDataOptionFunctionLight.IsOverrideOn = lightFunction.IsOverrideOn;
                liveDataOptionFunctionLight.IsOverrideOff = lightFunction.IsOverrideOff;
                liveDataOptionFunctionLight.IsPirActive = lightFunction.IsPirActive;

                liveDataOptionFunctionLight.DisableAutomationTimer = lightFunction.AddState_DisableAutomationTimer;
                liveDataOptionFunctionLight.EnergySaveTimer = lightFunction.AddState_EnergySaveTimer;
                liveDataOptionFunctionLight.IsAutomationDisabled = lightFunction.IsAutomationDisabled;
                liveDataOptionFunctionLight.IsOverrideOn = lightFunction.IsOverrideOn;
                liveDataOptionFunctionLight.IsOverrideOff = lightFunction.IsOverrideOff;
                liveDataOptionFunctionLight.IsPirActive = lightFunction.IsPirActive;

                AddOrUpdateLiveDataOptionBase(liveDataOptionFunctionLight.LiveObjectUid, liveDataOptionFunctionLight);
            } else if (liveData is LiveSignalInfoObject.LiveSignalInfoObject_BasicFunction.LiveSignalInfo_AnalogMathFunction) {
                // Analogue math items carry MaxValue, MinValue, AvgOffsetConverted, the converted
                // minimum and maximum, and DiffABInput, and none of the automation fields.
                LiveSignalInfoObject.LiveSignalInfoObject_BasicFunction.LiveSignalInfo_AnalogMathFunction analogMathFunction = (liveData as LiveSignalInfoObject.LiveSignalInfoObject_BasicFunction.LiveSignalInfo_AnalogMathFunction);

                var liveDataOptionFunctionMathAnalogue = new LiveDataOptionLegacyFunctionMathAnalogue();

                liveDataOptionFunctionMathAnalogue.LiveObjectUid = analogMathFunction.LiveObjectUid;
                liveDataOptionFunctionMathAnalogue.IsInvalidState = analogMathFunction.IsInvalidState;
                liveDataOptionFunctionMathAnalogue.LiveUpdateTime = analogMathFunction.LiveUpdateTime;
                liveDataOptionFunctionMathAnalogue.LiveObjectState = analogMathFunction.LiveObjectState;
                liveDataOptionFunctionMathAnalogue.LiveObjectType = analogMathFunction.LiveObjectType;
                liveDataOptionFunctionMathAnalogue.FunctionState = analogMathFunction.AddState_FunctionState;
                liveDataOptionFunctionMathAnalogue.DiganosticFlags = analogMathFunction.AddState_DiganosticFlags;
                liveDataOptionFunctionMathAnalogue.AvailableParametersUid = ManageParameterUid(analogMathFunction.AvailableParametersUid, liveData);
                liveDataOptionFunctionMathAnalogue.MaxValue = analogMathFunction.MaxValue;
                liveDataOptionFunctionMathAnalogue.MinValue = analogMathFunction.MinValue;
                liveDataOptionFunctionMathAnalogue.AvgOffsetConverted = analogMathFunction.AvgOffsetConverted;
                liveDataOptionFunctionMathAnalogue.MinConvValue = analogMathFunction.MinConvValue;
                liveDataOptionFunctionMathAnalogue.MaxConvValue = analogMathFunction.MaxConvValue;
                liveDataOptionFunctionMathAnalogue.DiffABInput = analogMathFunction.DiffABInput;

                AddOrUpdateLiveDataOptionBase(liveDataOptionFunctionMathAnalogue.LiveObjectUid, liveDataOptionFunctionMathAnalogue);
            } else if (liveData is LiveSignalInfoObject.LiveSignalInfoObject_PredefinedFunction.LiveSignalInfo_AnalogueOutputFunction) {
                LiveSignalInfoObject.LiveSignalInfoObject_PredefinedFunction.LiveSignalInfo_AnalogueOutputFunction analogOutputFunction = (liveData as LiveSignalInfoObject.LiveSignalInfoObject_PredefinedFunction.LiveSignalInfo_AnalogueOutputFunction);

                var liveDataOptionFunctionAnalogueOutput = new LiveDataOptionLegacyFunctionAnalogueOutput();

                liveDataOptionFunctionAnalogueOutput.LiveObjectUid = analogOutputFunction.LiveObjectUid;
                liveDataOptionFunctionAnalogueOutput.IsInvalidState = analogOutputFunction.IsInvalidState;
                liveDataOptionFunctionAnalogueOutput.LiveUpdateTime = analogOutputFunction.LiveUpdateTime;
                liveDataOptionFunctionAnalogueOutput.LiveObjectState = analogOutputFunction.LiveObjectState;
                liveDataOptionFunctionAnalogueOutput.LiveObjectType = analogOutputFunction.LiveObjectType;
                liveDataOptionFunctionAnalogueOutput.FunctionState = analogOutputFunction.AddState_FunctionState;
                liveDataOptionFunctionAnalogueOutput.DiganosticFlags = analogOutputFunction.AddState_DiganosticFlags;
                liveDataOptionFunctionAnalogueOutput.AvailableParametersUid = ManageParameterUid(analogOutputFunction.AvailableParametersUid, liveData);
                liveDataOptionFunctionAnalogueOutput.ResetInputValue = analogOutputFunction.ResetInputValue;
                liveDataOptionFunctionAnalogueOutput.DisableAutomationTimer = analogOutputFunction.AddState_DisableAutomationTimer;
                liveDataOptionFunctionAnalogueOutput.IsAutomationDisabled = analogOutputFunction.IsAutomationDisabled;
                liveDataOptionFunctionAnalogueOutput.IsOverrideOn = analogOutputFunction.IsOverrideOn;
                liveDataOptionFunctionAnalogueOutput.IsOverrideOff = analogOutputFunction.IsOverrideOff;
                liveDataOptionFunctionAnalogueOutput.IsPirActive = analogOutputFunction.IsPirActive;

                AddOrUpdateLiveDataOptionBase(liveDataOptionFunctionAnalogueOutput.LiveObjectUid, liveDataOptionFunctionAnalogueOutput);
            } else if (liveData is LiveSignalInfoObject.LiveSignalInfoObject_PredefinedFunction.LiveSignalInfo_AnaloguePidFunction) {
                LiveSignalInfoObject.LiveSignalInfoObject_PredefinedFunction.LiveSignalInfo_AnaloguePidFunction analogPidFunction = (liveData as LiveSignalInfoObject.LiveSignalInfoObject_PredefinedFunction.LiveSignalInfo_AnaloguePidFunction);

                var liveDataOptionFunctionAnaloguePid = new LiveDataOptionLegacyFunctionAnaloguePid();

                liveDataOptionFunctionAnaloguePid.LiveObjectUid = analogPidFunction.LiveObjectUid;
                liveDataOptionFunctionAnaloguePid.IsInvalidState = analogPidFunction.IsInvalidState;
                liveDataOptionFunctionAnaloguePid.LiveUpdateTime = analogPidFunction.LiveUpdateTime;
                liveDataOptionFunctionAnaloguePid.LiveObjectState = analogPidFunction.LiveObjectState;
                liveDataOptionFunctionAnaloguePid.LiveObjectType = analogPidFunction.LiveObjectType;
                liveDataOptionFunctionAnaloguePid.FunctionState = analogPidFunction.AddState_FunctionState;
                liveDataOptionFunctionAnaloguePid.DiganosticFlags = analogPidFunction.AddState_DiganosticFlags;
                liveDataOptionFunctionAnaloguePid.AvailableParametersUid = ManageParameterUid(analogPidFunction.AvailableParametersUid, liveData);
                liveDataOptionFunctionAnaloguePid.AnaloguePidValue = analogPidFunction.AnaloguePidValue;
                liveDataOptionFunctionAnaloguePid.AnaloguePidInputValue = analogPidFunction.AnaloguePidInputValue;
                liveDataOptionFunctionAnaloguePid.DisableAutomationTimer = analogPidFunction.AddState_DisableAutomationTimer;
                liveDataOptionFunctionAnaloguePid.IsAutomationDisabled = analogPidFunction.IsAutomationDisabled;
                liveDataOptionFunctionAnaloguePid.IsOverrideOn = analogPidFunction.IsOverrideOn;
                liveDataOptionFunctionAnaloguePid.IsOverrideOff = analogPidFunction.IsOverrideOff;
                liveDataOptionFunctionAnaloguePid.IsPirActive = analogPidFunction.IsPirActive;

                AddOrUpdateLiveDataOptionBase(liveDataOptionFunctionAnaloguePid.LiveObjectUid, liveDataOptionFunctionAnaloguePid);
            } else if (liveData is LiveSignalInfoObject.LiveSignalInfoObject_PredefinedFunction.LiveSignalInfo_CarHeatingFunction) {
                LiveSignalInfoObject.LiveSignalInfoObject_PredefinedFunction.LiveSignalInfo_CarHeatingFunction carHeatingFunction = (liveData as LiveSignalInfoObject.LiveSignalInfoObject_PredefinedFunction.LiveSignalInfo_CarHeatingFunction);

                var liveDataOptionFunctionCarHeating = new LiveDataOptionLegacyFunctionCarHeating();

                liveDataOptionFunctionCarHeating.LiveObjectUid = carHeatingFunction.LiveObjectUid;
                liveDataOptionFunctionCarHeating.IsInvalidState = carHeatingFunction.IsInvalidState;
                liveDataOptionFunctionCarHeating.LiveUpdateTime = carHeatingFunction.LiveUpdateTime;
                liveDataOptionFunctionCarHeating.LiveObjectState = carHeatingFunction.LiveObjectState;
                liveDataOptionFunctionCarHeating.LiveObjectType = carHeatingFunction.LiveObjectType;
                liveDataOptionFunctionCarHeating.FunctionState = carHeatingFunction.AddState_FunctionState;
                liveDataOptionFunctionCarHeating.DiganosticFlags = carHeatingFunction.AddState_DiganosticFlags;
                liveDataOptionFunctionCarHeating.AvailableParametersUid = ManageParameterUid(carHeatingFunction.AvailableParametersUid, liveData);
                liveDataOptionFunctionCarHeating.AddState_Temperature = carHeatingFunction.AddState_Temperature;
                liveDataOptionFunctionCarHeating.AddState_Feedback = carHeatingFunction.AddState_Feedback;
                liveDataOptionFunctionCarHeating.DisableAutomationTimer = carHeatingFunction.AddState_DisableAutomationTimer;
                liveDataOptionFunctionCarHeating.IsAutomationDisabled = carHeatingFunction.IsAutomationDisabled;
                liveDataOptionFunctionCarHeating.IsOverrideOn = carHeatingFunction.IsOverrideOn;
                liveDataOptionFunctionCarHeating.IsOverrideOff = carHeatingFunction.IsOverrideOff;
                liveDataOptionFunctionCarHeating.IsPirActive = carHeatingFunction.IsPirActive;

                AddOrUpdateLiveDataOptionBase(liveDataOptionFunctionCarHeating.LiveObjectUid, liveDataOptionFunctionCarHeating);
            } else if (liveData is LiveSignalInfoObject.LiveSignalInfoObject_PredefinedFunction.LiveSignalInfo_ConstantLightFunction) {
                var constantLightFunction = (liveData as LiveSignalInfoObject.LiveSignalInfoObject_PredefinedFunction.LiveSignalInfo_ConstantLightFunction);

                // Constant light items are the one kind reused between notifications. The cached
                // item for the uid is updated in place, and a new one is made and cached only on
                // the first notification.
                var liveDataOptionFunctionConstantLight = new LiveDataOptionLegacyFunctionConstantLight();
                // The uid's Value is read directly, since UpdateByLiveSignalData has already
                // checked that it has one.
                if (_cacheLiveDataOptionFunctionConstantLight.ContainsKey(constantLightFunction.LiveObjectUid.Value)) {

                    liveDataOptionFunctionConstantLight = _cacheLiveDataOptionFunctionConstantLight[constantLightFunction.LiveObjectUid.Value];
                    // On later notifications, lux, dimmer percentage and SetupMasterEnabled change
                    // only when present, so an absent value keeps the last one received. Example:
                    // the first message carries lux 300 and the second carries no lux; the item
                    // still shows 300.
                    if (constantLightFunction.AddState_LuxValue.HasValue) {
                        liveDataOptionFunctionConstantLight.LuxValue = constantLightFunction.AddState_LuxValue.Value;
                    }
                    if (constantLightFunction.AddState_DimmerPercentage.HasValue) {
                        liveDataOptionFunctionConstantLight.DimmerPercentage = constantLightFunction.AddState_DimmerPercentage.Value;
                    }
                    if (constantLightFunction.AddState_DimmerPercentage.HasValue) {
                        liveDataOptionFunctionConstantLight.DimmerPercentage = constantLightFunction.AddState_DimmerPercentage.Value;
                    }
                    if (constantLightFunction.AddState_SetupMasterEnabled.HasValue) {
                        liveDataOptionFunctionConstantLight.SetupMasterEnabled = constantLightFunction.AddState_SetupMasterEnabled.Value;
                    }
                } else {
                    // On the first notification the item is cached before it is filled. Absent
                    // values start at 0 or false.
                    _cacheLiveDataOptionFunctionConstantLight.Add(constantLightFunction.LiveObjectUid.Value, liveDataOptionFunctionConstantLight);
                    liveDataOptionFunctionConstantLight.LuxValue = constantLightFunction.AddState_LuxValue.GetValueOrDefault();
                    liveDataOptionFunctionConstantLight.DimmerPercentage = constantLightFunction.AddState_DimmerPercentage.GetValueOrDefault();
                    liveDataOptionFunctionConstantLight.SetupMasterEnabled = constantLightFunction.AddState_SetupMasterEnabled.GetValueOrDefault();
                }

                // All other fields are overwritten on every notification, present or not.
                liveDataOptionFunctionConstantLight.LiveObjectUid = constantLightFunction.LiveObjectUid;
                liveDataOptionFunctionConstantLight.IsInvalidState = constantLightFunction.IsInvalidState;
                liveDataOptionFunctionConstantLight.LiveUpdateTime = constantLightFunction.LiveUpdateTime;
                liveDataOptionFunctionConstantLight.LiveObjectState = constantLightFunction.LiveObjectState;
                liveDataOptionFunctionConstantLight.LiveObjectType = constantLightFunction.LiveObjectType;
                liveDataOptionFunctionConstantLight.FunctionState = constantLightFunction.AddState_FunctionState;
                liveDataOptionFunctionConstantLight.DiganosticFlags = constantLightFunction.AddState_DiganosticFlags;
                liveDataOptionFunctionConstantLight.AvailableParametersUid = ManageParameterUid(constantLightFunction.AvailableParametersUid, liveData);
                liveDataOptionFunctionConstantLight.LuxSet = constantLightFunction.AddState_LuxSet;
                liveDataOptionFunctionConstantLight.DimmerPercentageZone1 = constantLightFunction.AddState_DimmerPercentageZone1;
                liveDataOptionFunctionConstantLight.DimmerPercentageZone2 = constantLightFunction.AddState_DimmerPercentageZone2;
                liveDataOptionFunctionConstantLight.PirMovement = constantLightFunction.AddState_PirMovement;
                liveDataOptionFunctionConstantLight.PirPresence = constantLightFunction.AddState_PirPresence;
                liveDataOptionFunctionConstantLight.ManualTarget = constantLightFunction.AddState_ManualTarget;
                liveDataOptionFunctionConstantLight.AutoTarget = constantLightFunction.AddState_AutoTarget;
                liveDataOptionFunctionConstantLight.CurrentLuxOffset = constantLightFunction.AddState_CurrentLuxOffset;
                liveDataOptionFunctionConstantLight.AdjustmentValue = constantLightFunction.AddState_Adjustment_Value;
                liveDataOptionFunctionConstantLight.EnergySaveTimer = constantLightFunction.AddState_EnergySaveTimer;
                liveDataOptionFunctionConstantLight.ActiveLuxIntervalSysName = constantLightFunction.AddState_ActiveLuxIntervalSysName;
                liveDataOptionFunctionConstantLight.DisableAutomationTimer = constantLightFunction.AddState_DisableAutomationTimer;
                liveDataOptionFunctionConstantLight.IsAutomationDisabled = constantLightFunction.IsAutomationDisabled;
                liveDataOptionFunctionConstantLight.IsOverrideOn = constantLightFunction.IsOverrideOn;
                liveDataOptionFunctionConstantLight.IsOverrideOff = constantLightFunction.IsOverrideOff;
                liveDataOptionFunctionConstantLight.IsPirActive = constantLightFunction.IsPirActive;

                // The cached object itself is queued, so the item a subscriber received is the
                // same object that later notifications change.
                AddOrUpdateLiveDataOptionBase(liveDataOptionFunctionConstantLight.LiveObjectUid, liveDataOptionFunctionConstantLight);
            } else if (liveData is LiveSignalInfoObject.LiveSignalInfoObject_PredefinedFunction.LiveSignalInfo_CounterFunction) {
                var counterFunction = (liveData as LiveSignalInfoObject.LiveSignalInfoObject_PredefinedFunction.LiveSignalInfo_CounterFunction);

                var liveDataOptionFunctionCounter = new LiveDataOptionLegacyFunctionCounter();

                liveDataOptionFunctionCounter.LiveObjectUid = counterFunction.LiveObjectUid;
                liveDataOptionFunctionCounter.IsInvalidState = counterFunction.IsInvalidState;
                liveDataOptionFunctionCounter.LiveUpdateTime = counterFunction.LiveUpdateTime;
                liveDataOptionFunctionCounter.LiveObjectState = counterFunction.LiveObjectState;
                liveDataOptionFunctionCounter.LiveObjectType = counterFunction.LiveObjectType;
                liveDataOptionFunctionCounter.FunctionState = counterFunction.AddState_FunctionState;
                liveDataOptionFunctionCounter.DiganosticFlags = counterFunction.AddState_DiganosticFlags;
                liveDataOptionFunctionCounter.AvailableParametersUid = ManageParameterUid(counterFunction.AvailableParametersUid, liveData);
                liveDataOptionFunctionCounter.FeedbackStatus = counterFunction.FeedbackStatus;
                liveDataOptionFunctionCounter.OnRollover = counterFunction.AddState_OnRollover;
                liveDataOptionFunctionCounter.OnReset = counterFunction.AddState_OnReset;
                liveDataOptionFunctionCounter.DisableAutomationTimer = counterFunction.AddState_DisableAutomationTimer;
                liveDataOptionFunctionCounter.IsAutomationDisabled = counterFunction.IsAutomationDisabled;
                liveDataOptionFunctionCounter.IsOverrideOn = counterFunction.IsOverrideOn;
                liveDataOptionFunctionCounter.IsOverrideOff = counterFunction.IsOverrideOff;
                liveDataOptionFunctionCounter.IsPirActive = counterFunction.IsPirActive;

                AddOrUpdateLiveDataOptionBase(liveDataOptionFunctionCounter.LiveObjectUid, liveDataOptionFunctionCounter);
            } else if (liveData is LiveSignalInfoObject.LiveSignalInfoObject_PredefinedFunction.LiveSignalInfo_DimmerDaliFunction) {
                // Dimmer DALI items carry the working mode states, the automation states and the
                // smart light output and timeout states, in place of the disable automation timer.
                var dimmerDaliFunction = (liveData as LiveSignalInfoObject.LiveSignalInfoObject_PredefinedFunction.LiveSignalInfo_DimmerDaliFunction);

                var liveDataOptionFunctionDimmerDali = new LiveDataOptionLegacyFunctionDimmerDali();

                liveDataOptionFunctionDimmerDali.LiveObjectUid = dimmerDaliFunction.LiveObjectUid;
                liveDataOptionFunctionDimmerDali.IsInvalidState = dimmerDaliFunction.IsInvalidState;
                liveDataOptionFunctionDimmerDali.LiveUpdateTime = dimmerDaliFunction.LiveUpdateTime;
                liveDataOptionFunctionDimmerDali.LiveObjectState = dimmerDaliFunction.LiveObjectState;
                liveDataOptionFunctionDimmerDali.LiveObjectType = dimmerDaliFunction.LiveObjectType;
                liveDataOptionFunctionDimmerDali.FunctionState = dimmerDaliFunction.AddState_FunctionState;
                liveDataOptionFunctionDimmerDali.DiganosticFlags = dimmerDaliFunction.AddState_DiganosticFlags;
                // The parameter texts are passed on as received, without the conversion in
                // ManageParameterUid.
                liveDataOptionFunctionDimmerDali.AvailableParametersUid = dimmerDaliFunction.AvailableParametersUid;
                liveDataOptionFunctionDimmerDali.WorkingModeStateLuxActive = dimmerDaliFunction.WorkingModeStateLuxActive;
                liveDataOptionFunctionDimmerDali.WorkingModeStateAutoColour = dimmerDaliFunction.WorkingModeStateAutoColour;
                liveDataOptionFunctionDimmerDali.WorkingModeStateForceActive = dimmerDaliFunction.WorkingModeStateForceActive;
                liveDataOptionFunctionDimmerDali.WorkingModeStateDisableAutomationActive = dimmerDaliFunction.WorkingModeStateDisableAutomationActive;
                liveDataOptionFunctionDimmerDali.WorkingModeStateVirtualOffActive = dimmerDaliFunction.WorkingModeStateVirtualOffActive;
                liveDataOptionFunctionDimmerDali.WorkingModeStateLuxSafeActive = dimmerDaliFunction.WorkingModeStateLuxSafeActive;
                liveDataOptionFunctionDimmerDali.WorkingModeStateDimmerSafeActive = dimmerDaliFunction.WorkingModeStateDimmerSafeActive;
                liveDataOptionFunctionDimmerDali.AutomationStateRoomPresenceStatus = dimmerDaliFunction.AutomationStateRoomPresenceStatus;
                liveDataOptionFunctionDimmerDali.AutomationStateNightTimeStatus = dimmerDaliFunction.AutomationStateNightTimeStatus;
                liveDataOptionFunctionDimmerDali.AutomationStateDayTimeStatus = dimmerDaliFunction.AutomationStateDayTimeStatus;
                liveDataOptionFunctionDimmerDali.AutomationStateRtcStatus = dimmerDaliFunction.AutomationStateRtcStatus;
                liveDataOptionFunctionDimmerDali.AutomationStateNearPresenceStatus = dimmerDaliFunction.AutomationStateNearPresenceStatus;
                liveDataOptionFunctionDimmerDali.AddStateSmartLightLevelOutputState = dimmerDaliFunction.AddStateSmartLightLevelOutputState;
                liveDataOptionFunctionDimmerDali.AddStateSmartLightColourOutputState = dimmerDaliFunction.AddStateSmartLightColourOutputState;
                liveDataOptionFunctionDimmerDali.AddStateSmartLightRoomLuxState = dimmerDaliFunction.AddStateSmartLightRoomLuxState;
                liveDataOptionFunctionDimmerDali.AddStateSmartLightRoomSetLuxState = dimmerDaliFunction.AddStateSmartLightRoomSetLuxState;
                liveDataOptionFunctionDimmerDali.AddStateSmartLightLevelSlave1State = dimmerDaliFunction.AddStateSmartLightLevelSlave1State;
                liveDataOptionFunctionDimmerDali.AddStateSmartLightLevelSlave2State = dimmerDaliFunction.AddStateSmartLightLevelSlave2State;
                liveDataOptionFunctionDimmerDali.AddStateSmartLightEnergySaveTimeoutState = dimmerDaliFunction.AddStateSmartLightEnergySaveTimeoutState;
                liveDataOptionFunctionDimmerDali.AddStateSmartLightDisableAutomationTimeoutState = dimmerDaliFunction.AddStateSmartLightDisableAutomationTimeoutState;
                liveDataOptionFunctionDimmerDali.AddStateSmartLightManualColourTimeoutState = dimmerDaliFunction.AddStateSmartLightManualColourTimeoutState;
                liveDataOptionFunctionDimmerDali.AddStateSmartLightDimmerModeTimeoutState = dimmerDaliFunction.AddStateSmartLightDimmerModeTimeoutState;
                liveDataOptionFunctionDimmerDali.IsAutomationDisabled = dimmerDaliFunction.IsAutomationDisabled;
                liveDataOptionFunctionDimmerDali.IsOverrideOn = dimmerDaliFunction.IsOverrideOn;
                liveDataOptionFunctionDimmerDali.IsOverrideOff = dimmerDaliFunction.IsOverrideOff;
                liveDataOptionFunctionDimmerDali.IsPirActive = dimmerDaliFunction.IsPirActive;

                AddOrUpdateLiveDataOptionBase(liveDataOptionFunctionDimmerDali.LiveObjectUid, liveDataOptionFunctionDimmerDali);
            } else if (liveData is LiveSignalInfoObject.LiveSignalInfoObject_PredefinedFunction.LiveSignalInfo_AstronomicalClockFunction) {

            } else if (liveData is LiveSignalInfoObject.LiveSignalInfoObject_PredefinedFunction.LiveSignalInfo_DimmerFunction) {
                // Dimmer items carry lux, dimmer percentage, lux offset, adjustment value, energy
                // save timer and the active lux interval name. These are overwritten on each
                // notification, unlike the cached constant light item.
                var dimmerFunction = (liveData as LiveSignalInfoObject.LiveSignalInfoObject_PredefinedFunction.LiveSignalInfo_DimmerFunction);

                var liveDataOptionFunctionDimmer = new LiveDataOptionLegacyFunctionDimmer();

                liveDataOptionFunctionDimmer.LiveObjectUid = dimmerFunction.LiveObjectUid;
                liveDataOptionFunctionDimmer.IsInvalidState = dimmerFunction.IsInvalidState;
                liveDataOptionFunctionDimmer.LiveUpdateTime = dimmerFunction.LiveUpdateTime;
                liveDataOptionFunctionDimmer.LiveObjectState = dimmerFunction.LiveObjectState;
                liveDataOptionFunctionDimmer.LiveObjectType = dimmerFunction.LiveObjectType;
                liveDataOptionFunctionDimmer.FunctionState = dimmerFunction.AddState_FunctionState;
                liveDataOptionFunctionDimmer.DiganosticFlags = dimmerFunction.AddState_DiganosticFlags;
                liveDataOptionFunctionDimmer.AvailableParametersUid = ManageParameterUid(dimmerFunction.AvailableParametersUid, liveData);
                liveDataOptionFunctionDimmer.LuxValue = dimmerFunction.AddState_LuxValue;
                liveDataOptionFunctionDimmer.DimmerPercentage = dimmerFunction.AddState_DimmerPercentage;
                liveDataOptionFunctionDimmer.CurrentLuxOffset = dimmerFunction.AddState_CurrentLuxOffset;
                liveDataOptionFunctionDimmer.AdjustmentValue = dimmerFunction.AddState_Adjustment_Value;
                liveDataOptionFunctionDimmer.EnergySaveTimer = dimmerFunction.AddState_EnergySaveTimer;
                liveDataOptionFunctionDimmer.ActiveLuxIntervalSysName = dimmerFunction.AddState_ActiveLuxIntervalSysName;
                liveDataOptionFunctionDimmer.DisableAutomationTimer = dimmerFunction.AddState_DisableAutomationTimer;
                liveDataOptionFunctionDimmer.IsAutomationDisabled = dimmerFunction.IsAutomationDisabled;
                liveDataOptionFunctionDimmer.IsOverrideOn = dimmerFunction.IsOverrideOn;
                liveDataOptionFunctionDimmer.IsOverrideOff = dimmerFunction.IsOverrideOff;
                liveDataOptionFunctionDimmer.IsPirActive = dimmerFunction.IsPirActive;

                AddOrUpdateLiveDataOptionBase(liveDataOptionFunctionDimmer.LiveObjectUid, liveDataOptionFunctionDimmer);
            } else if (liveData is LiveSignalInfoObject.LiveSignalInfoObject_PredefinedFunction.LiveSignalInfo_DpoFunction) {
                // DPO items add the entry, exit and entry-exit counters.
                var dpoFunction = (liveData as LiveSignalInfoObject.LiveSignalInfoObject_PredefinedFunction.LiveSignalInfo_DpoFunction);

                var liveDataOptionFunctionDpoFunction = new LiveDataOptionLegacyFunctionDpoFunction();

                liveDataOptionFunctionDpoFunction.LiveObjectUid = dpoFunction.LiveObjectUid;
                liveDataOptionFunctionDpoFunction.IsInvalidState = dpoFunction.IsInvalidState;
                liveDataOptionFunctionDpoFunction.LiveUpdateTime = dpoFunction.LiveUpdateTime;
                liveDataOptionFunctionDpoFunction.LiveObjectState = dpoFunction.LiveObjectState;
                liveDataOptionFunctionDpoFunction.LiveObjectType = dpoFunction.LiveObjectType;
                liveDataOptionFunctionDpoFunction.FunctionState = dpoFunction.AddState_FunctionState;
                liveDataOptionFunctionDpoFunction.DiganosticFlags = dpoFunction.AddState_DiganosticFlags;
                liveDataOptionFunctionDpoFunction.AvailableParametersUid = ManageParameterUid(dpoFunction.AvailableParametersUid, liveData);
                liveDataOptionFunctionDpoFunction.EntryExitCounter = dpoFunction.EntryExitCounter;
                liveDataOptionFunctionDpoFunction.EntryCounter = dpoFunction.EntryCounter;
                liveDataOptionFunctionDpoFunction.ExitCounter = dpoFunction.ExitCounter;
                liveDataOptionFunctionDpoFunction.DisableAutomationTimer = dpoFunction.AddState_DisableAutomationTimer;
                liveDataOptionFunctionDpoFunction.IsAutomationDisabled = dpoFunction.IsAutomationDisabled;
                liveDataOptionFunctionDpoFunction.IsOverrideOn = dpoFunction.IsOverrideOn;
                liveDataOptionFunctionDpoFunction.IsOverrideOff = dpoFunction.IsOverrideOff;
                liveDataOptionFunctionDpoFunction.IsPirActive = dpoFunction.IsPirActive;

                AddOrUpdateLiveDataOptionBase(liveDataOptionFunctionDpoFunction.LiveObjectUid, liveDataOptionFunctionDpoFunction);
            } else if (liveData is LiveSignalInfoObject.LiveSignalInfoObject_PredefinedFunction.LiveSignalInfo_DuplineTemperatureRegulationFunction) {
                // Temperature regulation items add the room and floor temperatures, the active
                // temperature set and the cooling and heating status.
                var duplineTemperatureRegulationFunction = (liveData as LiveSignalInfoObject.LiveSignalInfoObject_PredefinedFunction.LiveSignalInfo_DuplineTemperatureRegulationFunction);

                var liveDataOptionFunctionDuplineTemperatureRegulation = new LiveDataOptionLegacyFunctionDuplineTemperatureRegulation();

                liveDataOptionFunctionDuplineTemperatureRegulation.LiveObjectUid = duplineTemperatureRegulationFunction.LiveObjectUid;
                liveDataOptionFunctionDuplineTemperatureRegulation.IsInvalidState = duplineTemperatureRegulationFunction.IsInvalidState;
                liveDataOptionFunctionDuplineTemperatureRegulation.LiveUpdateTime = duplineTemperatureRegulationFunction.LiveUpdateTime;
                liveDataOptionFunctionDuplineTemperatureRegulation.LiveObjectState = duplineTemperatureRegulationFunction.LiveObjectState;
                liveDataOptionFunctionDuplineTemperatureRegulation.LiveObjectType = duplineTemperatureRegulationFunction.LiveObjectType;
                liveDataOptionFunctionDuplineTemperatureRegulation.FunctionState = duplineTemperatureRegulationFunction.AddState_FunctionState;
                liveDataOptionFunctionDuplineTemperatureRegulation.DiganosticFlags = duplineTemperatureRegulationFunction.AddState_DiganosticFlags;
                liveDataOptionFunctionDuplineTemperatureRegulation.AvailableParametersUid = ManageParameterUid(duplineTemperatureRegulationFunction.AvailableParametersUid, liveData);
                liveDataOptionFunctionDuplineTemperatureRegulation.RoomTemperature = duplineTemperatureRegulationFunction.AddState_RoomTemperature;
                liveDataOptionFunctionDuplineTemperatureRegulation.FloorTemperature = duplineTemperatureRegulationFunction.AddState_FloorTemperature;
                liveDataOptionFunctionDuplineTemperatureRegulation.ActiveTemperatureSet = duplineTemperatureRegulationFunction.AddState_ActiveTemperatureSet;
                liveDataOptionFunctionDuplineTemperatureRegulation.CoolingStatus = duplineTemperatureRegulationFunction.AddState_CoolingStatus;
                liveDataOptionFunctionDuplineTemperatureRegulation.HeatingStatus = duplineTemperatureRegulationFunction.AddState_HeatingStatus;
                liveDataOptionFunctionDuplineTemperatureRegulation.DisableAutomationTimer = duplineTemperatureRegulationFunction.AddState_DisableAutomationTimer;
                liveDataOptionFunctionDuplineTemperatureRegulation.IsAutomationDisabled = duplineTemperatureRegulationFunction.IsAutomationDisabled;
                liveDataOptionFunctionDuplineTemperatureRegulation.IsOverrideOn = duplineTemperatureRegulationFunction.IsOverrideOn;
                liveDataOptionFunctionDuplineTemperatureRegulation.IsOverrideOff = duplineTemperatureRegulationFunction.IsOverrideOff;
                liveDataOptionFunctionDuplineTemperatureRegulation.IsPirActive = duplineTemperatureRegulationFunction.IsPirActive;

                AddOrUpdateLiveDataOptionBase(liveDataOptionFunctionDuplineTemperatureRegulation.LiveObjectUid, liveDataOptionFunctionDuplineTemperatureRegulation);
            } else if (liveData is LiveSignalInfoObject.LiveSignalInfoObject_PredefinedFunction.LiveSignalInfo_GroupAlarmFunction) {
                var groupAlarm = (liveData as LiveSignalInfoObject.LiveSignalInfoObject_PredefinedFunction.LiveSignalInfo_GroupAlarmFunction);

                var liveDataOptionFunctionGroupAlarm = new LiveDataOptionLegacyFunctionGroupAlarm();

                liveDataOptionFunctionGroupAlarm.LiveObjectUid = groupAlarm.LiveObjectUid;
                liveDataOptionFunctionGroupAlarm.IsInvalidState = groupAlarm.IsInvalidState;
                liveDataOptionFunctionGroupAlarm.LiveUpdateTime = groupAlarm.LiveUpdateTime;
                liveDataOptionFunctionGroupAlarm.LiveObjectState = groupAlarm.LiveObjectState;
                liveDataOptionFunctionGroupAlarm.LiveObjectType = groupAlarm.LiveObjectType;
                liveDataOptionFunctionGroupAlarm.FunctionState = groupAlarm.AddState_FunctionState;
                liveDataOptionFunctionGroupAlarm.DiganosticFlags = groupAlarm.AddState_DiganosticFlags;
                liveDataOptionFunctionGroupAlarm.AvailableParametersUid = ManageParameterUid(groupAlarm.AvailableParametersUid, liveData);
                liveDataOptionFunctionGroupAlarm.GroupAutomationTimer = groupAlarm.AddState_GroupAutomationTimer;
                liveDataOptionFunctionGroupAlarm.DisableAutomationTimer = groupAlarm.AddState_DisableAutomationTimer;
                liveDataOptionFunctionGroupAlarm.IsAutomationDisabled = groupAlarm.IsAutomationDisabled;
                liveDataOptionFunctionGroupAlarm.IsOverrideOn = groupAlarm.IsOverrideOn;
                liveDataOptionFunctionGroupAlarm.IsOverrideOff = groupAlarm.IsOverrideOff;
                liveDataOptionFunctionGroupAlarm.IsPirActive = groupAlarm.IsPirActive;

                AddOrUpdateLiveDataOptionBase(liveDataOptionFunctionGroupAlarm.LiveObjectUid, liveDataOptionFunctionGroupAlarm);
            } else if (liveData is LiveSignalInfoObject.LiveSignalInfoObject_PredefinedFunction.LiveSignalInfo_HourCountingFunction) {
                var hourCountingFunction = (liveData as LiveSignalInfoObject.LiveSignalInfoObject_PredefinedFunction.LiveSignalInfo_HourCountingFunction);

                var liveDataOptionFunctionHourCounting = new LiveDataOptionLegacyFunctionHourCounting();

                liveDataOptionFunctionHourCounting.LiveObjectUid = hourCountingFunction.LiveObjectUid;
                liveDataOptionFunctionHourCounting.IsInvalidState = hourCountingFunction.IsInvalidState;
                liveDataOptionFunctionHourCounting.LiveUpdateTime = hourCountingFunction.LiveUpdateTime;
                liveDataOptionFunctionHourCounting.LiveObjectState = hourCountingFunction.LiveObjectState;
                liveDataOptionFunctionHourCounting.LiveObjectType = hourCountingFunction.LiveObjectType;
                liveDataOptionFunctionHourCounting.FunctionState = hourCountingFunction.AddState_FunctionState;
                liveDataOptionFunctionHourCounting.DiganosticFlags = hourCountingFunction.AddState_DiganosticFlags;
                liveDataOptionFunctionHourCounting.AvailableParametersUid = ManageParameterUid(hourCountingFunction.AvailableParametersUid, liveData);
                liveDataOptionFunctionHourCounting.WorkHourSet = hourCountingFunction.AddState_WorkHourSet;
                liveDataOptionFunctionHourCounting.WarningLimit = hourCountingFunction.WarningLimit;
                liveDataOptionFunctionHourCounting.DisableAutomationTimer = hourCountingFunction.AddState_DisableAutomationTimer;
                liveDataOptionFunctionHourCounting.IsAutomationDisabled = hourCountingFunction.IsAutomationDisabled;
                liveDataOptionFunctionHourCounting.IsOverrideOn = hourCountingFunction.IsOverrideOn;
                liveDataOptionFunctionHourCounting.IsOverrideOff = hourCountingFunction.IsOverrideOff;
                liveDataOptionFunctionHourCounting.IsPirActive = hourCountingFunction.IsPirActive;

                AddOrUpdateLiveDataOptionBase(liveDataOptionFunctionHourCounting.LiveObjectUid, liveDataOptionFunctionHourCounting);
            } else if (liveData is LiveSignalInfoObject.LiveSignalInfoObject_PredefinedFunction.LiveSignalInfo_MzcFunction) {
                var mzcFunction = (liveData as LiveSignalInfoObject.LiveSignalInfoObject_PredefinedFunction.LiveSignalInfo_MzcFunction);

                var liveDataOptionFunctionMzc = new LiveDataOptionLegacyFunctionMzc();

                liveDataOptionFunctionMzc.LiveObjectUid = mzcFunction.LiveObjectUid;
                liveDataOptionFunctionMzc.IsInvalidState = mzcFunction.IsInvalidState;
                liveDataOptionFunctionMzc.LiveUpdateTime = mzcFunction.LiveUpdateTime;
                liveDataOptionFunctionMzc.LiveObjectState = mzcFunction.LiveObjectState;
                liveDataOptionFunctionMzc.LiveObjectType = mzcFunction.LiveObjectType;
                liveDataOptionFunctionMzc.FunctionState = mzcFunction.AddState_FunctionState;
                liveDataOptionFunctionMzc.DiganosticFlags = mzcFunction.AddState_DiganosticFlags;
                liveDataOptionFunctionMzc.AvailableParametersUid = ManageParameterUid(mzcFunction.AvailableParametersUid, liveData);
                liveDataOptionFunctionMzc.CarsInTransit = mzcFunction.CarsInTransit;
                liveDataOptionFunctionMzc.OverTotalAvailable = mzcFunction.OverTotalAvailable;
                liveDataOptionFunctionMzc.DisableAutomationTimer = mzcFunction.AddState_DisableAutomationTimer;
                liveDataOptionFunctionMzc.IsAutomationDisabled = mzcFunction.IsAutomationDisabled;
                liveDataOptionFunctionMzc.IsOverrideOn = mzcFunction.IsOverrideOn;
                liveDataOptionFunctionMzc.IsOverrideOff = mzcFunction.IsOverrideOff;
                liveDataOptionFunctionMzc.IsPirActive = mzcFunction.IsPirActive;

                AddOrUpdateLiveDataOptionBase(liveDataOptionFunctionMzc.LiveObjectUid, liveDataOptionFunctionMzc);
            } else if (liveData is LiveSignalInfoObject.LiveSignalInfoObject_PredefinedFunction.LiveSignalInfo_RollerblindFunction) {
                // Roller blind items carry the wind, lux, rain and temperature readings with their
                // active interval names, the movement and tilt positions, and the up and down
                // states.
                var blindFunction = (liveData as LiveSignalInfoObject.LiveSignalInfoObject_PredefinedFunction.LiveSignalInfo_RollerblindFunction);

                var liveDataOptionFunctionRollerblind = new LiveDataOptionLegacyFunctionRollerblind();

                liveDataOptionFunctionRollerblind.LiveObjectUid = blindFunction.LiveObjectUid;
                liveDataOptionFunctionRollerblind.IsInvalidState = blindFunction.IsInvalidState;
                liveDataOptionFunctionRollerblind.LiveUpdateTime = blindFunction.LiveUpdateTime;
                liveDataOptionFunctionRollerblind.LiveObjectState = blindFunction.LiveObjectState;
                liveDataOptionFunctionRollerblind.LiveObjectType = blindFunction.LiveObjectType;
                liveDataOptionFunctionRollerblind.FunctionState = blindFunction.AddState_FunctionState;
                liveDataOptionFunctionRollerblind.DiganosticFlags = blindFunction.AddState_DiganosticFlags;
                liveDataOptionFunctionRollerblind.AvailableParametersUid = ManageParameterUid(blindFunction.AvailableParametersUid, liveData);
                liveDataOptionFunctionRollerblind.WindValue = blindFunction.AddState_WindValue;
                liveDataOptionFunctionRollerblind.LuxValue = blindFunction.AddState_LuxValue;
                liveDataOptionFunctionRollerblind.RainSensor = blindFunction.AddState_RainSensor;
                liveDataOptionFunctionRollerblind.ActiveWindIntervalSysName = blindFunction.AddState_ActiveWindIntervalSysName;
                liveDataOptionFunctionRollerblind.TemperatureValue = blindFunction.AddState_TemperatureValue;
                liveDataOptionFunctionRollerblind.ActiveTemperatureIntervalSysName = blindFunction.AddState_ActiveTemperatureIntervalSysName;
                liveDataOptionFunctionRollerblind.MovementAndTiltPosition = blindFunction.AddState_MovementAndTiltPosition;
                liveDataOptionFunctionRollerblind.PositionTilt = blindFunction.AddState_PositionTilt;
                liveDataOptionFunctionRollerblind.PositionMovement = blindFunction.AddState_PositionMovement;
                liveDataOptionFunctionRollerblind.OnUp = blindFunction.AddState_OnUp;
                liveDataOptionFunctionRollerblind.OnDown = blindFunction.AddState_OnDown;
                liveDataOptionFunctionRollerblind.DisableAutomationTimer = blindFunction.AddState_DisableAutomationTimer;
                liveDataOptionFunctionRollerblind.IsAutomationDisabled = blindFunction.IsAutomationDisabled;
                liveDataOptionFunctionRollerblind.IsOverrideOn = blindFunction.IsOverrideOn;
                liveDataOptionFunctionRollerblind.IsOverrideOff = blindFunction.IsOverrideOff;
                liveDataOptionFunctionRollerblind.IsPirActive = blindFunction.IsPirActive;

                AddOrUpdateLiveDataOptionBase(liveDataOptionFunctionRollerblind.LiveObjectUid, liveDataOptionFunctionRollerblind);
            } else if (liveData is LiveSignalInfoObject.LiveSignalInfoObject_PredefinedFunction.LiveSignalInfo_SequenceDimmerFunction) {
                var sequenceDimmerFunction = (liveData as LiveSignalInfoObject.LiveSignalInfoObject_PredefinedFunction.LiveSignalInfo_SequenceDimmerFunction);

                var liveDataOptionFunctionSequenceDimmer = new LiveDataOptionLegacyFunctionSequenceDimmer();

                liveDataOptionFunctionSequenceDimmer.LiveObjectUid = sequenceDimmerFunction.LiveObjectUid;
                liveDataOptionFunctionSequenceDimmer.IsInvalidState = sequenceDimmerFunction.IsInvalidState;
                liveDataOptionFunctionSequenceDimmer.LiveUpdateTime = sequenceDimmerFunction.LiveUpdateTime;
                liveDataOptionFunctionSequenceDimmer.LiveObjectState = sequenceDimmerFunction.LiveObjectState;
                liveDataOptionFunctionSequenceDimmer.LiveObjectType = sequenceDimmerFunction.LiveObjectType;
                liveDataOptionFunctionSequenceDimmer.FunctionState = sequenceDimmerFunction.AddState_FunctionState;
                liveDataOptionFunctionSequenceDimmer.DiganosticFlags = sequenceDimmerFunction.AddState_DiganosticFlags;
                liveDataOptionFunctionSequenceDimmer.AvailableParametersUid = ManageParameterUid(sequenceDimmerFunction.AvailableParametersUid, liveData);
                liveDataOptionFunctionSequenceDimmer.ActiveOutput = sequenceDimmerFunction.AddState_ActiveOutput;
                liveDataOptionFunctionSequenceDimmer.CountdownTimer = sequenceDimmerFunction.AddState_CountdownTimer;
                liveDataOptionFunctionSequenceDimmer.DisableAutomationTimer = sequenceDimmerFunction.AddState_DisableAutomationTimer;
                liveDataOptionFunctionSequenceDimmer.IsAutomationDisabled = sequenceDimmerFunction.IsAutomationDisabled;
                liveDataOptionFunctionSequenceDimmer.IsOverrideOn = sequenceDimmerFunction.IsOverrideOn;
                liveDataOptionFunctionSequenceDimmer.IsOverrideOff = sequenceDimmerFunction.IsOverrideOff;
                liveDataOptionFunctionSequenceDimmer.IsPirActive = sequenceDimmerFunction.IsPirActive;

                AddOrUpdateLiveDataOptionBase(liveDataOptionFunctionSequenceDimmer.LiveObjectUid, liveDataOptionFunctionSequenceDimmer);
            } else if (liveData is LiveSignalInfoObject.LiveSignalInfoObject_PredefinedFunction.LiveSignalInfo_SequenceFunction) {
                var sequenceFunction = (liveData as LiveSignalInfoObject.LiveSignalInfoObject_PredefinedFunction.LiveSignalInfo_SequenceFunction);

                var liveDataOptionFunctionSequence = new LiveDataOptionLegacyFunctionSequence();

                liveDataOptionFunctionSequence.LiveObjectUid = sequenceFunction.LiveObjectUid;
                liveDataOptionFunctionSequence.IsInvalidState = sequenceFunction.IsInvalidState;
                liveDataOptionFunctionSequence.LiveUpdateTime = sequenceFunction.LiveUpdateTime;
                liveDataOptionFunctionSequence.LiveObjectState = sequenceFunction.LiveObjectState;
                liveDataOptionFunctionSequence.LiveObjectType = sequenceFunction.LiveObjectType;
                liveDataOptionFunctionSequence.FunctionState = sequenceFunction.AddState_FunctionState;
                liveDataOptionFunctionSequence.DiganosticFlags = sequenceFunction.AddState_DiganosticFlags;
                liveDataOptionFunctionSequence.AvailableParametersUid = ManageParameterUid(sequenceFunction.AvailableParametersUid, liveData);
                liveDataOptionFunctionSequence.ActiveOutput = sequenceFunction.AddState_ActiveOutput;
                liveDataOptionFunctionSequence.CountdownTimer = sequenceFunction.AddState_CountdownTimer;
                liveDataOptionFunctionSequence.DisableAutomationTimer = sequenceFunction.AddState_DisableAutomationTimer;
                liveDataOptionFunctionSequence.IsAutomationDisabled = sequenceFunction.IsAutomationDisabled;
                liveDataOptionFunctionSequence.IsOverrideOn = sequenceFunction.IsOverrideOn;
                liveDataOptionFunctionSequence.IsOverrideOff = sequenceFunction.IsOverrideOff;
                liveDataOptionFunctionSequence.IsPirActive = sequenceFunction.IsPirActive;

                AddOrUpdateLiveDataOptionBase(liveDataOptionFunctionSequence.LiveObjectUid, liveDataOptionFunctionSequence);
            } else if (liveData is LiveSignalInfoObject.LiveSignalInfoObject_PredefinedFunction.LiveSignalInfo_SmokeAlarmFunction) {
                LiveSignalInfoObject.LiveSignalInfoObject_PredefinedFunction.LiveSignalInfo_SmokeAlarmFunction smokeWaterAlarmFunction = (liveData as LiveSignalInfoObject.LiveSignalInfoObject_PredefinedFunction.LiveSignalInfo_SmokeAlarmFunction);

                var liveDataOptionFunctionSmokeWaterAlarm = new LiveDataOptionLegacyFunctionSmokeWaterAlarm();

                liveDataOptionFunctionSmokeWaterAlarm.LiveObjectUid = smokeWaterAlarmFunction.LiveObjectUid;
                liveDataOptionFunctionSmokeWaterAlarm.IsInvalidState = smokeWaterAlarmFunction.IsInvalidState;
                liveDataOptionFunctionSmokeWaterAlarm.LiveUpdateTime = smokeWaterAlarmFunction.LiveUpdateTime;
                liveDataOptionFunctionSmokeWaterAlarm.LiveObjectState = smokeWaterAlarmFunction.LiveObjectState;
                liveDataOptionFunctionSmokeWaterAlarm.LiveObjectType = smokeWaterAlarmFunction.LiveObjectType;
                liveDataOptionFunctionSmokeWaterAlarm.FunctionState = smokeWaterAlarmFunction.AddState_FunctionState;
                liveDataOptionFunctionSmokeWaterAlarm.DiganosticFlags = smokeWaterAlarmFunction.AddState_DiganosticFlags;
                liveDataOptionFunctionSmokeWaterAlarm.AvailableParametersUid = ManageParameterUid(smokeWaterAlarmFunction.AvailableParametersUid, liveData);
                liveDataOptionFunctionSmokeWaterAlarm.FunctionAlarmState = smokeWaterAlarmFunction.AddState_FunctionAlarmState;
                liveDataOptionFunctionSmokeWaterAlarm.DisableAutomationTimer = smokeWaterAlarmFunction.AddState_DisableAutomationTimer;
                liveDataOptionFunctionSmokeWaterAlarm.IsAutomationDisabled = smokeWaterAlarmFunction.IsAutomationDisabled;
                liveDataOptionFunctionSmokeWaterAlarm.IsOverrideOn = smokeWaterAlarmFunction.IsOverrideOn;
                liveDataOptionFunctionSmokeWaterAlarm.IsOverrideOff = smokeWaterAlarmFunction.IsOverrideOff;
                liveDataOptionFunctionSmokeWaterAlarm.IsPirActive = smokeWaterAlarmFunction.IsPirActive;

                AddOrUpdateLiveDataOptionBase(liveDataOptionFunctionSmokeWaterAlarm.LiveObjectUid, liveDataOptionFunctionSmokeWaterAlarm);
            } else if (liveData is LiveSignalInfoObject.LiveSignalInfoObject_PredefinedFunction.LiveSignalInfo_TemperatureZoneFunction) {
                // Temperature zone items carry the room, system and external temperatures, both
                // setpoints and their active flags, the heating and cooling transmit flags, the
                // four heat and cool overrides and both analogue output values.
                LiveSignalInfoObject.LiveSignalInfoObject_PredefinedFunction.LiveSignalInfo_TemperatureZoneFunction temperatureZoneFunction = (liveData as LiveSignalInfoObject.LiveSignalInfoObject_PredefinedFunction.LiveSignalInfo_TemperatureZoneFunction);

                var liveDataOptionFunctionTemperatureZone = new LiveDataOptionLegacyFunctionTemperatureZone();

                liveDataOptionFunctionTemperatureZone.LiveObjectUid = temperatureZoneFunction.LiveObjectUid;
                liveDataOptionFunctionTemperatureZone.IsInvalidState = temperatureZoneFunction.IsInvalidState;
                liveDataOptionFunctionTemperatureZone.LiveUpdateTime = temperatureZoneFunction.LiveUpdateTime;
                liveDataOptionFunctionTemperatureZone.LiveObjectState = temperatureZoneFunction.LiveObjectState;
                liveDataOptionFunctionTemperatureZone.LiveObjectType = temperatureZoneFunction.LiveObjectType;
                liveDataOptionFunctionTemperatureZone.FunctionState = temperatureZoneFunction.AddState_FunctionState;
                liveDataOptionFunctionTemperatureZone.DiganosticFlags = temperatureZoneFunction.AddState_DiganosticFlags;
                liveDataOptionFunctionTemperatureZone.AvailableParametersUid = ManageParameterUid(temperatureZoneFunction.AvailableParametersUid, liveData);
                liveDataOptionFunctionTemperatureZone.TRoom = temperatureZoneFunction.AddState_TRoom;
                liveDataOptionFunctionTemperatureZone.SetpointValueHeating = temperatureZoneFunction.AddState_SetpointValueHeating;
                liveDataOptionFunctionTemperatureZone.SetpointValueCooling = temperatureZoneFunction.AddState_SetpointValueCooling;
                liveDataOptionFunctionTemperatureZone.OnHeatActiveSetpoint = temperatureZoneFunction.AddState_OnHeatActiveSetpoint;
                liveDataOptionFunctionTemperatureZone.OnCoolActiveSetpoint = temperatureZoneFunction.AddState_OnCooltActiveSetpoint;
                liveDataOptionFunctionTemperatureZone.TSystem = temperatureZoneFunction.AddState_TSystem;
                liveDataOptionFunctionTemperatureZone.TExternal = temperatureZoneFunction.AddState_TExternal;
                liveDataOptionFunctionTemperatureZone.HeatTxActive = temperatureZoneFunction.AddState_HeatTxActive;
                liveDataOptionFunctionTemperatureZone.CoolTxActive = temperatureZoneFunction.AddState_CoolTxActive;
                liveDataOptionFunctionTemperatureZone.IsOverride_CoolOn = temperatureZoneFunction.IsOverride_CoolOn;
                liveDataOptionFunctionTemperatureZone.IsOverride_HeatOn = temperatureZoneFunction.IsOverride_HeatOn;
                liveDataOptionFunctionTemperatureZone.IsOverride_CoolOff = temperatureZoneFunction.IsOverride_CoolOff;
                liveDataOptionFunctionTemperatureZone.IsOverride_HeatOff = temperatureZoneFunction.IsOverride_HeatOff;
                liveDataOptionFunctionTemperatureZone.AnalogueOutHeatingValue = temperatureZoneFunction.AnalogueOutHeatingValue;
                liveDataOptionFunctionTemperatureZone.AnalogueOutCoolingValue = temperatureZoneFunction.AnalogueOutCoolingValue;
                liveDataOptionFunctionTemperatureZone.DisableAutomationTimer = temperatureZoneFunction.AddState_DisableAutomationTimer;
                liveDataOptionFunctionTemperatureZone.IsAutomationDisabled = temperatureZoneFunction.IsAutomationDisabled;
                liveDataOptionFunctionTemperatureZone.IsOverrideOn = temperatureZoneFunction.IsOverrideOn;
                liveDataOptionFunctionTemperatureZone.IsOverrideOff = temperatureZoneFunction.IsOverrideOff;
                liveDataOptionFunctionTemperatureZone.IsPirActive = temperatureZoneFunction.IsPirActive;

                AddOrUpdateLiveDataOptionBase(liveDataOptionFunctionTemperatureZone.LiveObjectUid, liveDataOptionFunctionTemperatureZone);
            } else if (liveData is LiveSignalInfoObject.LiveSignalInfoObject_PredefinedFunction.LiveSignalInfo_TwinOutputFunction) {
                var twinOutputFunction = (liveData as LiveSignalInfoObject.LiveSignalInfoObject_PredefinedFunction.LiveSignalInfo_TwinOutputFunction);

                var liveDataOptionFunctionTwinOutput = new LiveDataOptionLegacyFunctionTwinOutput();

                liveDataOptionFunctionTwinOutput.LiveObjectUid = twinOutputFunction.LiveObjectUid;
                liveDataOptionFunctionTwinOutput.IsInvalidState = twinOutputFunction.IsInvalidState;
                liveDataOptionFunctionTwinOutput.LiveUpdateTime = twinOutputFunction.LiveUpdateTime;
                liveDataOptionFunctionTwinOutput.LiveObjectState = twinOutputFunction.LiveObjectState;
                liveDataOptionFunctionTwinOutput.LiveObjectType = twinOutputFunction.LiveObjectType;
                liveDataOptionFunctionTwinOutput.FunctionState = twinOutputFunction.AddState_FunctionState;
                liveDataOptionFunctionTwinOutput.DiganosticFlags = twinOutputFunction.AddState_DiganosticFlags;
                liveDataOptionFunctionTwinOutput.AvailableParametersUid = ManageParameterUid(twinOutputFunction.AvailableParametersUid, liveData);
                liveDataOptionFunctionTwinOutput.ErrorState = twinOutputFunction.ErrorState;
                liveDataOptionFunctionTwinOutput.WorkHourCounter = twinOutputFunction.WorkHourCounter;
                liveDataOptionFunctionTwinOutput.WarningLimitReached = twinOutputFunction.WarningLimitReached;
                liveDataOptionFunctionTwinOutput.WorkingTimeLimit = twinOutputFunction.WorkingTimeLimit;
                liveDataOptionFunctionTwinOutput.DisableAutomationTimer = twinOutputFunction.AddState_DisableAutomationTimer;
                liveDataOptionFunctionTwinOutput.IsAutomationDisabled = twinOutputFunction.IsAutomationDisabled;
                liveDataOptionFunctionTwinOutput.IsOverrideOn = twinOutputFunction.IsOverrideOn;
                liveDataOptionFunctionTwinOutput.IsOverrideOff = twinOutputFunction.IsOverrideOff;
                liveDataOptionFunctionTwinOutput.IsPirActive = twinOutputFunction.IsPirActive;

                AddOrUpdateLiveDataOptionBase(liveDataOptionFunctionTwinOutput.LiveObjectUid, liveDataOptionFunctionTwinOutput);
            } else if (liveData is LiveSignalInfoObject.LiveSignalInfoObject_PredefinedFunction.LiveSignalInfo_TwinOutputGroupFunction) {
                // Twin output group items carry the work hour counter and the output counts by
                // state: connected, available, service, fault, to activate and activated.
                var twinOutputGroupFunction = (liveData as LiveSignalInfoObject.LiveSignalInfoObject_PredefinedFunction.LiveSignalInfo_TwinOutputGroupFunction);
                var liveDataOptionFunctionTwinOutputGroup = new LiveDataOptionLegacyFunctionTwinOutputGroup();

                liveDataOptionFunctionTwinOutputGroup.LiveObjectUid = twinOutputGroupFunction.LiveObjectUid;
                liveDataOptionFunctionTwinOutputGroup.IsInvalidState = twinOutputGroupFunction.IsInvalidState;
                liveDataOptionFunctionTwinOutputGroup.LiveUpdateTime = twinOutputGroupFunction.LiveUpdateTime;
                liveDataOptionFunctionTwinOutputGroup.LiveObjectState = twinOutputGroupFunction.LiveObjectState;
                liveDataOptionFunctionTwinOutputGroup.LiveObjectType = twinOutputGroupFunction.LiveObjectType;
                liveDataOptionFunctionTwinOutputGroup.FunctionState = twinOutputGroupFunction.AddState_FunctionState;
                liveDataOptionFunctionTwinOutputGroup.DiganosticFlags = twinOutputGroupFunction.AddState_DiganosticFlags;
                liveDataOptionFunctionTwinOutputGroup.AvailableParametersUid = ManageParameterUid(twinOutputGroupFunction.AvailableParametersUid, liveData);
                liveDataOptionFunctionTwinOutputGroup.WorkHourCounter = twinOutputGroupFunction.WorkHourCounter;
                liveDataOptionFunctionTwinOutputGroup.OutputsConnected = twinOutputGroupFunction.OutputsConnected;
                liveDataOptionFunctionTwinOutputGroup.OutputsAvailable = twinOutputGroupFunction.OutputsAvailable;
                liveDataOptionFunctionTwinOutputGroup.OutputsService = twinOutputGroupFunction.OutputsService;
                liveDataOptionFunctionTwinOutputGroup.OutputsFault = twinOutputGroupFunction.OutputsFault;
                liveDataOptionFunctionTwinOutputGroup.OutputsToActivate = twinOutputGroupFunction.OutputsToActivate;
                liveDataOptionFunctionTwinOutputGroup.OutputsActivated = twinOutputGroupFunction.OutputsActivated;
                liveDataOptionFunctionTwinOutputGroup.DisableAutomationTimer = twinOutputGroupFunction.AddState_DisableAutomationTimer;
                liveDataOptionFunctionTwinOutputGroup.IsAutomationDisabled = twinOutputGroupFunction.IsAutomationDisabled;
                liveDataOptionFunctionTwinOutputGroup.IsOverrideOn = twinOutputGroupFunction.IsOverrideOn;
                liveDataOptionFunctionTwinOutputGroup.IsOverrideOff = twinOutputGroupFunction.IsOverrideOff;
                liveDataOptionFunctionTwinOutputGroup.IsPirActive = twinOutputGroupFunction.IsPirActive;

                AddOrUpdateLiveDataOptionBase(liveDataOptionFunctionTwinOutputGroup.LiveObjectUid, liveDataOptionFunctionTwinOutputGroup);
            } else if (liveData is LiveSignalInfoObject.LiveSignalInfoObject_PredefinedFunction.LiveSignalInfo_ZoneAlarmFunction) {
                var zoneAlarmFunction = (liveData as LiveSignalInfoObject.LiveSignalInfoObject_PredefinedFunction.LiveSignalInfo_ZoneAlarmFunction);

                var liveDataOptionFunctionZoneAlarm = new LiveDataOptionLegacyFunctionZoneAlarm();

                liveDataOptionFunctionZoneAlarm.LiveObjectUid = zoneAlarmFunction.LiveObjectUid;
                liveDataOptionFunctionZoneAlarm.IsInvalidState = zoneAlarmFunction.IsInvalidState;
                liveDataOptionFunctionZoneAlarm.LiveUpdateTime = zoneAlarmFunction.LiveUpdateTime;
                liveDataOptionFunctionZoneAlarm.LiveObjectState = zoneAlarmFunction.LiveObjectState;
                liveDataOptionFunctionZoneAlarm.LiveObjectType = zoneAlarmFunction.LiveObjectType;
                liveDataOptionFunctionZoneAlarm.FunctionState = zoneAlarmFunction.AddState_FunctionState;
                liveDataOptionFunctionZoneAlarm.DiganosticFlags = zoneAlarmFunction.AddState_DiganosticFlags;
                liveDataOptionFunctionZoneAlarm.AvailableParametersUid = ManageParameterUid(zoneAlarmFunction.AvailableParametersUid, liveData);
                liveDataOptionFunctionZoneAlarm.ArmingTimer = zoneAlarmFunction.AddState_ArmingTimer;
                liveDataOptionFunctionZoneAlarm.DisarmingTimer = zoneAlarmFunction.AddState_DisarmingTimer;
                liveDataOptionFunctionZoneAlarm.DisableAutomationTimer = zoneAlarmFunction.AddState_DisableAutomationTimer;
                liveDataOptionFunctionZoneAlarm.IsAutomationDisabled = zoneAlarmFunction.IsAutomationDisabled;
                liveDataOptionFunctionZoneAlarm.IsOverrideOn = zoneAlarmFunction.IsOverrideOn;
                liveDataOptionFunctionZoneAlarm.IsOverrideOff = zoneAlarmFunction.IsOverrideOff;
                liveDataOptionFunctionZoneAlarm.IsPirActive = zoneAlarmFunction.IsPirActive;

                AddOrUpdateLiveDataOptionBase(liveDataOptionFunctionZoneAlarm.LiveObjectUid, liveDataOptionFunctionZoneAlarm);
            } else if (liveData is LiveSignalInfoObject.LiveSignalInfoObject_PredefinedFunction.LiveSignalInfo_SystemFunction) {
                // System function items carry the Modbus master and slave status.
                var systemFunction = (liveData as LiveSignalInfoObject.LiveSignalInfoObject_PredefinedFunction.LiveSignalInfo_SystemFunction);

                var liveDataOptionFunctionSystemFunction = new LiveDataOptionLegacyFunctionSystemFunction();

                liveDataOptionFunctionSystemFunction.LiveObjectUid = systemFunction.LiveObjectUid;
                liveDataOptionFunctionSystemFunction.IsInvalidState = systemFunction.IsInvalidState;
                liveDataOptionFunctionSystemFunction.LiveUpdateTime = systemFunction.LiveUpdateTime;
                liveDataOptionFunctionSystemFunction.LiveObjectState = systemFunction.LiveObjectState;
                liveDataOptionFunctionSystemFunction.LiveObjectType = systemFunction.LiveObjectType;
                liveDataOptionFunctionSystemFunction.FunctionState = systemFunction.AddState_FunctionState;
                liveDataOptionFunctionSystemFunction.DiganosticFlags = systemFunction.AddState_DiganosticFlags;
                liveDataOptionFunctionSystemFunction.AvailableParametersUid = ManageParameterUid(systemFunction.AvailableParametersUid, liveData);
                liveDataOptionFunctionSystemFunction.ModbusMasterStatus = systemFunction.AddState_OnModbusMasterStatus;
                liveDataOptionFunctionSystemFunction.ModbusSlaveStatus = systemFunction.AddState_OnModbusSlaveStatus;
                liveDataOptionFunctionSystemFunction.DisableAutomationTimer = systemFunction.AddState_DisableAutomationTimer;
                liveDataOptionFunctionSystemFunction.IsAutomationDisabled = systemFunction.IsAutomationDisabled;
                liveDataOptionFunctionSystemFunction.IsOverrideOn = systemFunction.IsOverrideOn;
                liveDataOptionFunctionSystemFunction.IsOverrideOff = systemFunction.IsOverrideOff;
                liveDataOptionFunctionSystemFunction.IsPirActive = systemFunction.IsPirActive;

                AddOrUpdateLiveDataOptionBase(liveDataOptionFunctionSystemFunction.LiveObjectUid, liveDataOptionFunctionSystemFunction);
            } else if (liveData is LiveSignalInfoObject.LiveSignalInfoObject_BaseFunction.LiveSignalInfo_ComparatorFunction) {
                var comparator = (liveData as LiveSignalInfoObject.LiveSignalInfoObject_BaseFunction.LiveSignalInfo_ComparatorFunction);

                var liveDataOptionFunctionComparator = new LiveDataOptionLegacyFunctionComparator();

                liveDataOptionFunctionComparator.LiveObjectUid = comparator.LiveObjectUid;
                liveDataOptionFunctionComparator.IsInvalidState = comparator.IsInvalidState;
                liveDataOptionFunctionComparator.LiveUpdateTime = comparator.LiveUpdateTime;
                liveDataOptionFunctionComparator.LiveObjectState = comparator.LiveObjectState;
                liveDataOptionFunctionComparator.ReferenceComparatorType = comparator.AddState_ReferenceComparatorType;
                liveDataOptionFunctionComparator.TimerOn = comparator.AddState_TimerOn;
                liveDataOptionFunctionComparator.TimerOff = comparator.AddState_TimerOff;
                liveDataOptionFunctionComparator.AnalogInputValue = comparator.AnalogInputValue;

                AddOrUpdateLiveDataOptionBase(liveDataOptionFunctionComparator.LiveObjectUid, liveDataOptionFunctionComparator);
            } else if (liveData is LiveSignalInfoObject.LiveSignalInfoObject_PredefinedFunction.LiveSignalInfo_PredefinedFunction) {

                // Fallback for predefined functions not matched above: a plain function item with
                // only the common fields and the converted parameter map.
                var predefinedFunction = (liveData as LiveSignalInfoObject.LiveSignalInfoObject_PredefinedFunction.LiveSignalInfo_PredefinedFunction);

                var liveDataOptionFunction = new LiveDataOptionLegacyFunction();

                liveDataOptionFunction.LiveObjectUid = predefinedFunction.LiveObjectUid;
                liveDataOptionFunction.IsInvalidState = predefinedFunction.IsInvalidState;
                liveDataOptionFunction.LiveUpdateTime = predefinedFunction.LiveUpdateTime;
                liveDataOptionFunction.LiveObjectState = predefinedFunction.LiveObjectState;
                liveDataOptionFunction.LiveObjectType = predefinedFunction.LiveObjectType;
                liveDataOptionFunction.FunctionState = predefinedFunction.AddState_FunctionState;
                liveDataOptionFunction.DiganosticFlags = predefinedFunction.AddState_DiganosticFlags;
                liveDataOptionFunction.AvailableParametersUid = ManageParameterUid(predefinedFunction.AvailableParametersUid, liveData);

                AddOrUpdateLiveDataOptionBase(liveDataOptionFunction.LiveObjectUid, liveDataOptionFunction);
            }
            #endregion
        }
        /// <summary>
        /// Returns a new map with the same keys, in which numeric parameter values are converted. A
        /// value in seconds becomes whole minutes, with the same exceptions as
        /// ManagedLiveUpdateParamV1, and a Fahrenheit parameter becomes Celsius when the
        /// installation document uses Fahrenheit. Converted values are written with the 0.000
        /// format. Keys unknown to ParameterManager, and texts that do not parse, keep their text.
        /// Example: a seconds parameter with 125 gives 125/60 = 2.08, truncated to 2, then
        /// formatted.
        /// </summary>
        private Dictionary<int, string> ManageParameterUid(Dictionary<int, string> availableParametersUid, LiveSignalInfoObject.LiveSignalInfo_BaseFunction baseFx) {
            var result = new Dictionary<int, string>();
            foreach (var par in availableParametersUid) {
                var tempValue = par.Value;

                if (!result.ContainsKey(par.Key)) {
                    // A linear search over the available parameters, run once for each entry.
                    var item = ParameterManager.AvailableParameters.FirstOrDefault(p => p.UId == par.Key);
                    double d;

                    if (item != null) {
                        // NumberStyles.Any accepts more than the Float style in
                        // ManagedLiveUpdateParamV1, such as thousands separators and a currency
                        // symbol.
                        if (double.TryParse(par.Value, NumberStyles.Any, CultureInfo.InvariantCulture, out d)) {
                            if (item.MeasureUnit == MeasureUnits.s && item.ParameterSystemName != "refresh_timeout" 
                                && baseFx.LiveObjectType != ObjectTypes.VideoCallElement 
                                && baseFx.LiveObjectType != ObjectTypes.VirtualMessage 
                                && baseFx.LiveObjectType != ObjectTypes.AudioCallWireless
                                && baseFx.LiveObjectType != ObjectTypes.AudioCallWireless2
                                && baseFx.LiveObjectType != ObjectTypes.AppConnector
                            ) {
                                d = ((int)(d / 60));
                            }

                            // The value is converted only when both the parameter's unit and the
                            // document's temperature unit are Fahrenheit; otherwise the number is
                            // kept and only reformatted.
                            if (item.MeasureUnit == MeasureUnits.FahrenheitDegrees &&
                                Installation.GetInstance().Document.TemperatureMeasureUnit == MeasureUnits.FahrenheitDegrees) {
                                d = MeasureUnitConversionHelper.FahrenheitToCelsius(d);
                            }
                            tempValue = d.ToStringInvariantCulture("0.000");
                        }
                    }

                    result.Add(par.Key, tempValue);
                }
            }

            return result;
        }

        /// <summary>
        /// Sends the current value of a function option to the controller as a Param_SetValue under
        /// its parameter id. Nothing is sent for an id that is not indexed or does not belong to a
        /// function option.
        /// </summary>
        public void SendParameterDataToController(int parameterId) {
            var fParameter = Get(parameterId) as FunctionOptionBase;
            if (fParameter == null) {
                return;
            }

            var cmd = new Param_SetValue();
            cmd.ParamId = parameterId;
            // An option whose system name is rtcActivity is serialized in the live data form;
            // every other option uses the normal form.
            cmd.ParamData = fParameter.GetSerializedObject(new SerializationInfo {
                IsForLiveData = fParameter.Identifier.SystemName == "rtcActivity"
            });

            Installation.GetInstance().CommunicationManager.SendCommand(cmd);
        }
        #endregion

        #region Live Notifications

        /// <summary>
        /// Live values of signals: each entry carries the signal id, the time of the reading and
        /// the value in the LiveSignalJson form. Ids that are no signal of the project are
        /// skipped; the others are announced together in one LiveDataOptionUpdateSignalEvent.
        /// </summary>
        public void ProcessLiveNotifySignals(MsgBodyLiveNotifySignals body) {
            // A missing body or signal map ends the call without an event.
            if (body?.MapS == null) {
                return;
            }

            var evt = new LiveDataOptionUpdateSignalEvent();
            foreach (var info in body.MapS) {
                // Ids that do not resolve to an ISignal, and entries without a value, are skipped
                // and not announced.
                var signal = Project.Project.GetInstance().GetSignal(info.I) as Core.Signals.ISignal;
                if (signal == null || info.S == null) {
                    continue;
                }

                // The value token is read as a LiveSignalJson, and GetValueDouble gives the number
                // that is compared with the held value below.
                var live = info.S.ToObject<LiveSignalJson>();
                var value = live.GetValueDouble();
                // The time of the last change moves only when the value or the state differs from
                // the one held.
                if (value != signal.LiveValue || live.S != signal.LiveState) {
                    signal.LiveTimeLastChange = info.T;
                    signal.LiveTimeLastChangeTxt = GetLiveTimeTxt(info.T);
                }
                // The value, the state, their texts and the update time are written for every
                // entry, whether changed or not.
                signal.LiveValue = value;
                signal.LiveValueTxt = live.V;
                signal.LiveState = live.S;
                // The state text is the label when one is sent, and otherwise the state's
                // ToString.
                signal.LiveStateTxt = string.IsNullOrEmpty(live.L) ? live.S.ToString() : live.L;
                signal.LiveDiag = live.Diag;
                signal.LiveTc = live.Tc;
                signal.LiveTimeLastUpdate = info.T;
                signal.LiveTimeLastUpdateTxt = GetLiveTimeTxt(info.T);
                // Only the signals actually written are listed in the event.
                evt.Add(info.I);
            }

            if (evt.Signals.Count > 0) {
                EvtService.Publish(evt);
            }
        }

        /// <summary>
        /// Live status of modules: each entry updates the status option of that parameter id, and
        /// the owning modules are announced in one LiveDataModuleStatusUpdateEvent.
        /// </summary>
        public void ProcessLiveNotifyStatusModules(MsgBodyLiveNotifyStatusModules body) {
            // A missing body or map ends the call without an event.
            if (body?.MapSM == null) {
                return;
            }

            var evt = new LiveDataModuleStatusUpdateEvent();
            foreach (var info in body.MapSM) {
                // UpdateLiveOption returns null for entries without JSON or without a live option,
                // and those entries add no owner to the event.
                var option = UpdateLiveOption(info);
                if (option != null) {
                    // The owner id, not the parameter id, goes into the event, with one Add per
                    // updated option.
                    evt.Add(option.Identifier.OwnerId);
                }
            }

            if (evt.ItemList.Count > 0) {
                EvtService.Publish(evt);
            }
        }

        /// <summary>
        /// Live status of functions: each entry updates the status option of that parameter id;
        /// the owning functions are announced with the status text in one
        /// LiveDataStatusFlagsUpdateEvent.
        /// </summary>
        public void ProcessLiveNotifyStatusFunctions(MsgBodyLiveNotifyStatusFunctions body) {
            // A missing body or map ends the call without an event.
            if (body?.MapSF == null) {
                return;
            }

            var evt = new LiveDataStatusFlagsUpdateEvent();
            foreach (var info in body.MapSF) {
                var option = UpdateLiveOption(info);
                if (option != null) {
                    // info.S is not null here, because UpdateLiveOption returned an option. The
                    // status text goes out as compact JSON.
                    evt.Add(option.Identifier.OwnerId, info.S.ToString(Formatting.None));
                }
            }

            if (evt.ItemList.Count > 0) {
                EvtService.Publish(evt);
            }
        }

        /// <summary>
        /// Live values of parameters: each entry updates the option of that parameter id, then the
        /// whole list goes out in a LiveDataNotifyParameterEvent.
        /// </summary>
        public void ProcessLiveNotifyParameters(MsgBodyLiveNotifyParameters body) {
            if (body?.MapP == null) {
                return;
            }

            // Unknown ids are passed over without notice, while the event below still carries the
            // whole map as received.
            foreach (var info in body.MapP) {
                UpdateLiveOption(info);
            }
            // Published even when no option was updated.
            EvtService.Publish(new LiveDataNotifyParameterEvent(body.MapP));
        }

        /// <summary>
        /// Parameters the controller changed since the configuration was written (read with the
        /// configuration): each one updates the option of that parameter id.
        /// </summary>
        public void ManageAllChangedData(MsgBodyLiveNotifyChangedParameters body) {
            if (body?.MapCP == null) {
                return;
            }

            // No event is published for these updates.
            foreach (var info in body.MapCP) {
                UpdateLiveOption(info);
            }
        }

        /// <summary>
        /// The controller's answer to a counter reset, handed on as a LiveCounterResetEvent.
        /// </summary>
        public void ProcessLiveCounterReset(MsgBodyCounterReset body) {
            if (body == null) {
                return;
            }
            // Published for any body that is not null, whatever the return code.
            EvtService.Publish(new LiveCounterResetEvent(body.Id, body.ReturnCode));
        }

        /// <summary>
        /// The last changed and last updated values of one signal; each value is a LiveSignalJson
        /// with its time.
        /// </summary>
        public void ProcessLiveSignalDetails(MsgBodyLiveSignalDetails body) {
            if (body == null) {
                return;
            }

            // The event carries the signal id as sent and is published even when both lists are
            // empty.
            var evt = new LiveDataSignalDetailsEvent(body.Id);
            // A missing list counts as empty.
            foreach (var info in body.cl ?? new List<SignalInfo1>()) {
                evt.AddToListChanged(GetValueItem(info));
            }
            foreach (var info in body.ul ?? new List<SignalInfo1>()) {
                evt.AddToListUpdated(GetValueItem(info));
            }
            EvtService.Publish(evt);
        }

        /// <summary>
        /// Updates the live option of one parameter id from its Json; returns null when the id
        /// names no option that takes live data.
        /// </summary>
        private OptionBase UpdateLiveOption(ParameterInfo info) {
            // Entries without JSON give null before any lookup is made.
            if (info?.S == null) {
                return null;
            }

            // Only the id index is consulted, so an option missing from it gets no live value.
            var option = Get(info.I);
            var json = info.S.ToString(Formatting.None);
            // The first matching case wins: function options are tested before signal options, and
            // signal options before module status options. Module status options take the JSON
            // without the second argument the other two get.
            switch (option) {
                case FunctionOptionBase functionOption:
                    functionOption.UpdateFromSerializedObject(json, true);
                    break;
                case ObjectModel.OptionModels.Signals.SignalOptionBase signalOption:
                    signalOption.UpdateFromSerializedObject(json, true);
                    break;
                case ModuleStatusBase moduleStatus:
                    moduleStatus.UpdateFromSerializedObject(json);
                    break;
                // A null option, or one of another type, is left unchanged and null is returned.
                default:
                    return null;
            }
            return option;
        }

        /// <summary>
        /// Builds one entry of a signal details event from a value text and its time. An empty
        /// value text gives a default LiveSignalJson instead of a parse. The state text is the
        /// state's ToString and the label is kept separate, unlike ProcessLiveNotifySignals, which
        /// shows the label in place of the state.
        /// </summary>
        private static ValueItem GetValueItem(SignalInfo1 info) {
            var live = string.IsNullOrEmpty(info.v) ? new LiveSignalJson() : JsonConvert.DeserializeObject<LiveSignalJson>(info.v);
            return new ValueItem {
                Timestamp = info.t,
                TimestampTxt = GetLiveTimeTxt(info.t),
                Value = live.GetValueDouble(),
                State = live.S,
                StateTxt = live.S.ToString(),
                Label = live.L,
                Diag = live.Diag,
                Tc = live.Tc
            };
        }

        /// <summary>
        /// Live times are seconds since 1970 (UTC), shown in local time.
        /// </summary>
        private static string GetLiveTimeTxt(int epoch) {
            // GetDateTimeFromEpoch turns the seconds into a date, which is shown in local time
            // with the current culture's format.
            return epoch.GetDateTimeFromEpoch().ToLocalTime().ToStringCurrentCulture();
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Stores the newest item for a key: AddOrUpdate replaces any item the tick has not yet
        /// taken. Items without a uid are dropped.
        /// </summary>
        private void AddOrUpdateLiveDataOptionBase(int? uid, ILiveDataOptionBase liveDataOptionBase) {
            if (!uid.HasValue) {
                return;
            }
            _liveDataOptionBases.AddOrUpdate(uid.Value, liveDataOptionBase, (key, existingVal) => liveDataOptionBase);
        }

        /// <summary>
        /// Large projects push less often: above 2000 signals the tick runs every second, and
        /// otherwise every 500 ms. Example: exactly 2000 signals gives 500 ms. The count is read
        /// only when live data is turned on, so signals added later do not change the interval
        /// until the next switch on.
        /// </summary>
        private void SetPushInterval() {
            TimeSpan timeSpan;
            if (CurrentInstallation.AllSignals.Count > 2000) {
                timeSpan = new TimeSpan(0, 0, 0, 1, 0);
            } else {
                timeSpan = new TimeSpan(0, 0, 0, 0, 500);
            }
            _pushEventDelayTimer.Interval = timeSpan;
        }
        #endregion
    }
}
