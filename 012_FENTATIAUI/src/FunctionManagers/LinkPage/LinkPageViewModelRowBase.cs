/*
 * Wraps one model element (module, function, location, group or signal) as a bindable row for the
 * link page and keeps it in step with the owning LinkPageViewModelBase. There are two
 * constructors: element rows only show an icon and an optional SIN, while signal rows compute
 * usage flags against the function being edited. Those usage flags drive the "used" icon and its
 * text, and for gateway-type module signals they can disable the checkbox. Checking a row is
 * limited by the parent's CheckMax and is reported back through ChangeLink. Name and Note write
 * through to the wrapped element. IsSignalAvailable matches Id against the parent's row filter.
 */
using DevExpress.Data.Filtering;
using System;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using static FENTATIA.Common.Used;
using FENTATIA.Common;
using FENTATIA.Model.Common;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Core.Groups;
using FENTATIA.Model.Core.Locations;
using FENTATIA.Model.Core.Modules;
using FENTATIA.Model.Core.Signals;
using FENTATIA.Model.Core;
using FENTATIA.Model.Parameters.v2;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;
using FENTATIA.Localization.Keys;
using static FENTATIA.Localization.Keys.Generic;
using FENTATIA.UI.Controls;
using FENTATIA.UI.PanelEditors.Global;
using FENTATIA.UI.PanelEditors.Link;
using FENTATIA.ObjectModel.OptionModels.Signals.Global.Dali2;
using FENTATIA.ObjectModel.OptionModels.Signals.SignalProperty;

namespace FENTATIA.UI.FunctionManagers.LinkPage;

public class LinkPageViewModelRowBase : BaseViewModel
{
    #region Fields

    /// <summary>
    /// Owning page view model: it supplies the usage images, the max-check gate, the link callback
    /// and the availability filter.
    /// </summary>
    private LinkPageViewModelBase _vm;

    private IElement iEle;

    private ISignal iSig;
    private IModule iModule;
    private IFunction iFunction;
    private ILocation iLocation;
    private IGroup iGroup;
    private OptionFamilies optionFamily;
    private int id;
    private int iParentId;
    private bool isSignaFunction;
    private bool isSignaModule;
    private int iWorkMode;
    private int priority;
    private int isMarked;
    private string path;
    private string description;
    private string name;
    private string note;
    private string sin;
    private ImageSource imagePath;
    private ImageSource imageUsed;
    private string imageUsedTxt;
    private bool isUsed = false;
    private bool isUsedGw = false;
    private bool isUsedInThisFunction = false;
    private string isExpanded;
    private Visibility sinVisibility;
    private Visibility checkedVisibility;
    private bool chekedEnabled = false;
    private bool ichecked;
    private int index;
    private string sigRef;
    private PanelEditors.Link.PanelData panelLink;
    private IGlobalEditorPanel editorGlobal;

    #endregion Fields
    
    #region Constructor
    /// <summary>
    /// Builds a non-signal row: Priority is -1, the parent is the element's location, and the
    /// checkbox stays collapsed and disabled.
    /// </summary>
    public LinkPageViewModelRowBase(IElement iEle, LinkPageViewModelBase vm)
    {
        this._vm = vm;
        // Element must be set before Name and Note, because their setters copy the value back into
        // Element.
        this.Element = iEle;
        this.Name = iEle.Name;
        this.Path = iEle.Path;
        this.Note = iEle.Note;
        this.Id = iEle.UId;
        this.Priority = -1;
        this.ParentId = iEle.ParentLoc.UId;
        this.SinVisibility = Visibility.Collapsed;
        this.Sin = "";
        // The icon is chosen by runtime type; an element matching none of the four interfaces
        // leaves ImagePath null.
        if (Element is IModule iModule)
        {
            // Module
            this.Module = iModule;
            ImagePath = ObjectTypeManager.Instance.GetIconPath(Module);

            // A SIN is shown only for Dali2 and EnOcean modules; other rows keep the empty,
            // collapsed SIN.
            if (Module.NetFamily == NetworkFamilies.Dali2 || Module.NetFamily == NetworkFamilies.EnOcean)
            {
                Sin = Module.GetSinTxt();

                SinVisibility = Visibility.Visible;
            }
        }
        else if (Element is IFunction iFunction)
        {
            // Function
            this.Function = iFunction;
            ImagePath = ObjectTypeManager.Instance.GetIconPath(Function);
        }
        else if (Element is ILocation iLocation)
        {
            // Location
            this.Location = iLocation;
            // Location icons are looked up by the tool element's index, not by object type.
            ImagePath = ObjectTypeManager.Instance.GetLocationIconFromIndex(Location.ToolElement.Index);
        }
        else if (Element is IGroup iGroup)
        {
            // Group
            this.Group = iGroup;
            ImagePath = ObjectTypeManager.Instance.GetIconPath(Group);
        }

        this.CheckedVisibility = Visibility.Collapsed;
        IsExpanded = "true";
    }

