/*
 * Keeps the signal rows shown by a view in an observable collection, with dictionary indexes by
 * signal id, provider id and location id so that live events can find rows quickly. The provider
 * and location indexes store row ids that must resolve through the signal-id dictionary. A
 * provider-to-main-status map redirects lookups of a provider id to that provider's main-status
 * row. DisableNotifications and EnableNotifications bracket bulk changes so the bound collection
 * refreshes once.
 */
using System.Collections.Generic;
using System.Linq;
using FENTATIA.UI.Common;

namespace FENTATIA.UI.MainViewsV2.ViewSignals
{
    internal class RowSignalCache
    {
        private readonly AsyncObservableCollection<RowSignalViewModel> _vmDataSource;
        /// <summary>
        /// Primary store: every id held in the provider and location lists must be a key here, or
        /// the lookups below throw.
        /// </summary>
        private readonly Dictionary<int, RowSignalViewModel> _rowCacheBySignalId;
        private readonly Dictionary<int, List<int>> _rowCacheByProviderId;
        private readonly Dictionary<int, List<int>> _rowCacheByLocationId;
        /// <summary>
        /// Maps a provider id to the id of its first row flagged IsProviderManiStatus; later
        /// flagged rows of the same provider are not recorded.
        /// </summary>
        private readonly Dictionary<int, int> _fxMainStatusMapper;

        internal RowSignalCache(AsyncObservableCollection<RowSignalViewModel> vmDataSource)
        {
            _vmDataSource = vmDataSource;

            _rowCacheBySignalId = new Dictionary<int, RowSignalViewModel>();
            _rowCacheByProviderId = new Dictionary<int, List<int>>();
            _rowCacheByLocationId = new Dictionary<int, List<int>>();
            _fxMainStatusMapper = new Dictionary<int, int>();
        }

        /// <summary>
        /// Provider and location indexes are updated even when the row id is already cached, but
        /// only the first row with a given id is stored and added to the collection.
        /// </summary>
        public void Add(RowSignalViewModel row)
        {
            if (!_rowCacheByProviderId.ContainsKey(row.ProviderId))
            {
                _rowCacheByProviderId.Add(row.ProviderId, new List<int>());
            }

            if (!_rowCacheByProviderId[row.ProviderId].Contains(row.Id))
            {
                _rowCacheByProviderId[row.ProviderId].Add(row.Id);
            }

            // Example: provider 5 adding main-status row 42 records {5: 42}, so GetBySignalId(5)
            // returns row 42.
            if (row.IsProviderManiStatus && !_fxMainStatusMapper.ContainsKey(row.ProviderId))
            {
                _fxMainStatusMapper.Add(row.ProviderId, row.Id);
            }

            AddToRowCacheByLocationId(row.ProviderLocationId, row.Id);

            if (!_rowCacheBySignalId.ContainsKey(row.Id))
            {
                _rowCacheBySignalId.Add(row.Id, row);
                _vmDataSource.Add(row);
            }
        }

        private void AddToRowCacheByLocationId(int providerLocationId, int rowId)
        {
            if (!_rowCacheByLocationId.ContainsKey(providerLocationId))
            {
                _rowCacheByLocationId.Add(providerLocationId, new List<int>());
            }

            if (!_rowCacheByLocationId[providerLocationId].Contains(rowId))
            {
                _rowCacheByLocationId[providerLocationId].Add(rowId);
            }
        }

        /// <summary>
        /// Returns an empty set for an unknown provider; the HashSet collapses duplicates and gives
        /// no order.
        /// </summary>
        public IEnumerable<RowSignalViewModel> GetByProviderId(int providerId)
        {
            var results = new HashSet<RowSignalViewModel>();
            if (!_rowCacheByProviderId.ContainsKey(providerId))
            {
                return results;
            }

            foreach (var rowId in _rowCacheByProviderId[providerId])
            {
                results.Add(_rowCacheBySignalId[rowId]);
            }

            return results;
        }

        public RowSignalViewModel GetBySignalId(int signalId)
        {
            var queryId = signalId;
            // The map is checked first, so an id that is a mapped provider id resolves to that
            // provider's main-status row rather than to a row with the same id.
            if (_fxMainStatusMapper.ContainsKey(signalId))
            {
                queryId = _fxMainStatusMapper[signalId];
            }

            return !_rowCacheBySignalId.ContainsKey(queryId)
                ? null
                : _rowCacheBySignalId[queryId];
        }

        /// <summary>
        /// The row is refreshed with the id passed in, which for a redirected provider id is the
        /// provider id, not row.Id.
        /// </summary>
        public void UpdateBySignalId(int signalId)
        {
            var row = GetBySignalId(signalId);

            if (row == null)
            {
                return;
            }

            // The location is captured before the refresh because the refresh can move the row,
            // and the location index must drop the old entry.
            var prevLocationId = row.ProviderLocationId;
            row.UpdateFromBoundSignal(signalId);

            if (row.ProviderLocationId != prevLocationId)
            {
                _rowCacheByLocationId[prevLocationId].Remove(row.Id);
                AddToRowCacheByLocationId(row.ProviderLocationId, row.Id);
            }
        }

        public IEnumerable<RowSignalViewModel> GetByLocationId(int localtionId)
        {
            var results = new HashSet<RowSignalViewModel>();
            if (!_rowCacheByLocationId.ContainsKey(localtionId))
            {
                return results;
            }

            foreach (var signalId in _rowCacheByLocationId[localtionId])
            {
                results.Add(_rowCacheBySignalId[signalId]);
            }

            return results;
        }

        public void RemoveBySignalId(int signalId)
        {
            if (!_rowCacheBySignalId.ContainsKey(signalId))
            {
                return;
            }

            // Reverse lookup of the provider mapped to this row. With no match, FirstOrDefault
            // yields a default pair whose key is 0.
            var invertedData = _fxMainStatusMapper.FirstOrDefault(m => m.Value == signalId);
            var extJdmId = invertedData.Key;
            if (_fxMainStatusMapper.ContainsKey(extJdmId))
            {
                _fxMainStatusMapper.Remove(extJdmId);
            }

            var row = _rowCacheBySignalId[signalId];
            _rowCacheBySignalId.Remove(signalId);

            var providerId = row.ProviderId;
            var providerLocationId = row.ProviderLocationId;

            // Add always creates both lists for the row's provider and location, so these indexers
            // find them.
            _rowCacheByProviderId[providerId].Remove(signalId);
            _rowCacheByLocationId[providerLocationId].Remove(signalId);

            _vmDataSource.Remove(row);
        }

        /// <summary>
        /// Leaves the notification state as it is; the collection clear is reported only if
        /// notifications are on.
        /// </summary>
        public void Clear()
        {
            _rowCacheBySignalId.Clear();
            _rowCacheByProviderId.Clear();
            _rowCacheByLocationId.Clear();
            _fxMainStatusMapper.Clear();
            _vmDataSource.Clear();
        }

        internal void DisableNotifications()
        {
            _vmDataSource.IsNotificationEnabled = false;
        }

        /// <summary>
        /// Re-enabling also refreshes the bound data so views pick up the changes made while muted;
        /// each DisableNotifications needs this matching call.
        /// </summary>
        internal void EnableNotifications()
        {
            _vmDataSource.IsNotificationEnabled = true;
            _vmDataSource.RefreshBoundData();
        }
    }
}
