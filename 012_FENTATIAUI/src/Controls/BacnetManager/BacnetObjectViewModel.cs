/*
 * Holds one row of a BACnet object table shown as a two-level tree. A row whose ProviderIdx is -1
 * is a provider that owns a list of leaf rows; any other ProviderIdx makes it a node that can
 * point back to its provider through Parent. Each setter stores its value, then raises change
 * notifications for the property and for the derived properties that read it, such as Identifier,
 * HasError and CovIncrementVisibility. When a leaf's IsPublished changes, the leaf calls the
 * parent's RefreshIsPublished, so the provider's computed published state is re-read. The publish
 * and unpublish tree commands are created only when a manager view model is passed to the
 * constructor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using FENTATIA.UI.Controls.BacnetManager.Commands;
using FENTATIA.Model.Management.Common.Bacnet;

namespace FENTATIA.UI.Controls.BacnetManager
{
    /// <summary>
    /// Represents a Bacnet Object View Model in the BAcnetManager table.
    /// </summary>
    public class BacnetObjectViewModel : BaseViewModel
    {
        #region Private Members

        private int _ordinal;
        private int? _instanceNumber;
        private string _name;
        private BACnetEnums.BACNET_OBJECT_TYPE _objectType;
        private string _objectTypeString;
        private double _covIncrement;
        private string _uid;
        private bool _isAvailable;
        private int _ownerId;
        private string _measureUnit;
        private bool _isPublished;
        private int _locationId;
        private string _locationName;
        private string _sin;
        private string _subNet;
        private string _partNumber;
        private bool _hasDuplicate;
        private bool _hasInvalidInstanceNumber;


        /// <summary>
        /// A value of -1 marks a provider row; any other value marks a node. The default of 0
        /// therefore makes a new instance a node until ProviderIdx is assigned.
        /// </summary>
        private int _providerIdx;
        private int _idx;
        private BacnetObjectViewModel _parent;
        /// <summary>
        /// Child rows of a provider. The Leafs getter hands them out only while this row is a
        /// provider.
        /// </summary>
        private IList<BacnetObjectViewModel> _leafs;
        private string _imagePath;
        private PublishAllTreeObjectCommand _publishAllTreeObject;
        private UnPublishAllTreeObjectCommand _unPublishAllTreeObject;
        private bool _isNodeExpanded;
        private ObjectFamilies _family;
        #endregion
        /// <summary>
        /// Starts with an empty leaf list, so a provider with no leafs reports IsPublished as false
        /// instead of failing on a null list.
        /// </summary>
        public BacnetObjectViewModel()
        {
            _leafs = new List<BacnetObjectViewModel>();
        }
        /// <summary>
        /// Chains to the parameterless constructor for the leaf list, then creates both tree
        /// commands around the given manager. Rows built with the parameterless constructor leave
        /// both commands null.
        /// </summary>
        public BacnetObjectViewModel(BacnetManagerViewModel bmVm)
            : this()
        {
            PublishAllTreeObject = new PublishAllTreeObjectCommand(bmVm);
            UnPublishAllTreeObject = new UnPublishAllTreeObjectCommand(bmVm);
        }
        #region Public Properties

        public int Ordinal
        {
            get => _ordinal;
            set
            {
                if (_ordinal == value)
                    return;
                _ordinal = value;
                OnPropertyChanged(nameof(Ordinal));
            }
        }

        public int? InstanceNumber
        {
            get => _instanceNumber;
            set
            {
                // Changing the instance number also changes the packed Identifier, so the setter
                // raises both notifications.
                if (_instanceNumber.Equals(value))
                    return;
                if (_instanceNumber != value)
                {
                    _instanceNumber = value;
                    OnPropertyChanged(nameof(Identifier));
                    OnPropertyChanged(nameof(InstanceNumber));
                }
            }
        }

        /// <summary>
        /// Recomputed on every read. It is null while InstanceNumber is null.
        /// </summary>
        public uint? Identifier => GetBacnetObjectIdentifier();

        /// <summary>
        /// Packs the object type into the bits above bit 22 and the instance number into the low 22
        /// bits. Example: for an object type whose numeric value is 2 and instance 5, 2 &lt;&lt; 22
        /// = 8388608, and OR 5 gives 8388613. Instance numbers must stay within 0 to 4194303 to
        /// keep clear of the type bits. A negative instance number makes Convert.ToUInt32 throw an
        /// OverflowException.
        /// </summary>
        private uint? GetBacnetObjectIdentifier()
        {
            if (InstanceNumber == null)
                return null;
            uint objectType = Convert.ToUInt32(ObjectType);
            // The ?? 0 never takes effect, because the null case has already returned above.
            uint instanceNumber = Convert.ToUInt32(InstanceNumber ?? 0);
            return ((objectType << 22) | instanceNumber);
        }

        public string Name
        {
            get => _name;
            set
            {
                if (string.Equals(_name, value, StringComparison.Ordinal))
                    return;
                _name = value;
                OnPropertyChanged(nameof(Name));
            }
        }

        public BACnetEnums.BACNET_OBJECT_TYPE ObjectType
        {
            get => _objectType;
            set
            {
                // The object type feeds both the packed identifier and the COV increment
                // visibility, so both are re-announced.
                if (_objectType != value)
                {
                    _objectType = value;
                    OnPropertyChanged(nameof(Identifier));
                    OnPropertyChanged(nameof(CovIncrementVisibility));
                    OnPropertyChanged(nameof(ObjectType));
                }
            }
        }

        public string ObjectTypeString
        {
            get => _objectTypeString;
            set
            {
                if (_objectTypeString != value)
                {
                    _objectTypeString = value;
                    OnPropertyChanged(nameof(ObjectTypeString));
                }
            }
        }

        public double CovIncrement
        {
            get => _covIncrement;
            set
            {
                if (_covIncrement == value)
                    return;
                _covIncrement = value;
                OnPropertyChanged(nameof(CovIncrement));
            }
        }



        /// <summary>
        /// Visible only on node rows whose type is analog input or analog value. Provider rows and
        /// every other type collapse the field. The property has no setter, so ObjectType and
        /// ProviderIdx re-raise it when they change.
        /// </summary>
        public Visibility CovIncrementVisibility
        {
            get => IsNode
                ? ObjectType == BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT || ObjectType == BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_VALUE
                    ? Visibility.Visible
                    : Visibility.Collapsed
                : Visibility.Collapsed;
        }



        public string UId
        {
            get => _uid;
            set
            {
                if (string.Equals(_uid, value, StringComparison.Ordinal))
                    return;
                _uid = value;
                OnPropertyChanged(nameof(UId));
            }
        }

        public bool IsAvailable
        {
            get => _isAvailable;
            set
            {
                if (_isAvailable == value)
                    return;
                _isAvailable = value;
                OnPropertyChanged(nameof(IsAvailable));
            }
        }

        public int OwnerId
        {
            get => _ownerId;
            // Only code in this assembly can change the owner.
            internal set
            {
                if (_ownerId == value)
                    return;
                _ownerId = value;
                OnPropertyChanged(nameof(OwnerId));
            }
        }

        public string MeasureUnit
        {
            get => _measureUnit;
            set
            {
                if (string.Equals(_measureUnit, value, StringComparison.Ordinal))
                    return;
                _measureUnit = value;
                OnPropertyChanged(nameof(MeasureUnit));
            }
        }

        public bool IsPublished
        {
            // A node returns its own stored flag. A provider ignores its stored flag and returns
            // true when at least one leaf is published. A provider with no leafs returns false.
            get => IsNode ? _isPublished : Leafs.Any(x => x.IsPublished);
            set
            {
                if (_isPublished != value)
                {
                    _isPublished = value;
                    // Makes the provider re-raise its derived IsPublished, so tree bindings update
                    // after one of its leafs changes.
                    Parent?.RefreshIsPublished();
                    OnPropertyChanged(nameof(IsPublished));
                    // HasError reads IsPublished, so it must be re-announced too.
                    OnPropertyChanged(nameof(HasError));
                }
            }
        }

        public int LocationId
        {
            get => _locationId;
            set
            {
                if (_locationId == value)
                    return;
                _locationId = value;
                OnPropertyChanged(nameof(LocationId));
            }
        }

        public string LocationName
        {
            get => _locationName;
            set
            {
                if (string.Equals(_locationName, value, StringComparison.Ordinal))
                    return;
                _locationName = value;
                OnPropertyChanged(nameof(LocationName));
            }
        }

        public string SIN
        {
            get => _sin;
            set
            {
                if (string.Equals(_sin, value, StringComparison.Ordinal))
                    return;
                _sin = value;
                OnPropertyChanged(nameof(SIN));
            }
        }

        public string SubNet
        {
            get => _subNet;
            set
            {
                if (string.Equals(_subNet, value, StringComparison.Ordinal))
                    return;
                _subNet = value;
                OnPropertyChanged(nameof(SubNet));
            }
        }

        public string PartNumber
        {
            get => _partNumber;
            set
            {
                if (string.Equals(_partNumber, value, StringComparison.Ordinal))
                    return;
                _partNumber = value;
                OnPropertyChanged(nameof(PartNumber));
            }
        }

        public bool HasDuplicate
        {
            get => _hasDuplicate;
            set
            {
                if (_hasDuplicate != value)
                {
                    _hasDuplicate = value;
                    OnPropertyChanged(nameof(HasDuplicate));
                    OnPropertyChanged(nameof(HasError));
                }
            }
        }

        public bool HasInvalidInstanceNumber
        {
            get => _hasInvalidInstanceNumber;
            set
            {
                if (_hasInvalidInstanceNumber != value)
                {
                    _hasInvalidInstanceNumber = value;
                    OnPropertyChanged(nameof(HasInvalidInstanceNumber));
                    OnPropertyChanged(nameof(HasError));
                }
            }
        }

        /// <summary>
        /// Errors count only on published rows, so an unpublished duplicate or an invalid instance
        /// number reports false. For a provider, IsPublished is the any-leaf value.
        /// </summary>
        public bool HasError => IsPublished && (HasInvalidInstanceNumber || HasDuplicate);

        public int ProviderIdx
        {
            get => _providerIdx;
            set
            {
                if (_providerIdx == value)
                    return;
                _providerIdx = value;
                // Changing ProviderIdx can switch the row between node and provider. That changes
                // every property gated by IsNode or IsProvider, so all of them are re-announced.
                OnPropertyChanged(nameof(IsNode));
                OnPropertyChanged(nameof(CovIncrementVisibility));
                OnPropertyChanged(nameof(IsPublished));
                OnPropertyChanged(nameof(HasError));
                OnPropertyChanged(nameof(Parent));
                OnPropertyChanged(nameof(IsProvider));
                OnPropertyChanged(nameof(Leafs));
                OnPropertyChanged(nameof(ProviderIdx));
            }
        }

        public int Idx
        {
            get => _idx;
            set
            {
                if (_idx == value)
                    return;
                _idx = value;
                OnPropertyChanged(nameof(Idx));
            }
        }

        public bool IsNode => ProviderIdx != -1;

        public bool IsProvider => ProviderIdx == -1;

        public BacnetObjectViewModel Parent
        {
            // Providers always report no parent, whatever is stored.
            get => IsNode ? _parent : null;
            set
            {
                if (Equals(_parent, value))
                    return;
                // Assignments on a provider are dropped without notice. ProviderIdx must therefore
                // already hold a node value before Parent is assigned.
                if (IsNode)
                {
                    _parent = value;
                    OnPropertyChanged(nameof(Parent));
                }
            }
        }

        public IList<BacnetObjectViewModel> Leafs
        {
            // Nodes get null here, so callers must check IsProvider or test for null before
            // enumerating.
            get => IsProvider ? _leafs : null;
            set
            {
                if (object.Equals(_leafs, value))
                    return;
                // Assignments on a node are dropped. ProviderIdx must therefore be -1 before Leafs
                // is assigned. A replacement list changes the provider's derived published and
                // error states, so those are announced too.
                if (IsProvider)
                {
                    _leafs = value;
                    OnPropertyChanged(nameof(IsPublished));
                    OnPropertyChanged(nameof(HasError));
                    OnPropertyChanged(nameof(Leafs));
                }
            }
        }

        public string ImagePath
        {
            get => _imagePath;
            set
            {
                if (string.Equals(_imagePath, value, StringComparison.Ordinal))
                    return;
                _imagePath = value;
                OnPropertyChanged(nameof(ImagePath));
            }
        }

        public PublishAllTreeObjectCommand PublishAllTreeObject
        {
            get => _publishAllTreeObject;
            private set
            {
                if (object.Equals(_publishAllTreeObject, value))
                    return;
                _publishAllTreeObject = value;
                OnPropertyChanged(nameof(PublishAllTreeObject));
            }
        }

        public UnPublishAllTreeObjectCommand UnPublishAllTreeObject
        {
            get => _unPublishAllTreeObject;
            set
            {
                if (object.Equals(_unPublishAllTreeObject, value))
                    return;
                _unPublishAllTreeObject = value;
                OnPropertyChanged(nameof(UnPublishAllTreeObject));
            }
        }


        #endregion
        /// <summary>
        /// Called by a leaf after its IsPublished changes. On a node this does nothing, because a
        /// node's value is its own stored flag.
        /// </summary>
        internal void RefreshIsPublished()
        {
            if (IsProvider)
                OnPropertyChanged(nameof(IsPublished));
        }
        /// <summary>
        /// For binding isExpanded state from TreeListExpandedNodesHelper
        /// </summary>

        public bool IsNodeExpanded
        {
            get => _isNodeExpanded;
            set
            {
                if (_isNodeExpanded != value)
                {
                    _isNodeExpanded = value;
                    
                }
                // Raised on every assignment, even when the value is unchanged, so bindings see
                // each write made by TreeListExpandedNodesHelper.
                OnPropertyChanged(nameof(IsNodeExpanded));
            }
        }
        public ObjectFamilies Family
        {
            get => _family;
            set
            {
                if (_family == value)
                    return;
                _family = value;
                OnPropertyChanged(nameof(Family));
            }
        }
    }
}
