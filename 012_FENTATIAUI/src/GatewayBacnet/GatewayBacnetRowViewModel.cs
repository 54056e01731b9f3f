/*
 * Presents one row of a BACnet mapping tree for data binding, built from a provider, a group, or a
 * register object, and exposes the fields of that source as properties that raise a change
 * notification. Rows point to their parent through the RowId and RowParId strings. Provider and
 * group rows copy only identity, naming and icon data. Register rows also run InitReg, which pulls
 * object type, instance, priority, COV, range, unit, publish and map-status values from the
 * BacnetInfoObject. Several setters cascade into derived properties, so the order in which values
 * are assigned decides which visibility and description values end up shown.
 */
using System;
using System.Windows;
using static FENTATIA.Localization.Keys.GatewayBacnet;
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.GatewayBacnet;
using FENTATIA.Model.GatewayBacnet.Map;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;
using FENTATIA.ObjectModel.GatewayBacnet;
using FENTATIA.UI.Controls;
using FENTATIA.UI.MainPanel.Components.UsedStatus;

namespace FENTATIA.UI.GatewayBacnet;

public class GatewayBacnetRowViewModel : BaseViewModel
{
    /// <summary>
    /// The owning gateway view model, stored by every constructor.
    /// </summary>
    private readonly GatewayBacnetViewModel _vm;

        /// <summary>
        /// Builds a top-level provider row. Icon lookup in GetImage reads Element and
        /// BacnetInfoProvider, so both are assigned before it is called. IsNotVisible is not copied
        /// here and keeps its default of false.
        /// </summary>
        public GatewayBacnetRowViewModel(BacnetInfoProvider obj,GatewayBacnetViewModel mmVm)
        {
            _vm = mmVm;
            NodeType = obj.NodeType;
            BacnetInfoProvider = obj;
            Element = obj.Element;
            // The part number comes from the element's object type through ObjectTypeManager, not
            // from the provider itself.
            PartNumber = ObjectTypeManager.Instance.GetDefaultNameFromElement(Element);
            ModuleNetworkOrder = obj.Element.ToolElement.ModuleNetworkOrder;
            // The numeric Id and ParId become strings, so a parent link is matched by text.
            // Register rows later reuse this same Id string as their RowParId.
            RowId = obj.Id.ToString();
            RowParId = obj.ParId.ToString();
            Name = obj.Name;
            Path = obj.Path;
            GetImage();
            Index = obj.Index;
            // Expansion is held as the string "true" rather than a bool.
            IsExpanded = "true";
            IsChecked = false;
            UsedStatus = new UsedStatusViewModel(Element);
        }

        /// <summary>
        /// Builds a group row. Element comes from the group, so if the group has no element,
        /// GetImage falls back to the provider's element icon.
        /// </summary>
        public GatewayBacnetRowViewModel(BacnetInfoGroup grp, BacnetInfoProvider obj, GatewayBacnetViewModel mmVm)
        {
            _vm = mmVm;
            NodeType = grp.NodeType;
            BacnetInfoGroup = grp;
            BacnetInfoProvider = obj;
            Element = grp.Element;
            PartNumber = ObjectTypeManager.Instance.GetDefaultNameFromElement(Element);
            // The network order always comes from the provider's tool element, even though
            // identity and naming come from the group.
            ModuleNetworkOrder = obj.Element.ToolElement.ModuleNetworkOrder;
            RowId = grp.Id.ToString();
            RowParId = grp.ParId.ToString();
            Name = grp.Name;
            Path = grp.Path;
            GetImage();
            Index = grp.Index;
            // Unlike provider rows, group rows carry the group's hidden flag.
            IsNotVisible = grp.IsNotVisible;
            IsExpanded = "true";
            IsChecked = false;
            UsedStatus = new UsedStatusViewModel(Element);
        }

        /// <summary>
        /// Builds a register row placed directly under a provider. Identity, label and parent link
        /// are set here, and InitReg copies the register settings afterwards.
        /// </summary>
        public GatewayBacnetRowViewModel(BacnetInfoObject reg, BacnetInfoProvider obj, GatewayBacnetViewModel mmVm)
        {
            _vm = mmVm;
            NodeType = BacEnum.NodeType.Register;
            BacnetInfoObject = reg;
            BacnetInfoProvider = obj;
            Element = reg.Element;
            // True when the provider's element implements IFunction, whatever element the register
            // itself holds.
            IsRegFunction = obj.Element is IFunction;
            ModuleNetworkOrder = obj.Element.ToolElement.ModuleNetworkOrder;
            // The parent link is the provider's Id, which matches the RowId of the provider row
            // built by the first constructor.
            RowParId = obj.Id.ToString();
            // Register rows use the register's KeyName string as their id instead of a numeric Id.
            RowId = reg.KeyName;
            Index = reg.Index;
            Name = reg.Label;
            // The path is the provider's path and name joined by one space. For example, Path
            // "Site/Floor1" and Name "Module3" give "Site/Floor1 Module3".
            Path = obj.Path + " " + obj.Name;
            InitReg();
        }

