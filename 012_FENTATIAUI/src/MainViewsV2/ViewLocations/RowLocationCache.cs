/*
 * Caches location rows by id and adds each new row to the observable collection the view binds to.
 * For every row id it also keeps a set of descendant location ids. That set is built from the
 * bound location tree when the row is added, then patched on later adds, parent changes and
 * removals. Row ids key both maps and are matched against location UIds, so the two share one id
 * space. DisableNotifications and EnableNotifications bracket bulk changes, so the bound
 * collection refreshes once at the end.
 */
using System.Collections.Generic;
using System.Linq;
using FENTATIA.Model.Common;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Interfaces;
using FENTATIA.UI.Common;

namespace FENTATIA.UI.MainViewsV2.ViewLocations
{
    internal class RowLocationCache
    {
        private readonly AsyncObservableCollection<RowLocationViewModel> _vmDataSource;

        private readonly Dictionary<int, RowLocationViewModel> _rowCacheByRowId;
        /// <summary>
        /// For a location row this holds the ids of its whole subtree, including its own id; any
        /// other row gets an empty set.
        /// </summary>
        private readonly Dictionary<int, HashSet<int>> _leafsByRowId;

        internal RowLocationCache(AsyncObservableCollection<RowLocationViewModel> vmDataSource)
        {
            _vmDataSource = vmDataSource;
            _rowCacheByRowId = new Dictionary<int, RowLocationViewModel>();
            _leafsByRowId = new Dictionary<int, HashSet<int>>();
        }
        public void Add(RowLocationViewModel row)
        {
            var leafsById = new HashSet<int>();
            // A duplicate id keeps its existing set, which is not recomputed.
            if (!_leafsByRowId.ContainsKey(row.Id))
            {
                if (row.IsLocation)
                {
                    GetChildLocationsId(row.BoundLocation, ref leafsById);

                    // Pushes the new subtree into every ancestor that is already cached, so an
                    // ancestor added earlier also covers locations added after it. Example: adding
                    // 5 with leaf 7 under cached row 1 gives 5 the set {5, 7} and adds 5 and 7 to
                    // the set of 1.
                    var parentLoc = row.BoundLocation.Parent;
                    while (parentLoc != null)
                    {
                        if (_leafsByRowId.ContainsKey(parentLoc.UId))
                        {
                            HashSet<int> parentList = _leafsByRowId[parentLoc.UId];
                            foreach (var leaf in leafsById)
                            {
                                parentList.Add(leaf);
                            }
                        }

                        parentLoc = parentLoc.Parent;
                    }
                }

                _leafsByRowId.Add(row.Id, leafsById);
            }

            // Only the first row with a given id reaches the cache and the bound collection.
            if (!_rowCacheByRowId.ContainsKey(row.Id))
            {
                _rowCacheByRowId.Add(row.Id, row);
                _vmDataSource.Add(row);
            }
        }
        public RowLocationViewModel GetByLocationId(int locationId)
        {
            if (!_rowCacheByRowId.ContainsKey(locationId)) return null;
            return _rowCacheByRowId[locationId];
        }

        public IEnumerable<RowLocationViewModel> GetByParentId(int parentId)
        {
            var rows = new HashSet<RowLocationViewModel>();

            if (!_leafsByRowId.ContainsKey(parentId)) return rows;

            foreach (var leaf in _leafsByRowId[parentId])
            {
                rows.Add(_rowCacheByRowId[leaf]);
            }

            return rows;
        }
        /// <summary>
        /// Refreshes the row from its element, and if that changed its parent, moves its id from
        /// the old parent's set to the new one; both parents must already have sets.
        /// </summary>
        public void UpdateByElementId(int elementId)
        {
            if (!_rowCacheByRowId.ContainsKey(elementId)) return;

            RowLocationViewModel row = _rowCacheByRowId[elementId];
            var preParentId = row.ParentId;
            row.UpdateFromBoundElement(elementId);
            if (preParentId != row.ParentId)
            {
                _leafsByRowId[preParentId].Remove(row.Id);
                _leafsByRowId[row.ParentId].Add(row.Id);
            }
        }
        public void RemoveByLocatonId(int locationId)
        {
            if (!_rowCacheByRowId.ContainsKey(locationId)) return;

            RowLocationViewModel row = _rowCacheByRowId[locationId];

            if (_leafsByRowId.ContainsKey(row.ParentId))
            {
                _leafsByRowId[row.ParentId].Remove(locationId);
            }

            _vmDataSource.Remove(row);
            _rowCacheByRowId.Remove(locationId);
            _leafsByRowId.Remove(locationId);
            // The id is stripped from every remaining set because ancestors further up hold it
            // too, not just the direct parent.
            foreach (var leafs in _leafsByRowId.Values)
            {
                leafs.Remove(locationId);
            }

        }
        public void Clear()
        {
            _rowCacheByRowId.Clear();
            _vmDataSource.Clear();
            _leafsByRowId.Clear();
        }

        internal void DisableNotifications()
        {
            _vmDataSource.IsNotificationEnabled = false;
        }
        /// <summary>
        /// Turns notifications back on and refreshes the binding once to cover changes made while
        /// they were off.
        /// </summary>
        internal void EnableNotifications()
        {
            _vmDataSource.IsNotificationEnabled = true;
            _vmDataSource.RefreshBoundData();
        }
        public bool IsNotificationEnabled => _vmDataSource.IsNotificationEnabled;
        public IEnumerable<RowLocationViewModel> GetRows()
        {
            // Returns a copy, so callers can change the cache while enumerating the result.
            return _rowCacheByRowId.Values.ToList();
        }

        /// <summary>
        /// Depth-first walk that adds the starting location and every location below it; a null or
        /// empty Leafs ends a branch.
        /// </summary>
        private static void GetChildLocationsId(ILocation startingLocation, ref HashSet<int> locIds)
        {
            locIds.Add(startingLocation.UId);

            if (startingLocation.Leafs != null && startingLocation.Leafs.Any())
            {
                foreach (ILocation loc in startingLocation.Leafs)
                {
                    GetChildLocationsId(loc, ref locIds);
                }
            }
        }

        public IEnumerable<RowLocationViewModel> GetLeafs(int locationId)
        {
            var rows = new HashSet<RowLocationViewModel>();

            if (!_leafsByRowId.ContainsKey(locationId)) return rows;

            foreach (var leafId in _leafsByRowId[locationId])
            {
                // Ids in a set may have no cached row, for example descendants that were never
                // added, and those are skipped.
                if (_rowCacheByRowId.ContainsKey(leafId))
                    rows.Add(_rowCacheByRowId[leafId]);
            }

            return rows;
        }

        public int RowsCount => _rowCacheByRowId.Count;

        public RowLocationViewModel GetFirstRow()
        {
            // First row in bound-collection order, or null when the collection is empty.
            return _vmDataSource.Take(1).FirstOrDefault();
        }
    }
}
