/*
 * Node of a named location tree: each node knows its parent and keeps a list of child leaves with
 * unique names. UriPath rebuilds a node's path by walking up through its parents. Reset tears the
 * tree down from the leaves upward. LocationHelper calls GetLeafWithName and AddLeaf to find or
 * attach children while it resolves paths.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using FENTATIA.Model.Interfaces;

namespace FENTATIA.Model.Management.Import.Network.Object
{
    public class RowLocation : IResettable
    {
        #region Constructors

        public RowLocation()
        {
            this.Leafs = new List<RowLocation>();
        }

        #endregion

        #region Properties

        /// <summary>
        ///     Gets or sets the parent location.
        /// </summary>
        public RowLocation ParentLocation { get; set; }

        /// <summary>
        ///     Gets or sets the uid.
        /// </summary>
        public int? Id { get; set; }

        /// <summary>
        ///     Gets or sets the location path.
        /// </summary>
        public string LocationPath { get; set; }

        /// <summary>
        ///     Gets or sets the name.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        ///     Gets the uri path 'Plant/Rack'
        /// </summary>
        public Uri UriPath
        {
            get
            {
                var build = this;
                var sb = new StringBuilder();
                var rootLocation = new Uri("cfg://locs");
                while (build != null)
                {
                    sb.Insert(0, build.Name);
                    sb.Insert(0, '/');
                    build = build.ParentLocation;
                }

                var result = sb.Remove(0, 1).ToString();
                return new Uri(rootLocation, result);
            }
        }

        /// <summary>
        ///     Gets the list of the located locations.
        /// </summary>
        public IList<RowLocation> Leafs { get; private set; }

        #endregion

        #region Methods

        public void Reset()
        {
            Reset(this);
        }

        /// <summary>
        /// Depth-first: the children are emptied first, so when the loop below runs, each leaf has
        /// no leaves of its own and passes RemoveLeaf's guard.
        /// </summary>
        private static void Reset(RowLocation rowLocationToReset)
        {
            foreach (var leaf in rowLocationToReset.Leafs)
            {
                Reset(leaf);
            }

            while (rowLocationToReset.Leafs.Count > 0)
            {
                rowLocationToReset.RemoveLeaf(rowLocationToReset.Leafs[0]);
            }
        }

        /// <summary>
        /// Refuses to detach a node that still has children; Reset relies on clearing them
        /// beforehand.
        /// </summary>
        private void RemoveLeaf(RowLocation rowLocationToRemove)
        {
            // do not remove if has leaf
            if (rowLocationToRemove.Leafs.Any())
            {
                return;
            }

            if(this.Leafs.Contains(rowLocationToRemove))
            this.Leafs.Remove(rowLocationToRemove);
        }

        /// <summary>
        /// Names must be unique among siblings under case-sensitive ordinal comparison; a duplicate
        /// is not added and false is returned.
        /// </summary>
        internal bool AddLeaf(RowLocation rowLocation)
        {
            if (this.Leafs.Any(r => r.Name.Equals(rowLocation.Name)))
            {
                return false;
            }

            this.Leafs.Add(rowLocation);
            return true;
        }

        internal RowLocation GetLeafWithName(string leafName)
        {
            var leafs = this.Leafs;
            if(leafs==null)
                return null;

            // Returns the first child whose name equals leafName exactly, or null when none does.
            return leafs.FirstOrDefault(l => l.Name.Equals(leafName));
        }

        #endregion
    }
}