        /// <summary>
        /// Builds a register row nested under a group, parented by the group's Id. The path joins
        /// the group's path and name in the same way as the provider variant.
        /// </summary>
        public GatewayBacnetRowViewModel(BacnetInfoObject reg, BacnetInfoGroup grp, BacnetInfoProvider obj, bool isRegFunction, GatewayBacnetViewModel mmVm)
        {
            _vm = mmVm;
            NodeType = BacEnum.NodeType.Register;
            BacnetInfoObject = reg;
            BacnetInfoGroup = grp;
            BacnetInfoProvider = obj;
            Element = reg.Element;
            ModuleNetworkOrder = obj.Element.ToolElement.ModuleNetworkOrder;
            // As in the other register constructor, the flag is computed from the provider's
            // element type.
            IsRegFunction = obj.Element is IFunction;
            RowParId = grp.Id.ToString();
            RowId = reg.KeyName;
            Index = reg.Index;
            Name = reg.Label;
            Path = grp.Path + " " + grp.Name;
            InitReg();
        }

        /// <summary>
        /// Copies the register settings from BacnetInfoObject into the bindable properties. Element
        /// and BacnetInfoProvider must already be set, because GetImage runs first and reads them.
        /// </summary>
        private void InitReg()
        {
            GetImage();
            IsNotVisible = BacnetInfoObject.IsNotVisible;
            // Setting BacnetObject runs UpdateObjectTypeString while OverwriteBacnetObject still
            // holds its previous value, false on a new row. If the incoming type equals the
            // property's current value, the setter returns early and the initial ObjectTypeString
            // and visibilities stay in place.
            BacnetObject = BacnetInfoObject.BacnetObject;
            // For a type other than USERTYPE, assigning true here runs UpdateObjectTypeString
            // again, which sets the flag back to false. That nested set runs the method once more
            // and then stops on equality, so the row ends with the overwrite flag false.
            OverwriteBacnetObject = BacnetInfoObject.OverwriteBacnetObject;
            InstanceAuto = BacnetInfoObject.InstanceAuto;
            InstanceUser = BacnetInfoObject.InstanceUser;
            // Setting this flag also switches between the auto and user instance visibilities.
            OverwriteInstance = BacnetInfoObject.OverwriteInstance;
            // Priority is assigned after the type setters have run. Their 1 to 16 clamp acted on
            // the earlier value, so this value is kept as given until UpdateObjectTypeString runs
            // again.
            Priority = BacnetInfoObject.Priority;

            // CheckCov runs on SizeInfo before any COV field is read, so the values copied below
            // are the ones present after that call.
            BacnetInfoObject.SizeInfo.CheckCov();

            // A false CovEnable equals the default, so the setter returns early. In that case the
            // spin and auto visibilities keep their initializers, which already match the disabled
            // state.
            CovEnable = BacnetInfoObject.SizeInfo.CovEnable;
            Cov = BacnetInfoObject.SizeInfo.Cov;
            // Both the spin increment and the spin minimum take SizeInfo.CovMin. CovMax is not
            // assigned here and keeps its initializer of 10.
            CovInc = BacnetInfoObject.SizeInfo.CovMin;
            CovMin = BacnetInfoObject.SizeInfo.CovMin;

            Min = BacnetInfoObject.SizeInfo.Min;
            Max = BacnetInfoObject.SizeInfo.Max;
            // The resolution is passed through SizeBacHelper.GetBacnetResolution instead of being
            // copied as stored.
            Resolution = SizeBacHelper.GetBacnetResolution(BacnetInfoObject.SizeInfo.Resolution);
            UnitCode = BacnetInfoObject.SizeInfo.UnitCode;
            UnitLabel = BacnetInfoObject.SizeInfo.Label;
            // A true value also makes PublishVisibility visible through the setter.
            Published = BacnetInfoObject.Published;

            // The MapStatus setter also fills MapStatusDesc. If Status equals the property's
            // default value, the setter returns early and the description stays null.
            MapStatus = BacnetInfoObject.Status;

            UsedStatus = new UsedStatusViewModel(Element);

            IsExpanded = "true";
            IsChecked = false;

            // Only register rows switch this to visible. Provider and group rows keep the
            // collapsed initializer.
            RegisterVisibility = Visibility.Visible;
            // The signal section appears only when the info object is marked as a signal.
            SignalVisibility = BacnetInfoObject.IsSignal ? Visibility.Visible : Visibility.Collapsed;
            PartNumber = ObjectTypeManager.Instance.GetDefaultNameFromElement(Element);
        }

