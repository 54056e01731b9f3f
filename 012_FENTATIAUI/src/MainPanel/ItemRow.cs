/*
 * Wraps one model element as a bindable row for the main panel and holds its display state: name,
 * path, note, icons, visibility, check and expansion flags. The constructor stores the owning
 * MainPanelViewModel, then casts the element to each model interface. Each typed Bound property
 * either points at that same object or stays null, and the Is flags are read from those nulls.
 * Nearly every setter skips unchanged values and otherwise raises a change notification.
 * ObjectName, Path and Note also write through to the element, and Highlight and ObjectName call
 * back into the panel view model.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using DevExpress.Xpf.LayoutControl;
using FENTATIA;
using FENTATIA.Assets;
using FENTATIA.Localization;
using FENTATIA.Model;
using FENTATIA.Model.Common;
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Core.Groups;
using FENTATIA.Model.Core.Locations;
using FENTATIA.Model.Core.Modules;
using FENTATIA.Model.Core.Modules.Net;
using FENTATIA.Model.Core.Signals;
using FENTATIA.UI.Controls;
using FENTATIA.UI.MainPanel.Components.LogStatus;
using FENTATIA.UI.MainPanel.PanelIcon;

namespace FENTATIA.UI.MainPanel
{
    /// <summary>
    /// Change notifications go through OnPropertyChanged from BaseViewModel with each property name
    /// as a literal string, so renaming a property means updating the matching string or bindings
    /// to it stop refreshing.
    /// </summary>
    public class ItemRow : BaseViewModel
    {
        /// <summary>
        /// Owning panel view model; the Highlight and ObjectName setters call into it, so it must
        /// be non-null before either of them runs.
        /// </summary>
        private MainPanelViewModel _mainPanelViewModel;
        /// <summary>
        /// The element this row represents; the five typed fields below are casts of this same
        /// object, not separate model items.
        /// </summary>
        private IElement _boundElement;
        /// <summary>
        /// This and the next four fields hold the bound element cast to each interface, and each is
        /// null when the element does not implement it; an element implementing several interfaces
        /// fills several of them at once.
        /// </summary>
        private ILocation _boundLocation;
        /// <summary>
        /// Written with the full namespace, which picks this IModule over any other IModule type
        /// reachable through the usings.
        /// </summary>
        private FENTATIA.Model.Core.Modules.IModule _boundModule;
        private IGroup _boundGroup;
        private IFunction _boundFunction;
        private ISignal _boundSignal;
        /// <summary>
        /// These two flags are plain stored values set by callers, not derived from the bound
        /// element the way IsModule and IsFunction are.
        /// </summary>
        private bool _isSignalModule;
        private bool _isSignalFunction;
        /// <summary>
        /// Row identifier, passed with the new state to UpdateFilterListHighlighted whenever
        /// Highlight changes.
        /// </summary>
        private int _id;
        private int _providerId;
        private int _parentLocId;
        private int _parentModId;
        private bool _toBeRemoved;
        private int _projectTreeOrder;
        private int _moduleNetworkOrder;
        private ElementFamilies _family;
        private ImageSource _imagePath;
        private string _familyIndex;
        private string _unitLabel;
        private string _tooltip;
        private string _partNumber;
        private string _partNumberDisplay;
        private string _addressTxt;
        private ImageSource _addressStatusIcon;
        private string _addressStatusTooltip;
        private bool _isCopied;
        private LogStatusViewModel _logStatus;
        /// <summary>
        /// Highlight is the only flag here whose changes are also reported to the panel view model;
        /// InContext below is only stored and notified.
        /// </summary>
        private bool _highlight;
        private bool _inContext;
        private string _objectName;
        private string _path;
        private string _note;
        private bool _treeExpandedPrj;
        private bool _treeExpandedMod;
        private bool _treeExpandedFun;
        private bool _treeExpandedHig;
        private bool _treeExpandedLoc;
        private string _liveValue;
        private string _realTime;
        private PanelIconBaseViewModel _iconPanel;
        /// <summary>
        /// All visibility fields start Collapsed, so a newly built row shows none of these parts
        /// until a caller sets them Visible.
        /// </summary>
        private Visibility _addressStatusVisibility = Visibility.Collapsed;
        private Visibility _visibilityDelete = Visibility.Collapsed;
        private Visibility _visibilityRowModule = Visibility.Collapsed;
        private Visibility _visibilityRowFunction = Visibility.Collapsed;
        private Visibility _visibilityHelp = Visibility.Collapsed;
        /// <summary>
        /// Both check states start false rather than null; null is a third state that GetChecked
        /// reads as unchecked and GetCheckedNotFalse reads as checked.
        /// </summary>
        private bool? _moduleChecked = false;
        private bool? _isChecked = false;
        private Visibility _visibilityLive = Visibility.Collapsed;

        /// <summary>
        /// ObjectName, Path and Note dereference BoundElement, so those setters need a row built
        /// with a non-null element.
        /// </summary>
        public ItemRow(IElement ele, MainPanelViewModel vm)
        {
            // The panel view model is stored before the element; the Bound setters called below
            // only raise notifications and do not touch it.
            this.MainPanelViewModel = vm;
            BoundElement = ele;
            // For interfaces the element lacks, the 'as' casts yield null, and the matching Bound
            // setter returns early because its field already holds null, so no notification is
            // raised for that interface.
            BoundLocation = ele as ILocation;
            BoundModule = ele as FENTATIA.Model.Core.Modules.IModule;
            BoundGroup = ele as IGroup;
            BoundFunction = ele as IFunction;
            BoundSignal = ele as ISignal;
        }

        #region Public Properties

        public MainPanelViewModel MainPanelViewModel
        {
            get => _mainPanelViewModel;
            set
            {
                // object.Equals treats two nulls as equal and otherwise uses the value's Equals,
                // so assigning the same instance again raises nothing.
                if (object.Equals(this._mainPanelViewModel, value))
                    return;
                this._mainPanelViewModel = value;
                this.OnPropertyChanged("MainPanelViewModel");
            }
        }

        public IElement BoundElement
        {
            get => this._boundElement;
            internal set
            {
                if (object.Equals(this._boundElement, value))
                    return;
                this._boundElement = value;
                // IsElement and IsSubMaster are computed from this field, so they are notified
                // here too; without these calls, bindings to them would keep stale values.
                this.OnPropertyChanged("IsElement");
                this.OnPropertyChanged("IsSubMaster");
                this.OnPropertyChanged("BoundElement");
            }
        }

        public ILocation BoundLocation
        {
            get => this._boundLocation;
            internal set
            {
                if (object.Equals(this._boundLocation, value))
                    return;
                this._boundLocation = value;
                // Each typed setter also notifies its matching Is flag, because that flag has no
                // backing field of its own.
                this.OnPropertyChanged("IsLocation");
                this.OnPropertyChanged("BoundLocation");
            }
        }

        public FENTATIA.Model.Core.Modules.IModule BoundModule
        {
            get => this._boundModule;
            internal set
            {
                if (object.Equals(this._boundModule, value))
                    return;
                this._boundModule = value;
                this.OnPropertyChanged("IsModule");
                this.OnPropertyChanged("BoundModule");
            }
        }

        public IGroup BoundGroup
        {
            get => this._boundGroup;
            internal set
            {
                if (object.Equals(this._boundGroup, value))
                    return;
                this._boundGroup = value;
                this.OnPropertyChanged("IsGroup");
                this.OnPropertyChanged("BoundGroup");
            }
        }

        public IFunction BoundFunction
        {
            get => this._boundFunction;
            internal set
            {
                if (object.Equals(this._boundFunction, value))
                    return;
                this._boundFunction = value;
                this.OnPropertyChanged("IsFunction");
                this.OnPropertyChanged("BoundFunction");
            }
        }

        public ISignal BoundSignal
        {
            get => this._boundSignal;
            internal set
            {
                if (object.Equals(this._boundSignal, value))
                    return;
                this._boundSignal = value;
                this.OnPropertyChanged("IsSignal");
                this.OnPropertyChanged("BoundSignal");
            }
        }

        /// <summary>
        /// These flags are recomputed on every read and change only through the Bound setters,
        /// which raise their notifications.
        /// </summary>
        public bool IsElement => BoundElement != null;

        public bool IsLocation => BoundLocation != null;

        public bool IsFunction => BoundFunction != null;

        public bool IsModule => BoundModule != null;

        public bool IsGroup => BoundGroup != null;

        public bool IsSignal => BoundSignal != null;

        /// <summary>
        /// True when the element is an INet, whichever other interfaces it implements; it is
        /// notified only from the BoundElement setter.
        /// </summary>
        public bool IsSubMaster => this.BoundElement is INet;

        public bool IsSignalModule
        {
            get => this._isSignalModule;
            set
            {
                if (this._isSignalModule == value)
                    return;
                this._isSignalModule = value;
                this.OnPropertyChanged("IsSignalModule");
            }
        }

        public bool IsSignalFunction
        {
            get => this._isSignalFunction;
            set
            {
                if (this._isSignalFunction == value)
                    return;
                this._isSignalFunction = value;
                this.OnPropertyChanged("IsSignalFunction");
            }
        }

        /// <summary>
        /// Setter pattern used throughout: compare with the stored value, return on equality so no
        /// notification fires, otherwise store and notify.
        /// </summary>
        public int Id
        {
            get => this._id;
            set
            {
                if (this._id == value)
                    return;
                this._id = value;
                this.OnPropertyChanged("Id");
            }
        }

        public int ProviderId
        {
            get => this._providerId;
            set
            {
                if (this._providerId == value)
                    return;
                this._providerId = value;
                this.OnPropertyChanged("ProviderId");
            }
        }

        public int ParentLocId
        {
            get => this._parentLocId;
            set
            {
                if (this._parentLocId == value)
                    return;
                this._parentLocId = value;
                this.OnPropertyChanged("ParentLocId");
            }
        }

        public int ParentModId
        {
            get => this._parentModId;
            set
            {
                if (this._parentModId == value)
                    return;
                this._parentModId = value;
                this.OnPropertyChanged("ParentModId");
            }
        }

        public bool ToBeRemoved
        {
            get => this._toBeRemoved;
            set
            {
                if (this._toBeRemoved == value)
                    return;
                this._toBeRemoved = value;
                this.OnPropertyChanged("ToBeRemoved");
            }
        }

        public int ProjectTreeOrder
        {
            get => this._projectTreeOrder;
            set
            {
                if (this._projectTreeOrder == value)
                    return;
                this._projectTreeOrder = value;
                this.OnPropertyChanged("ProjectTreeOrder");
            }
        }

        public int ModuleNetworkOrder
        {
            get => this._moduleNetworkOrder;
            set
            {
                if (this._moduleNetworkOrder == value)
                    return;
                this._moduleNetworkOrder = value;
                this.OnPropertyChanged("ModuleNetworkOrder");
            }
        }

        /// <summary>
        /// The enum is compared with ==, so only a different member triggers a notification.
        /// </summary>
        public ElementFamilies Family
        {
            get => this._family;
            set
            {
                if (this._family == value)
                    return;
                this._family = value;
                this.OnPropertyChanged("Family");
            }
        }

        public ImageSource ImagePath
        {
            get => this._imagePath;
            set
            {
                if (object.Equals(this._imagePath, value))
                    return;
                this._imagePath = value;
                this.OnPropertyChanged("ImagePath");
            }
        }

        public string FamilyIndex
        {
            get => this._familyIndex;
            set
            {
                // Ordinal comparison treats "Abc" and "abc" as different values and raises a
                // notification, while null to null does not.
                if (string.Equals(this._familyIndex, value, StringComparison.Ordinal))
                    return;
                this._familyIndex = value;
                this.OnPropertyChanged("FamilyIndex");
            }
        }

        public string UnitLabel
        {
            get => this._unitLabel;
            set
            {
                if (string.Equals(this._unitLabel, value, StringComparison.Ordinal))
                    return;
                this._unitLabel = value;
                this.OnPropertyChanged("UnitLabel");
            }
        }

        public string Tooltip
        {
            get => this._tooltip;
            set
            {
                if (string.Equals(this._tooltip, value, StringComparison.Ordinal))
                    return;
                this._tooltip = value;
                this.OnPropertyChanged("Tooltip");
            }
        }

        public string PartNumber
        {
            get => this._partNumber;
            set
            {
                if (string.Equals(this._partNumber, value, StringComparison.Ordinal))
                    return;
                this._partNumber = value;
                this.OnPropertyChanged("PartNumber");
            }
        }

        public string PartNumberDisplay
        {
            get => this._partNumberDisplay;
            set
            {
                if (string.Equals(this._partNumberDisplay, value, StringComparison.Ordinal))
                    return;
                this._partNumberDisplay = value;
                this.OnPropertyChanged("PartNumberDisplay");
            }
        }

        public string AddressTxt
        {
            get => this._addressTxt;
            set
            {
                if (string.Equals(this._addressTxt, value, StringComparison.Ordinal))
                    return;
                this._addressTxt = value;
                this.OnPropertyChanged("AddressTxt");
            }
        }

        public ImageSource AddressStatusIcon
        {
            get => this._addressStatusIcon;
            set
            {
                if (object.Equals(this._addressStatusIcon, value))
                    return;
                this._addressStatusIcon = value;
                this.OnPropertyChanged("AddressStatusIcon");
            }
        }

        public Visibility AddressStatusVisibility
        {
            get => this._addressStatusVisibility;
            set
            {
                if (this._addressStatusVisibility == value)
                    return;
                this._addressStatusVisibility = value;
                this.OnPropertyChanged("AddressStatusVisibility");
            }
        }

        public string AddressStatusTooltip
        {
            get => this._addressStatusTooltip;
            set
            {
                if (string.Equals(this._addressStatusTooltip, value, StringComparison.Ordinal))
                    return;
                this._addressStatusTooltip = value;
                this.OnPropertyChanged("AddressStatusTooltip");
            }
        }

        public Visibility VisibilityDelete
        {
            get => this._visibilityDelete;
            set
            {
                if (this._visibilityDelete == value)
                    return;
                this._visibilityDelete = value;
                this.OnPropertyChanged("VisibilityDelete");
            }
        }

        public Visibility VisibilityRowModule
        {
            get => this._visibilityRowModule;
            set
            {
                if (this._visibilityRowModule == value)
                    return;
                this._visibilityRowModule = value;
                this.OnPropertyChanged("VisibilityRowModule");
            }
        }

        public Visibility VisibilityRowFunction
        {
            get => this._visibilityRowFunction;
            set
            {
                if (this._visibilityRowFunction == value)
                    return;
                this._visibilityRowFunction = value;
                this.OnPropertyChanged("VisibilityRowFunction");
            }
        }

        public Visibility VisibilityHelp
        {
            get => this._visibilityHelp;
            set
            {
                if (this._visibilityHelp == value)
                    return;
                this._visibilityHelp = value;
                this.OnPropertyChanged("VisibilityHelp");
            }
        }

        /// <summary>
        /// Stored and notified independently of IsChecked; setting one never changes the other.
        /// </summary>
        public bool? ModuleChecked
        {
            get => this._moduleChecked;
            set
            {
                // Nullable.Equals counts null and null as equal but null and false as different,
                // so switching between the indeterminate and unchecked states still notifies.
                if (Nullable.Equals<bool>(this._moduleChecked, value))
                    return;
                this._moduleChecked = value;
                this.OnPropertyChanged("ModuleChecked");
            }
        }

        public bool? IsChecked
        {
            get => this._isChecked;
            set
            {
                if (Nullable.Equals<bool>(this._isChecked, value))
                    return;
                this._isChecked = value;
                this.OnPropertyChanged("IsChecked");
            }
        }

        public bool IsCopied
        {
            get => this._isCopied;
            set
            {
                if (this._isCopied == value)
                    return;
                this._isCopied = value;
                this.OnPropertyChanged("IsCopied");
            }
        }

        /// <summary>
        /// Strict reading of the tri-state: only true gives true, while null and false both give
        /// false.
        /// </summary>
        public bool GetChecked() => this.IsChecked.HasValue && this.IsChecked.Value;

        /// <summary>
        /// Lenient reading: only false gives false, while null and true both give true, so an
        /// indeterminate row counts here but not in GetChecked.
        /// </summary>
        public bool GetCheckedNotFalse() => !this.IsChecked.HasValue || this.IsChecked.Value;

        public LogStatusViewModel LogStatus
        {
            get => this._logStatus;
            set
            {
                if (object.Equals(this._logStatus, value))
                    return;
                this._logStatus = value;
                this.OnPropertyChanged("LogStatus");
            }
        }

        public bool Highlight
        {
            get => this._highlight;
            // After notifying, the setter reports this row's Id and new state to the panel's
            // filter list; because of the early return, that happens only when the value actually
            // changes.
            set
            {
                if (this._highlight == value)
                    return;
                this._highlight = value;
                OnPropertyChanged("Highlight");
                
                // EN: Not all rows have a Highlight property, so it's best to 
                //     update the list from here
                MainPanelViewModel.UpdateFilterListHighlighted(Id, Highlight);                
            }
        }

        public bool InContext
        {
            get => this._inContext;
            set
            {
                if (this._inContext == value)
                    return;
                this._inContext = value;
                OnPropertyChanged("InContext");
            }
        }

        /// <summary>
        /// Setting a name stores and notifies it. Unless paths are disabled, it then updates the
        /// path branch and writes the name back to the element.
        /// </summary>
        public string ObjectName
        {
            get => this._objectName;
            set
            {
                // The check compares against the stored name, which may be DefName rather than the
                // value passed in; after setting "" the field holds DefName, so setting "" again
                // passes this check and repeats the write-back.
                if (this._objectName == value)
                    return;

                // Null or empty input is replaced by the element's DefName, so the stored name is
                // empty only when DefName is.
                this._objectName = string.IsNullOrEmpty(value) ? BoundElement.DefName : value;
                OnPropertyChanged("ObjectName");

                // While the rows are loaded (paths disabled) the row only takes the element's
                // name and writes nothing back, so loading marks no name as user-set.
                if (MainPanelViewModel.IsDisablePath())
                    return;

                // update path for this row
                if (!MainPanelViewModel.IsDisablePath())
                {
                    // This runs before the write-back below, so during the path update
                    // BoundElement.Name still holds the previous name.
                    MainPanelViewModel.UpdatePathBranch(this);
                }

                // set to the element                
                BoundElement.Name = ObjectName;
                // The name goes to both Name and the PropName property, and IsDefault is set false
                // on every write-back, including when the name fell back to DefName above.
                BoundElement.PropName.Name.Value = ObjectName;
                BoundElement.PropName.IsDefault.Value = false;
            }
        }

        /// <summary>
        /// The new path is always mirrored to the element, even while paths are disabled, unlike
        /// the ObjectName write-back.
        /// </summary>
        public string Path
        {
            get => this._path;
            set
            {
                // == on strings is an ordinal comparison, matching the string.Equals checks used
                // elsewhere.
                if (this._path == value)
                    return;
                this._path = value;
                OnPropertyChanged("Path");
                BoundElement.Path = Path;
            }
        }

        /// <summary>
        /// Mirrored to BoundElement.Note after the notification; this needs a non-null
        /// BoundElement.
        /// </summary>
        public string Note
        {
            get => this._note;
            set
            {
                if (this._note == value)
                    return;
                this._note = value;
                OnPropertyChanged("Note");
                BoundElement.Note = _note;
            }
        }

        /// <summary>
        /// Each expansion flag is stored separately, so changing one never notifies or changes the
        /// others.
        /// </summary>
        public bool TreeExpandedPrj
        {
            get => this._treeExpandedPrj;
            set
            {
                if (this._treeExpandedPrj == value)
                    return;
                this._treeExpandedPrj = value;
                this.OnPropertyChanged("TreeExpandedPrj");
            }
        }

        public bool TreeExpandedMod
        {
            get => this._treeExpandedMod;
            set
            {
                if (this._treeExpandedMod == value)
                    return;
                this._treeExpandedMod = value;
                this.OnPropertyChanged("TreeExpandedMod");
            }
        }

        public bool TreeExpandedFun
        {
            get => this._treeExpandedFun;
            set
            {
                if (this._treeExpandedFun == value)
                    return;
                this._treeExpandedFun = value;
                this.OnPropertyChanged("TreeExpandedFun");
            }
        }

        public bool TreeExpandedHig
        {
            get => this._treeExpandedHig;
            set
            {
                if (this._treeExpandedHig == value)
                    return;
                this._treeExpandedHig = value;
                this.OnPropertyChanged("TreeExpandedHig");
            }
        }

        public bool TreeExpandedLoc
        {
            get => this._treeExpandedLoc;
            set
            {
                if (this._treeExpandedLoc == value)
                    return;
                this._treeExpandedLoc = value;
                this.OnPropertyChanged("TreeExpandedLoc");
            }
        }

        /// <summary>
        /// LiveValue and RealTime are held as display strings; ordinal comparison means any textual
        /// difference, including case, raises a notification.
        /// </summary>
        public string LiveValue
        {
            get => this._liveValue;
            set
            {
                if (string.Equals(this._liveValue, value, StringComparison.Ordinal))
                    return;
                this._liveValue = value;
                this.OnPropertyChanged("LiveValue");
            }
        }

        public string RealTime
        {
            get => this._realTime;
            set
            {
                if (string.Equals(this._realTime, value, StringComparison.Ordinal))
                    return;
                this._realTime = value;
                this.OnPropertyChanged("RealTime");
            }
        }

        /// <summary>
        /// Compared with object.Equals, which for a view model without its own Equals is a
        /// reference check, so reassigning the same instance raises nothing.
        /// </summary>
        public PanelIconBaseViewModel IconPanel
        {
            get => this._iconPanel;
            set
            {
                if (object.Equals(this._iconPanel, value))
                    return;
                this._iconPanel = value;
                this.OnPropertyChanged("IconPanel");
            }
        }

        /// <summary>
        /// Starts Collapsed like the other visibility fields and changes only when a caller sets
        /// it.
        /// </summary>
        public Visibility VisibilityLive
        {
            get => this._visibilityLive;
            set
            {
                if (this._visibilityLive == value)
                    return;
                this._visibilityLive = value;
                this.OnPropertyChanged("VisibilityLive");
            }
        }

        /// <summary>
        /// Gives false for rows whose element is not a group; otherwise it returns the group
        /// property's Enable value at the time of the call, and no notification is raised when that
        /// value later changes.
        /// </summary>
        public bool GetGroupIsVisible()
        {
            // BoundGroup is checked first, so non-group rows never call GetGroupProperty; for
            // groups it is called again on each read.
            return this.BoundGroup != null && this.BoundGroup.GetGroupProperty().Enable.Value;
        }
        #endregion
    }
}
