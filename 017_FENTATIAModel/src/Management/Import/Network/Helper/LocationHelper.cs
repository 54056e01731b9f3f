/*
 * Builds a tree of RowLocation nodes from plant/rack style name sequences, so rows naming the same
 * path share one node. A shared Instance is created in the static constructor, and the public
 * constructor still allows separate trees. GetRowLocation walks the names down from a fixed root,
 * creating the missing children and counting each creation. Reset clears the tree and the counter
 * together.
 */
using System.Collections.Generic;
using System.Linq;

using FENTATIA.Model.Extensions;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Management.Import.Network.Object;

namespace FENTATIA.Model.Management.Import.Network.Helper
{
    /// <summary>
    /// Helper for Location path management. 
    /// </summary>
    public class LocationHelper : IResettable
    {
        public static LocationHelper Instance { get; }

        static LocationHelper()
        {
            if (Instance == null)
            {
                Instance = new LocationHelper();
            }
        }


        #region Fields
        private readonly RowLocation _root;
        /// <summary>
        /// Number of nodes created under the root since construction or the last Reset; the root
        /// itself is not counted.
        /// </summary>
        private int _countRowLocation;

        #endregion

        #region Constructors


        /// <summary>
        /// Initializes a new instance of the <see cref="LocationHelper" /> class.
        /// </summary>
        public LocationHelper()
        {
            _root = new RowLocation() { ParentLocation = null, Name = "Root" };
        }

        #endregion

        /// <summary>
        ///     Provides a location path (Plant/Rack).
        /// </summary>
        /// <param name="locationArray">The Plant/Rack.</param>
        /// <returns>The location path.</returns>
        public RowLocation GetRowLocation(string[] locationArray)
        {
            // An empty name sequence maps to the root node itself.
            if (locationArray.Any())
            {
                return AddRowLocation(locationArray, _root);
            }

            return this._root;
        }

        /// <summary>
        /// Resolves the first name under currentLocationNode, then recurses on the remaining names
        /// from that child. Example on an empty tree: [Plant, Rack] creates Plant and Rack, so the
        /// count is 2; [Plant, Rack2] then reuses Plant and creates only Rack2, so the count is 3.
        /// </summary>
        private RowLocation AddRowLocation(string[] locationArray, RowLocation currentLocationNode)
        {
            var name = locationArray[0];
            var childLocation = currentLocationNode.GetLeafWithName(name);

            // Holds every name after the first; the recursion stops once the last name has been
            // handled.
            var newLocationArray = new string[locationArray.Length - 1];

            for (var i = 1; i < locationArray.Length; i++)
            {
                newLocationArray[i - 1] = locationArray[i];
            }

            // add child Location
            if (childLocation == null)
            {
                var newChild = new RowLocation { Name = name, ParentLocation = currentLocationNode };

                currentLocationNode.AddLeaf(newChild);

                childLocation = newChild;

                _countRowLocation++;
            }

            if (locationArray.Length > 1)
            {
                return AddRowLocation(newLocationArray, childLocation);
            }

            return childLocation;
        }

        /// <summary>
        /// Returns a new unnamed, parentless node that holds the root's current children; those
        /// children keep the internal root as ParentLocation, so their UriPath still starts with
        /// the Root segment.
        /// </summary>
        public RowLocation GetRowLocationRoot()
        {
            var locations = this._root.Leafs.ToList();

            var location = new RowLocation();

            location.Leafs.AddRange(locations);

            return location;
        }

        public int GetCountRowLocations()
        {
            return this._countRowLocation;
        }

        /// <summary>
        /// Reset data about generated RowLocation.
        /// </summary>
        public void Reset()
        {
            _countRowLocation = 0;
            _root.Reset();
        }
    }
}