    /// <summary>
    /// Builds a checkable signal row with the caller's priority and option family.
    /// </summary>
    public LinkPageViewModelRowBase(ISignal iSig, int priority, OptionFamilies optf, LinkPageViewModelBase vm)
    {
        this._vm = vm;
        this.Element = iSig;
        this.Signal = iSig;
        this.Priority = priority;
        this.OptionFamily = optf;
        this.WorkMode = iSig.GetWorkModeIndex();
        this.Path = Signal.Path;
        this.Name = Signal.Name;
        this.Note = Signal.Note;
        this.ImagePath = ObjectTypeManager.Instance.GetIconPath(iSig);
        this.Id = iSig.UId;
        this.ParentId = Signal.ParentLoc.UId;
        this.SinVisibility = Visibility.Collapsed;
        this.CheckedVisibility = Visibility.Visible;
        this.ChekedEnabled = true;
        this.IsExpanded = "true";
        // Both usage queries are asked about the function edited by the parent
        // (vm.Fvm.FxBaseModel.RawFunction), and each setter refreshes the usage icon.
        IsUsed = OptManager.GetIfLinkedButNotInThisFunction(Signal.UId, vm.Fvm.FxBaseModel.RawFunction);
        IsUsedInThisFunction = OptManager.GetIfLinkedInThisFunction(Signal.UId, vm.Fvm.FxBaseModel.RawFunction);
        // The provider type decides which flag is set, so a signal row has exactly one of
        // IsSignaFunction or IsSignaModule true.
        if (Signal.Provider is IFunction)
        {
            IsSignaFunction = true;
        }
        else
        {
            IsSignaModule = true;
            // Dali2 gear, instance and gear-group signals stop here, so they keep an enabled
            // checkbox and IsUsedGw stays false.
            if ((iSig.GetSignalAdvanceProperty() is Dali2GearSig) ||
                (iSig.GetSignalAdvanceProperty() is Dali2Instance) ||
                (iSig.GetSignalAdvanceProperty() is Dali2GearGrp))
                return;

            SignalProperty.SignalTypeEnum type = Signal.GetSignalProperty().TypeFlag.Value;
            // Only Dali master, on/off gateway or unique Dali gateway signals get the gateway
            // usage check and can be disabled.
            if (type.HasFlag(SignalProperty.SignalTypeEnum.DailMaster) ||
                type.HasFlag(SignalProperty.SignalTypeEnum.OnOffGw) ||
                type.HasFlag(SignalProperty.SignalTypeEnum.UniqueDaliGw))
            {
                // The |= accumulates both master flags, so either Dali or EnOcean master usage
                // marks the row as gateway-used.
                IsUsedGw |= Signal.GetUsedStatus().HasFlag(UsedEnum.UsedDaliMaster);
                IsUsedGw |= Signal.GetUsedStatus().HasFlag(UsedEnum.UsedEnoceanMaster);
                // A gateway signal that is already used anywhere, including this function, cannot
                // be checked again from this row.
                if (IsUsed || IsUsedGw || IsUsedInThisFunction)
                {
                    ChekedEnabled = false;
                    Checked = false;
                }
            }
        }
    }

    /// <summary>
    /// Only signal rows are affected. It replaces the icon and resets Name to the default for the
    /// object type; through the Name setter this also renames the signal.
    /// </summary>
    public void LoadIcon()
    {
        if (Signal != null)
        {
            ImagePath = ObjectTypeManager.Instance.GetIconPath(Signal);
            Name = ObjectTypeManager.Instance.GetSignalDefaultName((int)Signal.ObjectType, Signal.GetSignalProperty());
        }
    }
   #endregion Constructor

    #region properties

    /// <summary>
    /// The reference-typed properties compare with Equals and notify only on a real change.
    /// </summary>
    public IElement Element
    {
        get => iEle;
        set
        {
            if (!Equals(iEle, value))
            {
                iEle = value;
                OnPropertyChanged();
            }
        }
    }

    public ISignal Signal
    {
        get => iSig;
        set
        {
            if (!Equals(iSig, value))
            {
                iSig = value;
                OnPropertyChanged();
            }
        }
    }

    public IModule Module
    {
        get => iModule;
        set
        {
            if (!Equals(iModule, value))
            {
                iModule = value;
                OnPropertyChanged();
            }
        }
    }

    public IFunction Function
    {
        get => iFunction;
        set
        {
            if (!Equals(iFunction, value))
            {
                iFunction = value;
                OnPropertyChanged();
            }
        }
    }

