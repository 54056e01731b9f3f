/*
 * Models one row of a two-level tree: a provider row, marked by a ProviderIdx of -1, owns child
 * node rows in Items, and each node points back through Parent. Most setters store a value and
 * raise OnPropertyChanged only when it changes, while ProviderIdx also announces every property
 * derived from it. A provider's IsPublished is computed from its children, so a node's IsPublished
 * setter calls the parent's RefreshIsPublished to make the provider re-announce it. Setting Name
 * also writes the name into the matching signal of the Installation singleton, looked up by UId.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Linq;

namespace FENTATIA.UI.Controls.VirtualCarPark
{
    public class RowViewModel : BaseViewModel
    {
        #region Constructor members

        /// <summary>
        /// ProviderIdx starts at 0, so a new row counts as a node until ProviderIdx is set to -1;
        /// Items starts empty, which makes a provider's IsPublished false.
        /// </summary>
        public RowViewModel()
        {
            Items = new List<RowViewModel>();
            // Both commands are already null here, so these assignments raise no notification.
            UnPublishAllTreeItemCmd = null;
            PublishAllTreeItemCmd = null;
        }

        #endregion

        #region Variables members

        private ICommand _unPublishAllTreeItemCmd;
        private ICommand _publishAllTreeItemCmd;
        private int _uid;
        private int uidOwner;
        private string _name;
        private int uidStreet;
        private int uidArea;
        private string areaName;
        private bool _isPublished;
        private int providerIdx;
        private int idx;
        private bool _isNodeExpanded;
        private string sin;
        private string _partNumber;
        private string _location;
        private string _subnet;
        private RowViewModel _parent;

        #endregion

        #region Properties

        public ICommand UnPublishAllTreeItemCmd
        {
            get => _unPublishAllTreeItemCmd;
            set
            {
                if (Equals(_unPublishAllTreeItemCmd, value))
                    return;
                _unPublishAllTreeItemCmd = value;
                OnPropertyChanged("UnPublishAllTreeItemCmd");
            }
        }

        public ICommand PublishAllTreeItemCmd
        {
            get => _publishAllTreeItemCmd;
            set
            {
                if (Equals(_publishAllTreeItemCmd, value))
                    return;
                _publishAllTreeItemCmd = value;
                OnPropertyChanged("PublishAllTreeItemCmd");
            }
        }

        /// <summary>   The item's unique identifier. </summary>
        public int UId
        {
            get => _uid;
            set
            {
                if (_uid == value)
                    return;
                _uid = value;
                OnPropertyChanged("UId");
            }
        }
        /// <summary>   The item's unique identifier of the owner. </summary>
        public int OwnerUId
        {
            get => uidOwner;
            set
            {
                if (uidOwner == value)
                    return;
                uidOwner = value;
                OnPropertyChanged("OwnerUId");
            }
        }

        /// <summary>   The item's name. </summary>
        public string Name
        {
            get => _name;

            set
            {
                // Plain string equality, which is ordinal and case-sensitive, so null and empty
                // count as different.
                if (_name != value)
                {
                    _name = value;

                    // Update entity
                    if ((Model.Installation.Installation.GetInstance()[this.UId] as Model.Interfaces.ISignal) is Model.Interfaces.ISignal isi)
                    {
                        isi.Name = value;
                        if (string.IsNullOrEmpty(value))
                            _name = isi.GetDefaultName;
                        // The stored name ends as whatever the signal reports after the write, so
                        // the row shows the entity's name rather than the raw input.
                        _name = isi.Name;
                    }

                    OnPropertyChanged("Name");
                }
            }
        }

        /// <summary>   The street's unique identifier. </summary>
        public int UIdStreet
        {
            get => uidStreet;
            set
            {
                if (uidStreet == value)
                    return;
                uidStreet = value;
                OnPropertyChanged("UIdStreet");
            }
        }
        /// <summary>   The area's unique identifier. </summary>
        public int UIdArea
        {
            get => uidArea;
            set
            {
                if (uidArea == value)
                    return;
                uidArea = value;
                OnPropertyChanged("UIdArea");
            }
        }
        /// <summary>   Name of the area. </summary>
        /// <value> Name of the area. </value>
        public string AreaName
        {
            get => areaName;
            set
            {
                if (string.Equals(areaName, value, System.StringComparison.Ordinal))
                    return;
                areaName = value;
                OnPropertyChanged("AreaName");
            }
        }

        public bool IsPublished
        {
            get
            {
                // A node answers with its own flag; a provider answers true when any child in
                // Items is published, so children false and true give true, and no children give
                // false.
                if (this.IsNode)
                    return _isPublished;
                else
                    return Items.Any(x => x.IsPublished);
            }
            set
            {
                // The flag is stored for providers too, though their getter ignores it.
                if (_isPublished != value)
                {
                    _isPublished = value;
                    // The parent is told before this row notifies, so the provider's computed
                    // value is re-announced even though the provider's own setter never ran.
                    if (this.Parent != null)
                        this.Parent.RefreshIsPublished();
                    OnPropertyChanged("IsPublished");
                }
            }
        }

        public int ProviderIdx
        {
            get => providerIdx;
            set
            {
                if (providerIdx == value)
                    return;
                providerIdx = value;
                // IsNode, IsProvider, Parent, both visibilities and IsPublished all derive from
                // ProviderIdx, so each is announced when it changes.
                OnPropertyChanged("IsNode");
                OnPropertyChanged("IsPublished");
                OnPropertyChanged("Parent");
                OnPropertyChanged("IsNodeVisibility");
                OnPropertyChanged("IsProvider");
                OnPropertyChanged("IsProviderVisibility");
                OnPropertyChanged("ProviderIdx");
            }
        }
        public int Idx
        {
            get => idx;
            set
            {
                if (idx == value)
                    return;
                idx = value;
                OnPropertyChanged("Idx");
            }
        }

        public bool IsNodeExpanded
        {
            get => _isNodeExpanded;
            set
            {
                if (_isNodeExpanded == value)
                    return;
                _isNodeExpanded = value;
                OnPropertyChanged("IsNodeExpanded");
            }
        }

        /// <summary>
        /// Any value other than -1 makes a node, including the default 0; IsNode and IsProvider are
        /// always opposite.
        /// </summary>
        public bool IsNode => ProviderIdx != -1;

        public bool IsProvider => ProviderIdx == -1;

        public RowViewModel Parent
        {
            get
            {
                // Providers have no parent: the getter hides any stored reference while
                // ProviderIdx is -1.
                if (IsNode)
                    return _parent;
                else
                    return null;
            }
            set
            {
                if (Equals(_parent, value))
                    return;
                // A provider ignores the assignment without notice, so a parent assigned after
                // ProviderIdx becomes -1 is dropped, while one assigned earlier is kept but hidden
                // by the getter.
                if (IsNode)
                {
                    _parent = value;
                    OnPropertyChanged("Parent");
                }
            }
        }

        public Visibility IsNodeVisibility
        {
            get
            {
                // Collapsed rather than Hidden, so the bound element takes no layout space.
                if (IsNode)
                    return Visibility.Visible;
                else
                    return Visibility.Collapsed;
            }
        }
        public Visibility IsProviderVisibility
        {
            get
            {
                if (IsProvider)
                    return Visibility.Visible;
                else
                    return Visibility.Collapsed;
            }
        }

        /// <summary>   The sin. </summary>
        public string SIN
        {
            get => sin;
            set
            {
                if (string.Equals(sin, value, System.StringComparison.Ordinal))
                    return;
                sin = value;
                OnPropertyChanged("SIN");
            }
        }

        /// <summary>   The part number. </summary>
        public string PartNumber
        {
            get => _partNumber;
            set
            {
                if (string.Equals(_partNumber, value, System.StringComparison.Ordinal))
                    return;
                _partNumber = value;
                OnPropertyChanged("PartNumber");
            }
        }

        /// <summary>   The location. </summary>
        public string Location
        {
            get => _location;
            set
            {
                if (string.Equals(_location, value, System.StringComparison.Ordinal))
                    return;
                _location = value;
                OnPropertyChanged("Location");
            }
        }

        /// <summary>   The subnet. </summary>
        public string Subnet
        {
            get => _subnet;
            set
            {
                if (string.Equals(_subnet, value, System.StringComparison.Ordinal))
                    return;
                _subnet = value;
                OnPropertyChanged("Subnet");
            }
        }

        /// <summary>
        /// A public field, not a property: replacing the list or changing its contents raises no
        /// notification, and a provider's IsPublished is re-announced only through
        /// RefreshIsPublished.
        /// </summary>
        public IList<RowViewModel> Items;
        #endregion

        internal void RefreshIsPublished()
        {
            // Only a provider re-announces, since only its IsPublished is computed from children;
            // on a node the call does nothing.
            if (this.IsProvider)
                OnPropertyChanged("IsPublished");
        }
    }
}
