/*
 * Keeps the rows of the functions view indexed several ways, so a row can be found by its key, by
 * location, by provider and signal or parameter id, or by consumed signal. Every row added goes
 * into one key map. Only top-level RowFunctionViewModel rows are also indexed by location and
 * pushed into the bound observable collection. Sub-rows (states, parameters, additional states and
 * consumed signals) are recorded in the provider/signal index instead. Row builders are created
 * once per function UId and reused. DisableNotifications and EnableNotifications bracket bulk
 * changes so the bound collection refreshes once.
 */
using System.Collections.Generic;
using System.Linq;
using FENTATIA.Model;
using FENTATIA.Model.PredefinedFunctions;
using FENTATIA.UI.Common;

namespace FENTATIA.UI.MainViewsV2.ViewFunctions
{
    /// <summary>
    /// Cache di fx row
    /// </summary>
    internal class RowFunctionCache
    {
        /// <summary>
        /// Collection bound to the UI; it receives only top-level function rows, in the order they
        /// are first added.
        /// </summary>
        private readonly AsyncObservableCollection<RowFunctionViewModel> _vmDataSource;
        /// <summary>
        /// Primary store of every row of any kind, keyed by DictionaryKey; the first row added with
        /// a key wins and later ones are ignored.
        /// </summary>
        private readonly Dictionary<string, RowFunctionBaseViewModel> _rowCacheByKey;
        /// <summary>
        /// Two-level index of provider id, then signal or parameter id, then row keys. The provider
        /// id is the function id for states, parameters and additional states, and the signal
        /// provider uid for consumed signals.
        /// </summary>
        private readonly Dictionary<int, Dictionary<int, HashSet<string>>> _rowKeyByProviderIdAndSignalId;
        /// <summary>
        /// One builder per function UId, created on first use in GetRowVmAndCacheRowBuilder and
        /// dropped by RemoveByFxId or Clear.
        /// </summary>
        private readonly Dictionary<int, IPredefinedFunctionRowBuilder> _rowBuilders;
        /// <summary>
        /// Consumed-signal sub-rows by key; unlike the primary store, a later row with the same key
        /// replaces the earlier one here.
        /// </summary>
        private readonly Dictionary<string, SubRowFunctionConsumedSignalViewModel> _rowConsumedSignal;
        /// <summary>
        /// Location id mapped to the keys of the top-level rows at that location; an empty bucket
        /// is removed rather than kept.
        /// </summary>
        private readonly Dictionary<int, HashSet<string>> _rowKeyByLocationId;

        /// <summary>
        /// Construttore
        /// </summary>
        /// <param name="vmDataSource"></param>
        internal RowFunctionCache(AsyncObservableCollection<RowFunctionViewModel> vmDataSource)
        {
            // The collection is the caller's own instance, so Clear and the removals below empty
            // it in place.
            _vmDataSource = vmDataSource;
            _rowCacheByKey = new Dictionary<string, RowFunctionBaseViewModel>();
            _rowBuilders = new Dictionary<int, IPredefinedFunctionRowBuilder>();
            _rowKeyByProviderIdAndSignalId = new Dictionary<int, Dictionary<int, HashSet<string>>>();
            _rowConsumedSignal = new Dictionary<string, SubRowFunctionConsumedSignalViewModel>();
            _rowKeyByLocationId = new Dictionary<int, HashSet<string>>();
        }

        /// <summary>
        /// Aggiunge una riga
        /// </summary>
        /// <param name="rowBase"></param>
        public void AddRowFunction(RowFunctionBaseViewModel rowBase)
        {
            // Rows of any other type are ignored by this overload.
            if (rowBase is RowFunctionViewModel)
                AddRowFunction(rowBase as RowFunctionViewModel);
        }

        /// <summary>
        /// Aggiunge una riga
        /// </summary>
        /// <param name="rowFxViewModel"></param>
        public void AddRowFunction(RowFunctionViewModel rowFxViewModel)
        {
            AddRow(rowFxViewModel);
        }

        /// <summary>
        /// Aggiunge groupo di funzione
        /// </summary>
        /// <param name="rowVm"></param>
        /// <param name="fxId"></param>
        public void AddRowGrpFunction(RowFunctionBaseViewModel rowVm, int fxId)
        {
            // Dispatches on the runtime type, and rows of any other type are ignored. fxId becomes
            // the provider id for states, parameters and additional states; the consumed-signal
            // overload does not use it.
            if (rowVm is SubRowFunctionStateViewModel)
                AddRowFunctionState1(rowVm as SubRowFunctionStateViewModel, fxId);
            else if (rowVm is SubRowFunctionParameterViewModel)
                AddRowFunctionState1(rowVm as SubRowFunctionParameterViewModel, fxId);
            else if (rowVm is SubRowFunctionStateAdditionalViewModel)
                AddRowFunctionState1(rowVm as SubRowFunctionStateAdditionalViewModel, fxId);
            else if (rowVm is SubRowFunctionConsumedSignalViewModel)
                AddRowFunctionState1(rowVm as SubRowFunctionConsumedSignalViewModel, fxId);
        }