    public ILocation Location
    {
        get => iLocation;
        set
        {
            if (!Equals(iLocation, value))
            {
                iLocation = value;
                OnPropertyChanged();
            }
        }
    }

    public IGroup Group
    {
        get => iGroup;
        set
        {
            if (!Equals(iGroup, value))
            {
                iGroup = value;
                OnPropertyChanged();
            }
        }
    }

    public OptionFamilies OptionFamily
    {
        get => optionFamily;
        set
        {
            if (optionFamily == value) return;
            optionFamily = value;
            OnPropertyChanged();
        }
    }

    public int Id
    {
        get => id;
        set
        {
            if (id == value) return;
            id = value;
            OnPropertyChanged();
        }
    }

    public int ParentId
    {
        get => iParentId;
        set
        {
            if (iParentId == value) return;
            iParentId = value;
            OnPropertyChanged();
        }
    }

    public bool IsSignaFunction
    {
        get => isSignaFunction;
        set
        {
            if (isSignaFunction == value) return;
            isSignaFunction = value;
            OnPropertyChanged();
        }
    }

    public bool IsSignaModule
    {
        get => isSignaModule;
        set
        {
            if (isSignaModule == value) return;
            isSignaModule = value;
            OnPropertyChanged();
        }
    }

    public int WorkMode
    {
        get => iWorkMode;
        set
        {
            if (iWorkMode == value) return;
            iWorkMode = value;
            OnPropertyChanged();
        }
    }

    public int Priority
    {
        get => priority;
        set
        {
            if (priority == value) return;
            priority = value;
            OnPropertyChanged();
        }
    }

    public int IsMarked
    {
        get => isMarked;
        set
        {
            if (isMarked == value) return;
            isMarked = value;
            OnPropertyChanged();
        }
    }

    public string Path
    {
        get => path;
        set
        {
            if (string.Equals(path, value)) return;
            path = value;
            OnPropertyChanged();
        }
    }

    public string Description
    {
        get => description;
        set
        {
            if (string.Equals(description, value)) return;
            description = value;
            OnPropertyChanged();
        }
    }

    /// <summary>
    /// Unlike most properties, Name and Note push the new value into Element, so edits in the grid
    /// rename or annotate the model object itself.
    /// </summary>
    public string Name
    {
        get => name;
        set
        {
            if (name != value)
            {
                name = value;
                OnPropertyChanged();
                if (Element != null)
                    Element.Name = name;
            }
        }
    }

    public string Note
    {
        get => note;
        set
        {
            if (note != value)
            {
                note = value;
                OnPropertyChanged();
                if (Element != null)
                    Element.Note = note;
            }
        }
    }

    public string Sin
    {
        get => sin;
        set
        {
            if (string.Equals(sin, value)) return;
            sin = value;
            OnPropertyChanged();
        }
    }

    public ImageSource ImagePath
    {
        get => imagePath;
        set
        {
            if (Equals(imagePath, value)) return;
            imagePath = value;
            OnPropertyChanged();
        }
    }

    public ImageSource ImageUsed
    {
        get => imageUsed;
        set
        {
            if (Equals(imageUsed, value)) return;
            imageUsed = value;
            OnPropertyChanged();
        }
    }

    public string ImageUsedTxt
    {
        get => imageUsedTxt;
        set
        {
            if (string.Equals(imageUsedTxt, value)) return;
            imageUsedTxt = value;
            OnPropertyChanged();
        }
    }

    /// <summary>
    /// Each of the three usage flags recomputes ImageUsed and ImageUsedTxt whenever it changes.
    /// </summary>
    public bool IsUsed
    {
        get => isUsed;
        set
        {
            if (isUsed != value)
            {
                isUsed = value;
                OnPropertyChanged();
                UpdateImageUsed();
            }
        }
    }
    public bool IsUsedGw
    {
        get => isUsedGw;
        set
        {
            if (isUsedGw != value)
            {
                isUsedGw = value;
                OnPropertyChanged();
                UpdateImageUsed();
            }
        }
    }
    public bool IsUsedInThisFunction
    {
        get => isUsedInThisFunction;
        set
        {
            if (isUsedInThisFunction != value)
            {
                isUsedInThisFunction = value;
                OnPropertyChanged();
                UpdateImageUsed();
            }
        }
    }

    /// <summary>
    /// Precedence is gateway, then used elsewhere, then used in this function. For example, IsUsed
    /// and IsUsedInThisFunction both true shows the "used" image and text. Images come from the
    /// parent and text from the Tree localization keys.
    /// </summary>
    private void UpdateImageUsed()
    {
        if (IsUsedGw)
        {
            ImageUsed = _vm.ImageUsedGw;
            ImageUsedTxt = (string)Tree.IsUsedGw;
        }
        else if (IsUsed)
        {
            ImageUsed = _vm.ImageUsed;
            ImageUsedTxt = (string)Tree.IsUsed;
        }
        else if (IsUsedInThisFunction)
        {
            ImageUsed = _vm.ImageUsedInThisFunction;
            ImageUsedTxt = (string)Tree.IsUsedInThisFunction;
        }
        else
        {
            ImageUsed = null;
            ImageUsedTxt = string.Empty;
        }
    }