        /// <summary>
        /// Each property below uses the compiler-backed field keyword. It returns without notifying
        /// when the new value equals the stored one, so bindings see at most one change event per
        /// real change.
        /// </summary>
        public BacEnum.NodeType NodeType
        {
            get;

            // Only code in the same assembly can change the node kind. The register constructors
            // force it to Register whatever the source reports.
            internal set
            {
                if (field == value)
                {
                    return;
                }

                field = value;
                OnPropertyChanged("NodeType");
            }
        }

        /// <summary>
        /// Compared ordinally, so ids that differ only in case count as different values.
        /// </summary>
        public string RowId
        {
            get;

            set
            {
                if (string.Equals(field, value, StringComparison.Ordinal))
                {
                    return;
                }

                field = value;
                OnPropertyChanged("RowId");
            }
        }

        public string RowParId
        {
            get;

            set
            {
                if (string.Equals(field, value, StringComparison.Ordinal))
                {
                    return;
                }

                field = value;
                OnPropertyChanged("RowParId");
            }
        }

        public IElement Element
        {
            get;

            internal set
            {
                if (Equals(field, value))
                {
                    return;
                }

                field = value;
                OnPropertyChanged("Element");
            }
        }

        public BacnetInfoProvider BacnetInfoProvider
        {
            get;

            internal  set
            {
                if (Equals(field, value))
                {
                    return;
                }

                field = value;
                OnPropertyChanged("BacnetInfoProvider");
            }
        }

        public BacnetInfoGroup BacnetInfoGroup
        {
            get;

            internal set
            {
                if (Equals(field, value))
                {
                    return;
                }

                field = value;
                OnPropertyChanged("BacnetInfoGroup");
            }
        }

        public BacnetInfoObject BacnetInfoObject
        {
            get;

            internal set
            {
                if (Equals(field, value))
                {
                    return;
                }

                field = value;
                OnPropertyChanged("BacnetInfoObject");
            }
        }

        public bool IsRegFunction
        {
            get;

            set
            {
                if (field == value)
                {
                    return;
                }

                field = value;
                OnPropertyChanged("IsRegFunction");
            }
        }

        /// <summary>
        /// Any string other than an exact ordinal match counts as a change.
        /// </summary>
        public string IsExpanded
        {
            get;

            set
            {
                if (string.Equals(field, value, StringComparison.Ordinal))
                {
                    return;
                }

                field = value;
                OnPropertyChanged("IsExpanded");
            }
        }

        /// <summary>
        /// Nullable, but every constructor starts rows at false, not null.
        /// </summary>
        public bool? IsChecked
        {
            get;

            set
            {
                if (field == value)
                {
                    return;
                }

                field = value;
                OnPropertyChanged("IsChecked");
            }
        }

        public bool IsNotVisible
        {
            get;

            set
            {
                if (field == value)
                {
                    return;
                }

                field = value;
                OnPropertyChanged("IsNotVisible");
            }
        }

        public string Name
                {
                    get;

                    set
                    {
                        if(string.Equals(field, value, StringComparison.Ordinal))
                        {
                            return;
                        }

                        field = value;
                        OnPropertyChanged("Name");
                    }
        }

        public string Path
                {
                    get;

                    set
                    {
                        if(string.Equals(field, value, StringComparison.Ordinal))
                        {
                            return;
                        }

                        field = value;
                        OnPropertyChanged("Path");
                    }
        }

        public string PartNumber
        {
            get;

            set
            {
                if(string.Equals(field, value, StringComparison.Ordinal))
                {
                    return;
                }
                field = value;
                OnPropertyChanged("PartNumber");
            }
        }