        private void AddRowFunctionState1(SubRowFunctionConsumedSignalViewModel rowVm, int fxId)
        {
            // Overwrites an existing entry, so this map holds the latest instance, while AddRow
            // below keeps the first instance stored under that key.
            if (!_rowConsumedSignal.ContainsKey(rowVm.DictionaryKey))
                _rowConsumedSignal.Add(rowVm.DictionaryKey, rowVm);
            else
                _rowConsumedSignal[rowVm.DictionaryKey] = rowVm;
            // Indexed under the signal's own provider uid and signal uid, not under fxId, which is
            // what lets GetConsumedSignalRowByProviderId find it by the providing function.
            AddKeyByProviderIdAndSignalId(rowVm.ConsumedSignalProviderUid, rowVm.ConsumedSignalUid, rowVm.DictionaryKey);
            AddRow(rowVm);
        }

        private void AddRowFunctionState1(SubRowFunctionStateViewModel rowVm, int fxId)
        {
            // Indexed under the owning function id and the state's live signal id.
            AddKeyByProviderIdAndSignalId(fxId, rowVm.SignalId, rowVm.DictionaryKey);
            AddRow(rowVm);
        }

        private void AddRowFunctionState1(SubRowFunctionStateAdditionalViewModel rowVm, int fxId)
        {
            AddKeyByProviderIdAndSignalId(fxId, rowVm.SignalId, rowVm.DictionaryKey);
            AddRow(rowVm);
        }

        /// <summary>
        /// Aggiunge una riga di parametro
        /// </summary>
        public void AddRowFunctionState1(SubRowFunctionParameterViewModel rowVm, int fxId)
        {
            // Parameter ids share the second-level slot with signal ids, so a parameter and a
            // signal with the same number under one function land in the same key set.
            AddKeyByProviderIdAndSignalId(fxId, rowVm.ParameterId, rowVm.DictionaryKey);
            AddRow(rowVm);
        }

        private void AddRow(RowFunctionBaseViewModel row)
        {
            // A duplicate key returns before the location index or the collection is touched, so a
            // row added twice appears once.
            if (_rowCacheByKey.ContainsKey(row.DictionaryKey))
                return;
            _rowCacheByKey.Add(row.DictionaryKey, row);

            // Only top-level rows become visible in the bound collection; sub-rows are stored for
            // lookup only.
            if (row is RowFunctionViewModel)
            {
                var r = row as RowFunctionViewModel;
                if (!_rowKeyByLocationId.ContainsKey(r.LocationId))
                    _rowKeyByLocationId.Add(r.LocationId, new HashSet<string>());
                if (!_rowKeyByLocationId[r.LocationId].Contains(r.DictionaryKey))
                    _rowKeyByLocationId[r.LocationId].Add(r.DictionaryKey);
                _vmDataSource.Add(r);
            }
        }

        /// <summary>
        /// Ottiene riga fx per chiave
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public RowFunctionBaseViewModel GetRowByKey(string key)
        {
            // An unknown key yields null rather than throwing.
            if (!_rowCacheByKey.ContainsKey(key))
                return null;

            return _rowCacheByKey[key];
        }

        /// <summary>
        /// Scans the whole primary store rather than the location index.
        /// </summary>
        public IEnumerable<RowFunctionViewModel> GetRowByLocation(int locationId)
        {
            List<RowFunctionViewModel> rows = new List<RowFunctionViewModel>();

            foreach (var rowBase in _rowCacheByKey)
            {
                var row = rowBase.Value as RowFunctionViewModel;

                if (row != null)
                    rows.Add(row);
            }
            // Returns null when the cache holds no top-level rows at all, but an empty sequence
            // when rows exist and none match locationId. The filter is deferred and runs over the
            // copied list.
            return !rows.Any() ? null : rows.Where(o => o.LocationId == locationId);
        }

        /// <summary>
        /// Restituisce il numerdi elementi contenuti al suo interno
        /// </summary>
        public int RowsCount => _rowCacheByKey.Count;

        public RowFunctionViewModel GetFirstRow()
        {
            // Returns null when the bound collection is empty.
            return _vmDataSource.Take(1).FirstOrDefault();
        }

        public IPredefinedFunctionRowBuilder GetRowBuilderByFxId(int fxId)
        {
            // Returns null when no builder has been cached for fxId.
            if (!_rowBuilders.ContainsKey(fxId))
                return null;
            return _rowBuilders[fxId];
        }