    /// <summary>
    /// Stored as the string "true" rather than a bool.
    /// </summary>
    public string IsExpanded
    {
        get => isExpanded;
        set
        {
            if (string.Equals(isExpanded, value)) return;
            isExpanded = value;
            OnPropertyChanged();
        }
    }

    public Visibility SinVisibility
    {
        get => sinVisibility;
        set
        {
            if (sinVisibility == value) return;
            sinVisibility = value;
            OnPropertyChanged();
        }
    }

    public Visibility CheckedVisibility
    {
        get => checkedVisibility;
        set
        {
            if (checkedVisibility == value) return;
            checkedVisibility = value;
            OnPropertyChanged();
        }
    }

    public bool ChekedEnabled
    {
        get => chekedEnabled;
        set
        {
            if (chekedEnabled == value) return;
            chekedEnabled = value;
            OnPropertyChanged();
        }
    }

    /// <summary>
    /// A check request is ANDed with the parent's CheckMax, so when the limit is reached the value
    /// stays false and nothing is raised. Because of short-circuiting, CheckMax runs only when
    /// checking, not when unchecking.
    /// </summary>
    public bool Checked
    {
        get => ichecked;
        set
        {
            if (ichecked == value)
                return;
            var oldValue = ichecked;

            if (ichecked != value)
            {
                ichecked = value && _vm.CheckMax();
                if (ichecked != oldValue)
                {
                    // On a real change, "used in this function" mirrors the check state, which
                    // updates the icon, and the parent is told through ChangeLink(this, false).
                    IsUsedInThisFunction = ichecked;
                    OnPropertyChanged(nameof(IsUsedInThisFunction));
                    OnPropertyChanged();
                    if (_vm != null)
                        _vm.ChangeLink(this, false);
                }
            }
        }
    }

    /// <summary>
    /// True only for an enabled signal row whose Id appears in the parent's availability filter.
    /// For example, Id 42 with operands {7, 42} returns true.
    /// </summary>
    public bool IsSignalAvailable()
    {
        if (!(IsSignaFunction || IsSignaModule) || !ChekedEnabled)
            return false;

        // The filter must be an InOperator; a null parent or any other criteria type yields null
        // and so false.
        CriteriaOperatorCollection operands = (_vm?.FilterCriteriaRowAvailable as InOperator)?.Operands;
        if (operands == null)
            return false;
        bool isAvailable = false;
        foreach (OperandValue item in operands.Cast<OperandValue>())
        {
            // Operand values are converted to int before comparing, so boxed numeric types other
            // than int still match.
            if (Convert.ToInt32(item.Value).Equals(Id))
            {
                isAvailable = true;
                break;
            }
        }

        return isAvailable;
    }

    public int Index
    {
        get => index;
        set
        {
            if (index == value) return;
            index = value;
            OnPropertyChanged();
        }
    }

    public string SigRef
    {
        get => sigRef;
        set
        {
            if (string.Equals(sigRef, value)) return;
            sigRef = value;
            OnPropertyChanged();
        }
    }

    #endregion properties

    #region functions

    /// <summary>
    /// 1 re-parents the row under its module, 2 under its location, and any other value under its
    /// own Id. Nothing changes when Element is null.
    /// </summary>
    public void ChangedParentId(int parentType)
    {
        if (Element != null)
        {
            switch (parentType)
            {
                case 1:
                    {
                        ParentId = Element.ParentMod.UId;
                        break;
                    }
                case 2:
                    {
                        ParentId = Element.ParentLoc.UId;
                        break;
                    }
                default:
                    {
                        ParentId = Id;
                        break;
                    }
            }
        }
    }

    public PanelEditors.Link.PanelData PanelLink
    {
        get => panelLink;
        set
        {
            if (Equals(panelLink, value)) return;
            panelLink = value;
            OnPropertyChanged();
        }
    }

    public IGlobalEditorPanel EditorGlobal
    {
        get => editorGlobal;
        set
        {
            if (!Equals(editorGlobal, value))
            {
                editorGlobal = value;
                OnPropertyChanged();
            }
        }
    }

    /// <summary>
    /// Shortcut to the OptionManager singleton, used by the signal constructor for usage lookups.
    /// </summary>
    protected static FENTATIA.Model.Parameters.v2.OptionManager OptManager => FENTATIA.Model.Parameters.v2.OptionManager.Instance;

    #endregion functions
}
