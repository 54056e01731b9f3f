/*
 * A location node in a tree: each location keeps one parent reference and an observable collection
 * of child locations, and raises property-change notifications for binding. Adding a leaf rejects
 * a duplicate UId and points the child's Parent at this node; removal detaches a leaf from its own
 * parent's collection. Root, path and ancestry depth are all found by walking Parent links upward
 * until a node with no parent is reached.
 */
using System;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using FENTATIA.Model.Common;
using FENTATIA.Model.Core.Locations;
using FENTATIA.Model.Exceptions;
using FENTATIA.Model.Helpers.CopyPaste;
using FENTATIA.Model.Interfaces;

namespace FENTATIA.Model.Core
{
    [DebuggerDisplay("Location UId {UId} - {PartNumber}")]
    internal class Location : AbstractElement, Interfaces.ILocation
    {
        private bool _isExpanded;

        private bool _isSelected;

        private Interfaces.ILocation _parent;

        private string _partNumber;

        
        /// <summary>
        /// Called with no arguments, C# picks this constructor over the optional-parameter one,
        /// because overload resolution prefers a candidate that omits no optional parameters.
        /// </summary>
        public Location(): base(ElementFamilies.Location__None, false, null)
        {
            PartNumber = "LC__LOC001";
            OnInit();            
        }
        
        /// <summary>
        /// Runs the parameterless constructor first, which sets the default part number and calls
        /// OnInit, and then overwrites the part number.
        /// </summary>
        public Location(string partNumber = "LC__LOC001"): this()
        {
            PartNumber = partNumber;
        }

        public Location(ElementFamilies family, int restoreUid, string part) : base(restoreUid)
        {
            PartNumber = part;
            OnInit();
            // SetLocationFamily marks NameDetails dirty, so it has to come after OnInit, which
            // creates the LocationName.
            SetLocationFamily(family);
        }

        public LocationRevision Revision
        {
            get { return base.Revision as LocationRevision; }
        }
    
        public string ParentLocationId
        {
            get
            {
                if (_parent != null)
                    return _parent.UId.ToString(CultureInfo.InvariantCulture);

                // Returned for a root location, which has no parent to report.
                return "---";
            }
        }
        
        public string FormattedLeafs
        {
            get { return OnFormattedLeafs(); }
        }

        public string PartNumber
        {
            get { return _partNumber; }
            set
            {
                if (_partNumber == value)
                    return;
                _partNumber = value;
                OnPropertyChanged(nameof(PartNumber));
            }
        }

        public bool IsRoot
        {
            get { return _parent == null; }
        }

        public bool IsLeaf
        {
            // True whenever a parent exists, so this is exactly the opposite of IsRoot; a location
            // that has children but also a parent still counts as a leaf.
            get { return _parent != null; }
        }

        public Interfaces.ILocation Root
        {
            get { return GetRoot(); }
        }

        public Interfaces.ILocation Parent
        {
            get { return _parent; }
            set
            {
                if (_parent != value)
                {
                    _parent = value;
                    OnPropertyChanged(nameof(Parent));
                }
            }
        }

        public ObservableCollection<Interfaces.ILocation> Leafs { get; set; }

        public Interfaces.ILocation this[int locationUId]
        {
            // Searches only the direct children and returns null when no child has that UId.
            get { return GetLeafLocationByUId(locationUId); }
        }

        /// <summary>
        /// graphical attribute
        /// </summary>
        public bool IsExpanded
        {
            get { return _isExpanded; }
            set
            {
                // Unlike PartNumber and Parent, these setters raise a change notification even
                // when the value is unchanged.
                _isExpanded = value;
                OnPropertyChanged(nameof(IsExpanded));
            }
        }

        /// <summary>
        /// graphical attribute
        /// </summary>
        public bool IsSelected
        {
            get { return _isSelected; }
            set
            {
                _isSelected = value;
                OnPropertyChanged(nameof(IsSelected));
            }
        }

        public void SetLocationFamily(ElementFamilies newFamily)
        {
            Family = newFamily;
            NameDetails.IsNameDirty = true;
        }