        public IEnumerable<SubRowFunctionConsumedSignalViewModel> GetRowsByConsumedSignalId(int consumesSignalId)
        {
            // Keys are matched by substring against the fragment built from the signal id. ToList
            // copies the matching keys before the loop reads the dictionary.
            string stringSubKey = DictionaryKeyBuilder.GetKeyLiveConsumedSignal(consumesSignalId);
            var results = new List<SubRowFunctionConsumedSignalViewModel>();
            foreach (var k in _rowConsumedSignal.Keys.Where(k => k.Contains(stringSubKey)).ToList())
            {
                var subVm = _rowConsumedSignal[k];
                if (subVm != null)
                    results.Add(subVm);
            }
            return results;
        }

        /// <summary>
        /// Ripulisce cache
        /// </summary>
        public void Clear()
        {
            // Empties every index and the bound collection; builders are dropped too, so they are
            // re-created on next use.
            _rowBuilders.Clear();
            _rowCacheByKey.Clear();
            _rowConsumedSignal.Clear();
            _rowKeyByLocationId.Clear();
            _rowKeyByProviderIdAndSignalId.Clear();
            _vmDataSource.Clear();
        }

        /// <summary>
        /// Exposes the live primary dictionary itself, so edits through it do not reach the
        /// secondary indexes or the bound collection.
        /// </summary>
        public Dictionary<string, RowFunctionBaseViewModel> RawCache
        {
            get
            {
                return _rowCacheByKey;
            }
        }

        internal void DisableNotifications()
        {
            // Call before bulk adds or removals and pair it with EnableNotifications.
            _vmDataSource.IsNotificationEnabled = false;
        }

        internal void EnableNotifications()
        {
            _vmDataSource.IsNotificationEnabled = true;
            // Notifications come back on first, then the collection refreshes its bindings once
            // for all changes made while they were off.
            _vmDataSource.RefreshBoundData();
        }

        public RowFunctionViewModel GetRowVmAndCacheRowBuilder(FnBase fxModelAsPrefefinedFx)
        {
            // Functions with this part number get no row, and no builder is cached for them.
            if (fxModelAsPrefefinedFx.RawFunction.PartNumber == "FN__BusDiagnostic")
                return null;
            // A cached builder is reused for the same RawFunction.UId. The returned row is not
            // stored here; adding it is a separate step through AddRowFunction.
            if (_rowBuilders.ContainsKey(fxModelAsPrefefinedFx.RawFunction.UId))
                return _rowBuilders[fxModelAsPrefefinedFx.RawFunction.UId].GetRowFunctionViewModel(fxModelAsPrefefinedFx);
            // The factory picks the builder from the function model; the ContainsKey check above
            // keeps the following Add from meeting a duplicate key.
            var builder = PredefinedFunctionRowBuilderFactory.GetBuilder(fxModelAsPrefefinedFx);
            _rowBuilders.Add(fxModelAsPrefefinedFx.RawFunction.UId, builder);
            return builder.GetRowFunctionViewModel(fxModelAsPrefefinedFx);
        }

        /// <summary>
        /// Removes one entry. A top-level row is also detached from the location index and the
        /// bound collection, while the provider/signal and consumed-signal indexes are left
        /// unchanged.
        /// </summary>
        public void RemoveByKey(string key)
        {
            if (!_rowCacheByKey.ContainsKey(key))
                return;
            var rowBase = _rowCacheByKey[key];
            _rowCacheByKey.Remove(key);

            if (rowBase is RowFunctionViewModel)
            {
                var r = rowBase as RowFunctionViewModel;
                if (_rowKeyByLocationId.ContainsKey(r.LocationId))
                    _rowKeyByLocationId[r.LocationId].Remove(r.DictionaryKey);
                // Drops the location bucket once it is empty, so GetRowKeyByLocationId then
                // returns a new empty set.
                if (!_rowKeyByLocationId[r.LocationId].Any())
                    _rowKeyByLocationId.Remove(r.LocationId);
                _vmDataSource.Remove(r);
            }
        }