        public System.Windows.Media.ImageSource ImagePath
        {
            get;

            set
            {
                if (Equals(field, value))
                {
                    return;
                }

                field = value;
                OnPropertyChanged("ImagePath");
            }
        }

        public int ModuleNetworkOrder
        {
            get;

            set
            {
                if (field == value)
                {
                    return;
                }

                field = value;
                OnPropertyChanged("ModuleNetworkOrder");
            }
        }

        public int Index
        {
            get;

            set
            {
                if (field == value)
                {
                    return;
                }

                field = value;
                OnPropertyChanged("Index");
            }
        }

                    public UsedStatusViewModel UsedStatus
                    {
                        get;

                        set
                        {
                            if (Equals(field, value))
                            {
                                return;
                            }

                            field = value;
                            OnPropertyChanged("UsedStatus");
                        }
                    }

        /// <summary>
        /// The initializer shows the AI type string until a BacnetObject assignment runs
        /// UpdateObjectTypeString.
        /// </summary>
        public string ObjectTypeString
        {
            get;

            set
            {
                if(string.Equals(field, value, StringComparison.Ordinal))
                {
                    return;
                }

                field = value;
                OnPropertyChanged("ObjectTypeString");
            }
        } = BacEnum.GetObjectTypeString(BacEnum.Obj.AI);

        /// <summary>
        /// Visible only while the row's type is USERTYPE, as set by UpdateObjectTypeString.
        /// </summary>
        public Visibility BacnetObjectUserVisibility
        {
            get;

            set
            {
                if (field == value)
                {
                    return;
                }

                field = value;
                OnPropertyChanged("BacnetObjectUserVisibility");
            }
        } = Visibility.Collapsed;

        /// <summary>
        /// Every real change recomputes the type label, the priority and COV visibilities, and the
        /// priority clamp.
        /// </summary>
        public BacEnum.Obj BacnetObject
        {
            get;

            set
            {
                if (field == value)
                {
                    return;
                }

                field = value;
                OnPropertyChanged("BacnetObject");
                UpdateObjectTypeString();
            }
        }

        /// <summary>
        /// Also recomputes the label. For a type other than USERTYPE, that recomputation resets
        /// this flag to false.
        /// </summary>
        public bool OverwriteBacnetObject
        {
            get;

            set
            {
                if (field == value)
                {
                    return;
                }

                field = value;
                OnPropertyChanged("OverwriteBacnetObject");
                UpdateObjectTypeString();
            }
        }


        /// <summary>
        /// Derives the label and visibilities from BacnetObject and OverwriteBacnetObject. For
        /// USERTYPE, the label shows Command when overwritten and USERTYPE otherwise. For any other
        /// type, the overwrite flag is cleared and the label is that type's own string.
        /// </summary>
        private void UpdateObjectTypeString()
        {
            if (BacnetObject == BacEnum.Obj.USERTYPE)
            {
                BacnetObjectUserVisibility = Visibility.Visible;
                ObjectTypeString = OverwriteBacnetObject
                    ? BacEnum.GetObjectTypeString(BacEnum.Obj.Command)
                    : BacEnum.GetObjectTypeString(BacnetObject);
            }
            else
            {
                // Assigning here re-enters the OverwriteBacnetObject setter when the flag was
                // true. That nested call also takes this branch and stops because the value is
                // already false.
                OverwriteBacnetObject = false;
                BacnetObjectUserVisibility = Visibility.Collapsed;
                ObjectTypeString = BacEnum.GetObjectTypeString(BacnetObject);
            }

            // The priority editor is hidden for USERTYPE, AI, BI and MI, and shown for every other
            // type.
            var mustUseHigherPriority = BacnetObject == BacEnum.Obj.USERTYPE;
            mustUseHigherPriority |= BacnetObject == BacEnum.Obj.AI;
            mustUseHigherPriority |= BacnetObject == BacEnum.Obj.BI;
            mustUseHigherPriority |= BacnetObject == BacEnum.Obj.MI;
            PriorityVisibility = mustUseHigherPriority ? Visibility.Collapsed : Visibility.Visible;
            // Keeps Priority within 1 to 16. For example, 0 becomes 1 and 20 becomes 16, while 8
            // is unchanged. Each clamped assignment raises its own change notification.
            if (Priority < 1)
            {
                Priority = 1;
            }
            if (Priority > 16)
            {
                Priority = 16;
            }

            // The COV section is shown only for USERTYPE, AV and Input types.
            if(BacnetObject is BacEnum.Obj.USERTYPE or BacEnum.Obj.AV or BacEnum.Obj.Input)
            {
                CovVisibility = Visibility.Visible;
            }
            else
            {
                CovVisibility = Visibility.Collapsed;
            }
        }

