/*
 * Keeps an observable list of row view models together with three lookup indexes, so rows can be
 * found by module id, submaster id or location id without scanning the list. Add puts a row into
 * every index and appends it to the list once per module id. RemoveByModuleId and Clear undo this
 * in both places. The submaster and location indexes hold only module ids, and reads resolve those
 * ids through the module-id dictionary, so every id in those sets must also be a key there.
 * UpdateByModuleId lets a row refresh itself and then moves its id to the new location set if the
 * location changed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FENTATIA.UI.Common;

namespace FENTATIA.UI.MainViewsV2.ViewModules {
    /// <summary>
    /// Cache internally the ModuleViewModels by SubMasterId (as key) and
    /// a list of ModuleViewModel.Id (as value).
    /// </summary>
    internal class RowModuleCache {
        //List to add and remove rows in the actual data
        private readonly AsyncObservableCollection<RowModuleViewModel> _vmDataSource;

        //Cache helper for fast retrival of items
        private readonly Dictionary<int, RowModuleViewModel> _rowCacheByModuleId;
        private readonly Dictionary<int, HashSet<int>> _rowCacheBySubmasterId;
        private readonly Dictionary<int, HashSet<int>> _rowCacheByLocationId;

        public RowModuleCache(AsyncObservableCollection<RowModuleViewModel> vmDataSource) {
            _vmDataSource = vmDataSource;
            _rowCacheByModuleId = new Dictionary<int, RowModuleViewModel>();
            _rowCacheBySubmasterId = new Dictionary<int, HashSet<int>>();
            _rowCacheByLocationId = new Dictionary<int, HashSet<int>>();
        }

        /// <summary>
        /// Repeated ids are ignored by the sets. A second row with an already cached Id is neither
        /// stored nor added to the list, so the first object stays. Its id may still be added to
        /// the new row's SMId and LocationId sets.
        /// </summary>
        public void Add(RowModuleViewModel row) {
            if (!_rowCacheBySubmasterId.ContainsKey(row.SMId)) {
                _rowCacheBySubmasterId.Add(row.SMId, new HashSet<int>());
            }
            if (!_rowCacheBySubmasterId[row.SMId].Contains(row.Id)) {
                _rowCacheBySubmasterId[row.SMId].Add(row.Id);
            }

            AddToRowCacheByLocationId(row.LocationId, row.Id);

            if (!_rowCacheByModuleId.ContainsKey(row.Id)) {
                _rowCacheByModuleId.Add(row.Id, row);
                _vmDataSource.Add(row);
            }
        }

        private void AddToRowCacheByLocationId(Int32 moduleLocationId, int rowId) {
            if (!_rowCacheByLocationId.ContainsKey(moduleLocationId)) {
                _rowCacheByLocationId.Add(moduleLocationId, new HashSet<int>());
            }
            if (!_rowCacheByLocationId[moduleLocationId].Contains(rowId)) {
                _rowCacheByLocationId[moduleLocationId].Add(rowId);
            }
        }

        /// <summary>
        /// Builds a new set on each call, so callers can change it without touching the cache. An
        /// unknown submaster id gives an empty set, not null.
        /// </summary>
        public IEnumerable<RowModuleViewModel> GetBySubmasterId(int subMasterId) {
            HashSet<RowModuleViewModel> vmBySubMaster = new HashSet<RowModuleViewModel>();
            if (!_rowCacheBySubmasterId.ContainsKey(subMasterId)) {
                return vmBySubMaster;
            }
            foreach (var moduleId in _rowCacheBySubmasterId[subMasterId]) {
                vmBySubMaster.Add(_rowCacheByModuleId[moduleId]);
            }
            return vmBySubMaster;
        }

        public RowModuleViewModel GetByModuleId(int moduleId) {
            if (!_rowCacheByModuleId.ContainsKey(moduleId)) {
                return null;
            }
            return _rowCacheByModuleId[moduleId];
        }

        /// <summary>
        /// Works like GetBySubmasterId: a fresh set each call, and an empty one for an unknown
        /// location id.
        /// </summary>
        public IEnumerable<RowModuleViewModel> GetByLocationId(int localtionId) {
            HashSet<RowModuleViewModel> vmByLocationId = new HashSet<RowModuleViewModel>();
            if (!_rowCacheByLocationId.ContainsKey(localtionId)) {
                return vmByLocationId;
            }
            foreach (var moduleId in _rowCacheByLocationId[localtionId]) {
                vmByLocationId.Add(_rowCacheByModuleId[moduleId]);
            }
            return vmByLocationId;
        }

        public void UpdateByModuleId(int moduleId) {
            var row = GetByModuleId(moduleId);
            if (row == null) {
                return;
            }
            // The location is read before the update because the row may change its own
            // LocationId. The old value is needed to find the set to remove the id from, and that
            // set exists because Add created it. For example, a row moving from location 3 to 5
            // leaves set 3 and joins set 5, and set 3 stays in the index even if it becomes empty.
            int oldLocationId = row.LocationId;
            row.UpdateFromBoundModule(this, moduleId); // Update value!!!
            if (row.LocationId != oldLocationId) {
                _rowCacheByLocationId[oldLocationId].Remove(row.Id);
                AddToRowCacheByLocationId(row.LocationId, row.Id);
            }
        }

        public void RemoveByModuleId(int moduleId) {
            if (!_rowCacheByModuleId.ContainsKey(moduleId)) {
                return;
            }
            RowModuleViewModel row = _rowCacheByModuleId[moduleId];
            // Every set is scanned rather than only the row's own keys, so the id goes even from a
            // set that no longer matches the row's current SMId or LocationId. Emptied sets stay
            // as keys.
            foreach (var ids in _rowCacheBySubmasterId.Values) {
                ids.Remove(moduleId);
            }
            foreach (var ids in _rowCacheByLocationId.Values) {
                ids.Remove(moduleId);
            }
            _rowCacheByModuleId.Remove(moduleId);

            _vmDataSource.Remove(row);
        }

        public void Clear() {
            _rowCacheBySubmasterId.Clear();
            _rowCacheByModuleId.Clear();
            _rowCacheByLocationId.Clear();
            _vmDataSource.Clear();
        }

        /// <summary>
        /// Only flips the collection's flag. EnableNotifications sets it back and then calls
        /// RefreshBoundData.
        /// </summary>
        internal void DisableNotifications() {
            _vmDataSource.IsNotificationEnabled = false;
        }

        internal void EnableNotifications() {
            _vmDataSource.IsNotificationEnabled = true;
            _vmDataSource.RefreshBoundData();
        }

        /// <summary>
        /// Returns the first row in list order, or null when the list is empty.
        /// </summary>
        public RowModuleViewModel GetFirstRow() {
            return _vmDataSource.Take(1).FirstOrDefault();
        }

        /// <summary>
        /// Counts cached module ids, which match the rows that Add appended to the list.
        /// </summary>
        public int RowsCount {
            get {
                return _rowCacheByModuleId.Count;
            }
        }

    }
}