        internal void RemoveByFxId(int fxId)
        {
            // The top-level row key is derived from fxId; when no row is stored under it the
            // method returns without touching the other indexes.
            string rowKey = DictionaryKeyBuilder.GetKeyFxPrefix(fxId);
            if (!_rowCacheByKey.ContainsKey(rowKey))
                return;

            var row = _rowCacheByKey[rowKey] as RowFunctionViewModel;

            // Each child collection of the top-level row is walked and its keys are removed from
            // the primary store, skipping keys not present.
            foreach (var r in row.AdditionalStates)
            {
                if (_rowCacheByKey.ContainsKey(r.DictionaryKey))
                    _rowCacheByKey.Remove(r.DictionaryKey);
            }

            foreach (var r in row.ConsumedSignals)
            {
                if (_rowCacheByKey.ContainsKey(r.DictionaryKey))
                    _rowCacheByKey.Remove(r.DictionaryKey);
            }

            foreach (var r in row.Parameters)
            {
                if (_rowCacheByKey.ContainsKey(r.DictionaryKey))
                    _rowCacheByKey.Remove(r.DictionaryKey);
            }

            foreach (var r in row.FunctionStates)
            {
                if (_rowCacheByKey.ContainsKey(r.DictionaryKey))
                    _rowCacheByKey.Remove(r.DictionaryKey);
            }


            // Drops the provider bucket keyed by this function's id, which holds its state,
            // additional-state and parameter entries. Consumed-signal entries indexed under other
            // provider ids remain.
            _rowKeyByProviderIdAndSignalId.Remove(row.FxId);
            _rowCacheByKey.Remove(rowKey);

            // The location bucket is removed once its last key goes, as in RemoveByKey.
            if (_rowKeyByLocationId.ContainsKey(row.LocationId))
            {
                _rowKeyByLocationId[row.LocationId].Remove(row.DictionaryKey);
                if (!_rowKeyByLocationId[row.LocationId].Any())
                    _rowKeyByLocationId.Remove(row.LocationId);
            }
            _vmDataSource.Remove(row);

            // Removing the builder makes the next GetRowVmAndCacheRowBuilder call for this id
            // create a new one.
            if (_rowBuilders.ContainsKey(fxId))
                _rowBuilders.Remove(fxId);
        }

        /// <summary>
        /// Both levels are created on demand, and a key already present is not added twice. For
        /// example, adding (7, 12, "k") twice leaves one "k" under provider 7 and id 12.
        /// </summary>
        internal void AddKeyByProviderIdAndSignalId(int providerId, int signalId, string rowKey)
        {
            if (!_rowKeyByProviderIdAndSignalId.ContainsKey(providerId))
                _rowKeyByProviderIdAndSignalId.Add(providerId, new Dictionary<int, HashSet<string>>());

            if (!_rowKeyByProviderIdAndSignalId[providerId].ContainsKey(signalId))
                _rowKeyByProviderIdAndSignalId[providerId].Add(signalId, new HashSet<string>());

            if (!_rowKeyByProviderIdAndSignalId[providerId][signalId].Contains(rowKey))
                _rowKeyByProviderIdAndSignalId[providerId][signalId].Add(rowKey);
        }

        /// <summary>
        /// Returns the live HashSet when found, so changing the result changes the index; an
        /// unknown provider or signal gets a new empty set.
        /// </summary>
        internal IEnumerable<string> GetRowKeyByProviderIdAndSignalId(int providerId, int signalId)
        {
            if (!_rowKeyByProviderIdAndSignalId.ContainsKey(providerId))
                return new HashSet<string>();

            if (!_rowKeyByProviderIdAndSignalId[providerId].ContainsKey(signalId))
                return new HashSet<string>();

            return _rowKeyByProviderIdAndSignalId[providerId][signalId];
        }

        /// <summary>
        /// Returns the live location bucket, or a new empty set for an unknown location.
        /// </summary>
        internal IEnumerable<string> GetRowKeyByLocationId(int locationId)
        {
            if (!_rowKeyByLocationId.ContainsKey(locationId))
                return new HashSet<string>();

            return _rowKeyByLocationId[locationId];
        }

        /// <summary>
        /// Removes only the index bucket; the rows stay in the other maps and in the bound
        /// collection.
        /// </summary>
        internal void RemoveKeysByProviderId(int providerId)
        {
            if (!_rowKeyByProviderIdAndSignalId.ContainsKey(providerId))
                return;
            _rowKeyByProviderIdAndSignalId.Remove(providerId);
        }

        /// <summary>
        /// Each key indexed under providerId is looked up in the consumed-signal map, so keys of
        /// state or parameter rows are skipped. The HashSet lists a row reached through several
        /// signal ids only once.
        /// </summary>
        internal IEnumerable<SubRowFunctionConsumedSignalViewModel> GetConsumedSignalRowByProviderId(int providerId)
        {
            HashSet<SubRowFunctionConsumedSignalViewModel> result = new HashSet<SubRowFunctionConsumedSignalViewModel>();

            if (!_rowKeyByProviderIdAndSignalId.ContainsKey(providerId))
                return result;

            foreach (var cs in _rowKeyByProviderIdAndSignalId[providerId])
            {
                foreach (var key in cs.Value)
                {
                    if (!_rowConsumedSignal.ContainsKey(key))
                        continue;
                    var row = _rowConsumedSignal[key];
                    if (row == null)
                        continue;
                    result.Add(row);
                }
            }
            return result;
        }
    }
}