        public int InstanceAuto
        {
            get;

            set
            {
                if (field == value)
                {
                    return;
                }

                field = value;
                OnPropertyChanged("InstanceAuto");
            }
        }

        public int InstanceUser
        {
            get;

            set
            {
                if (field == value)
                {
                    return;
                }

                field = value;
                OnPropertyChanged("InstanceUser");
            }
        }

        /// <summary>
        /// Toggles which instance field is shown: the user value when overwritten, the auto value
        /// otherwise.
        /// </summary>
        public bool OverwriteInstance
        {
            get;

            set
            {
                if (field == value)
                {
                    return;
                }

                field = value;
                OnPropertyChanged("OverwriteInstance");
                InstanceAutoVisibility = OverwriteInstance ? Visibility.Collapsed : Visibility.Visible;
                InstanceUserVisibility = OverwriteInstance ? Visibility.Visible : Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Without an initializer this starts as Visible, the zero value of Visibility, which
        /// matches OverwriteInstance starting false.
        /// </summary>
        public Visibility InstanceAutoVisibility
        {
            get;

            set
            {
                if (field == value)
                {
                    return;
                }

                field = value;
                OnPropertyChanged("InstanceAutoVisibility");
            }
        }

        public Visibility InstanceUserVisibility
        {
            get;

            set
            {
                if (field == value)
                {
                    return;
                }

                field = value;
                OnPropertyChanged("InstanceUserVisibility");
            }
        } = Visibility.Collapsed;

        /// <summary>
        /// When enabled, the COV spin editor is shown and the auto display hidden, and the reverse
        /// when disabled.
        /// </summary>
        public bool CovEnable
        {
            get;

            set
            {
                if (field == value)
                {
                    return;
                }

                field = value;
                OnPropertyChanged("CovEnable");
                CovSpinVisibility = CovEnable ? Visibility.Visible : Visibility.Collapsed;
                CovAutoVisibility = CovEnable ? Visibility.Collapsed : Visibility.Visible;
            }
        }

        /// <summary>
        /// Starts at 1 until a register row copies SizeInfo.Cov.
        /// </summary>
        public double Cov
        {
            get;

            set
            {
                if (field == value)
                {
                    return;
                }

                field = value;
                OnPropertyChanged("Cov");
            }
        } = 1;

        public double CovInc
        {
            get;

            set
            {
                if (field == value)
                {
                    return;
                }

                field = value;
                OnPropertyChanged("CovInc");
            }
        } = 1;

        public double CovMin
        {
            get;

            set
            {
                if (field == value)
                {
                    return;
                }

                field = value;
                OnPropertyChanged("CovMin");
            }
        } = 1;

        /// <summary>
        /// The spin upper bound is never read from SizeInfo in this class, so it stays 10 unless
        /// set from outside.
        /// </summary>
        public double CovMax
        {
            get;

            set
            {
                if (field == value)
                {
                    return;
                }

                field = value;
                OnPropertyChanged("CovMax");
            }
        } = 10;

        public Visibility CovVisibility
        {
            get;

            set
            {
                if (field == value)
                {
                    return;
                }

                field = value;
                OnPropertyChanged("CovVisibility");
            }
        } = Visibility.Collapsed;

        public Visibility CovSpinVisibility
        {
            get;

            set
            {
                if (field == value)
                {
                    return;
                }

                field = value;
                OnPropertyChanged("CovSpinVisibility");
            }
        } = Visibility.Collapsed;

        public Visibility CovAutoVisibility
        {
            get;

            set
            {
                if (field == value)
                {
                    return;
                }

                field = value;
                OnPropertyChanged("CovAutoVisibility");
            }
        } = Visibility.Visible;

        public double Min
        {
            get;

            set
            {
                if (field == value)
                {
                    return;
                }

                field = value;
                OnPropertyChanged("Min");
            }
        }

        public double Max
        {
            get;

            set
            {
                if (field == value)
                {
                    return;
                }

                field = value;
                OnPropertyChanged("Max");
            }
        }

        public double Resolution
        {
            get;

            set
            {
                if (field == value)
                {
                    return;
                }

                field = value;
                OnPropertyChanged("Resolution");
            }
        }

        public int UnitCode
        {
            get;

            set
            {
                if (field == value)
                {
                    return;
                }

                field = value;
                OnPropertyChanged("UnitCode");
            }
        }

        public string UnitLabel
        {
            get;

            set
            {
                if (string.Equals(field, value, StringComparison.Ordinal))
                {
                    return;
                }

                field = value;
                OnPropertyChanged("UnitLabel");
            }
        }

        /// <summary>
        /// Starts at 1, already inside the 1 to 16 range that UpdateObjectTypeString enforces.
        /// </summary>
        public int Priority
        {
            get;

            set
            {
                if (field == value)
                {
                    return;
                }

                field = value;
                OnPropertyChanged("Priority");
            }
        } = 1;

        /// <summary>
        /// Starts collapsed. UpdateObjectTypeString shows it only for types outside USERTYPE, AI,
        /// BI and MI.
        /// </summary>
        public Visibility PriorityVisibility
        {
            get;

            set
            {
                if (field == value)
                {
                    return;
                }

                field = value;
                OnPropertyChanged("PriorityVisibility");
            }
        } = Visibility.Collapsed;

        /// <summary>
        /// The publish indicator follows this flag through PublishVisibility.
        /// </summary>
        public bool Published
        {
            get;

            set
            {
                if (field == value)
                {
                    return;
                }

                field = value;
                OnPropertyChanged("Published");
                PublishVisibility = Published ? Visibility.Visible : Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Holds the localized RegStatus text that the MapStatus setter selects.
        /// </summary>
        public string MapStatusDesc
        {
            get;

            set
            {
                if (string.Equals(field, value, StringComparison.Ordinal))
                {
                    return;
                }

                field = value;
                OnPropertyChanged("MapStatusDesc");
            }
        }

        /// <summary>
        /// Each change also sets MapStatusDesc to the matching localized RegStatus text.
        /// </summary>
        public MapStatus MapStatus
        {
            get;

            set
            {
                if (field == value)
                {
                    return;
                }

                field = value;
                OnPropertyChanged("MapStatus");

                // A status other than the four listed leaves MapStatusDesc at its previous text.
                switch (field)
                {
                    case MapStatus.NA:
                        MapStatusDesc = RegStatus.NA;
                        break;
                    case MapStatus.Ok:
                        MapStatusDesc = RegStatus.Ok;
                        break;
                    case MapStatus.MapConflict:
                        MapStatusDesc = RegStatus.MapConflict;
                        break;
                    case MapStatus.OverRange:
                        MapStatusDesc = RegStatus.OverRange;
                        break;
                }
            }
        }

        public Visibility RegisterVisibility
        {
            get;

            set
            {
                if (field == value)
                {
                    return;
                }

                field = value;
                OnPropertyChanged("RegisterVisibility");
            }
        } = Visibility.Collapsed;

        public Visibility SignalVisibility
        {
            get;

            set
            {
                if (field == value)
                {
                    return;
                }

                field = value;
                OnPropertyChanged("SignalVisibility");
            }
        } = Visibility.Collapsed;

        public Visibility PublishVisibility
        {
            get;

            set
            {
                if (field == value)
                {
                    return;
                }

                field = value;
                OnPropertyChanged("PublishVisibility");
            }
        } = Visibility.Collapsed;

        /// <summary>
        /// Chooses the row icon. The row's own element is used when present, then the provider's
        /// element, and finally a fixed signal-property image when neither exists.
        /// </summary>
        private void GetImage()
        {
            if (Element == null)
            {
                if (BacnetInfoProvider != null && BacnetInfoProvider.Element != null)
                {
                    ImagePath = ObjectTypeManager.Instance.GetIconPath(BacnetInfoProvider.Element);
                }
                else
                {
                    // Group and register rows with a null Element but a provider element get the
                    // provider's icon before this fallback is reached.
                    ImagePath = ObjectTypeManager.Instance.LoadImage("ModuleManager/SignalPropertyAdvance.svg");
                }
            }
            else
            {
                ImagePath = ObjectTypeManager.Instance.GetIconPath(Element);
            }
        }

        /// <summary>
        /// Starts as the shared Brushes.Black instance. The equality check on brushes compares
        /// references, so assigning a different brush object of the same color still raises a
        /// change.
        /// </summary>
        public System.Windows.Media.Brush StatusColor
        {
            get;
            set
            {
                if (Equals(field, value)) return;
                field = value;
                OnPropertyChanged(nameof(StatusColor));
            }
        } = System.Windows.Media.Brushes.Black;
}