        public virtual void AddLeafLocation(Interfaces.ILocation leafLocation)
        {
            try
            {
                // Leafs has a public setter and can be replaced with null, so the collection is
                // recreated here before use.
                if (Leafs == null)
                    Leafs = new ObservableCollection<Interfaces.ILocation>();

                var leaf = GetLeafLocationByUId(leafLocation.UId);
                
                // A child with the same UId already present raises this error. The catch below
                // logs it, so the caller sees no exception and the leaf is not added.
                if (leaf != null)
                    throw new LocationsException("Location is already a Leaf", null);

                Leafs.Add(leafLocation);
                // Only the new child's Parent is set here; the Leafs collection of any earlier
                // parent is not changed.
                leafLocation.Parent = this;
                OnPropertyChanged(nameof(Leafs));
            }
            catch (Exception e)
            {
                Logger.Error("AddLeafLocation: " + e);
            }
        }

        public virtual void RemoveLeafLocation(Interfaces.ILocation leaf)
        {
            // Returns silently for a non-Location argument, which includes null from
            // RemoveLeafLocationByUId, and for a leaf without a parent.
            var leafLocation = leaf as Location;

            if (leafLocation == null)
                return;

            var leafParent = leafLocation.Parent as Location;

            if (leafParent == null)
                return;

            // The leaf is removed from its own parent's collection, which need not be this
            // location. The leaf's Parent reference is left as it was.
            leafParent.Leafs.Remove(leafLocation);
            
            OnPropertyChanged(nameof(Leafs));
        }

        public Uri LocationPath
        {
            get { return BuildLocationPath(); }
        }

        public virtual Interfaces.ILocation Copy()
        {
            return CopyStrategy.GetCopyOf(this);
        }

        protected Interfaces.ILocation GetRoot()
        {
            Interfaces.ILocation parent = this;

            // Climbs until a node has no parent; for C under B under A, the loop goes C to B to A
            // and returns A.
            while (parent.Parent != null)
                parent = parent.Parent;

            return parent;
        }

        protected Interfaces.ILocation GetLeafLocationByUId(int id)
        {
            // Uses FirstOrDefault, so it gives null when nothing matches.
            return Leafs.FirstOrDefault(location => location.UId == id);
        }

        private void OnInit()
        {
            _parent = null;
            base.Revision = new LocationRevision();
            Leafs = new ObservableCollection<Interfaces.ILocation>();

            NameDetails = new LocationName(this);
        }

        private string OnFormattedLeafs()
        {
            // Child UIds 3 and 7 give "<leafs><leaf>3</leaf><leaf>7</leaf></leafs>". An empty
            // collection gives "<leafs></leafs>".
            return Leafs.Aggregate("<leafs>",
                        (current, leaf) =>
                        current + string.Format("<leaf>{0}</leaf>", leaf.UId.ToString(CultureInfo.InvariantCulture)))
                    +
                   "</leafs>";
        }

        public void Consolidate(ElementFamilies family)
        {
        }

        public virtual void RemoveLeafLocationByUId(int id)
        {
            var selectedLeaf = GetLeafLocationByUId(id);
            RemoveLeafLocation(selectedLeaf);
        }

        private Uri BuildLocationPath()
        {
            var locationItem = (Interfaces.ILocation) this;
            var path = new StringBuilder();
            var rootUri = new Uri("cfg://locs");

            // Each step prepends "/Name" for the current node, so the ancestor names end up
            // ordered from the root down. For root A with child B, the builder holds "/A/B".
            while (locationItem != null)
            {
                path.Insert(0, locationItem.Name);
                path.Insert(0, '/');

                locationItem = locationItem.Parent;
            }

            var locationPath = path.Remove(0, 1).ToString();
     
            return new Uri(rootUri, locationPath);
        }

        public int? IsDescendantOf(Interfaces.ILocation parent)
        {
            Interfaces.ILocation leaft = this;

            int? result = null;

            int counter = -1;

            // The counter is the number of generations between this node and the matching
            // ancestor. It is 0 when the given location is the direct parent, 1 for a grandparent,
            // and stays null when no ancestor matches or this node is a root. Ancestors are
            // matched by UId, not by reference.
            while(leaft.Parent != null && result == null)
            {
                counter++;

                if (leaft.Parent.UId != parent.UId)
                    leaft = leaft.Parent;
                else
                    result = counter;

            }

            return result;
        }

        protected override void OnDispose()
        {
        }
    }
}
