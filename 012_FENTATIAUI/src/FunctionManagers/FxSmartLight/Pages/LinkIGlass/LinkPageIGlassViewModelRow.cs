/*
 * View model for one row of a link page list, built either for a module or for one of its signals.
 * Each constructor copies name, path, icon and ids from the wrapped object, and a signal row's
 * IdParent points at its module. Editing Name writes through to the wrapped element. Changing
 * Checked calls UpdateRowChecked on the owning LinkPageIGlassViewModel.
 */
using System;
using System.Windows;
using System.Windows.Media;
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Modules;
using FENTATIA.Model.Core.Signals;
using FENTATIA.UI.Controls;
using FENTATIA.UI.PanelEditors.Global;
namespace FENTATIA.UI.FunctionManagers.FxSmartLight.Pages.LinkIGlass;

public class LinkPageIGlassViewModelRow : BaseViewModel
{
    private int id;
    private string name;
    private string path;
    private string sin;
    private int dimmer;
    private int idParent;
    private string treeExpanded;
    private string tipoDispositivo;

    private ImageSource _imagePath;
    private Visibility _SinVisibility;
    private Visibility _CheckedVisibility;
    private Visibility _AlreadyLinkedVisibility;

    /// <summary>
    /// Element is where Name edits go: the module itself for module rows, and the signal for signal
    /// rows.
    /// </summary>
    private IElement _Element;

    public IElement Element
    {
        get => _Element;
        set
        {
            if (Equals(_Element, value)) return;
            _Element = value;
            this.OnPropertyChanged(nameof(Element));
        }
    }

    /// <summary>
    /// Both constructors set this; for a signal row it is the parent module, whose UId becomes
    /// IdParent.
    /// </summary>
    private IModule _Module;

    public IModule Module
    {
        get => _Module;
        set
        {
            if (Equals(_Module, value)) return;
            _Module = value;
            this.OnPropertyChanged(nameof(Module));
        }
    }

    /// <summary>
    /// Stays null for module rows; only the signal constructor sets it.
    /// </summary>
    private ISignal _Signal;

    public ISignal Signal
    {
        get => _Signal;
        set
        {
            if (Equals(_Signal, value)) return;
            _Signal = value;
            this.OnPropertyChanged(nameof(Signal));
        }
    }

    /// <summary>
    /// Module rows start at -1; signal rows take the value the caller passes.
    /// </summary>
    public int Dimmer
    {
        get => dimmer;
        set
        {
            if (dimmer == value) return;
            dimmer = value;
            this.OnPropertyChanged(nameof(Dimmer));
        }
    }

    public int Id
    {
        get => id;
        set
        {
            if (id == value) return;
            id = value;
            this.OnPropertyChanged(nameof(Id));
        }
    }

    /// <summary>
    /// For module rows this equals Id; for signal rows it holds the module's UId, which ties the
    /// row to its module row.
    /// </summary>
    public int IdParent
    {
        get => idParent;
        set
        {
            if (idParent == value) return;
            idParent = value;
            this.OnPropertyChanged(nameof(IdParent));
        }
    }

    /// <summary>
    /// Kept as a string and compared ordinally, so "true" and "True" count as different values and
    /// each raises a change.
    /// </summary>
    public string TreeExpanded
    {
        get => treeExpanded;
        set
        {
            if (string.Equals(treeExpanded, value, StringComparison.Ordinal)) return;
            treeExpanded = value;
            this.OnPropertyChanged(nameof(TreeExpanded));
        }
    }

    public string Name
    {
        get => name;
        set
        {
            if (name == value) return;

            this.name = value;
            OnPropertyChanged(nameof(Name));

            // After the change is raised, the new name is copied onto the wrapped element, so
            // editing the row renames the module or signal; with no element, only the row changes.
            if (this.Element is not null) this.Element.Name = this.name;
        }
    }

    public string Path
    {
        get => path;
        set
        {
            if (string.Equals(path, value, StringComparison.Ordinal)) return;
            path = value;
            this.OnPropertyChanged(nameof(Path));
        }
    }

    public string Sin
    {
        get => sin;
        set
        {
            if (string.Equals(sin, value, StringComparison.Ordinal)) return;
            sin = value;
            this.OnPropertyChanged(nameof(Sin));
        }
    }

    public ImageSource ImagePath
    {
        get => _imagePath;
        set
        {
            if (Equals(_imagePath, value)) return;
            _imagePath = value;
            this.OnPropertyChanged(nameof(ImagePath));
        }
    }

    public Visibility SinVisibility
    {
        get => _SinVisibility;
        set
        {
            if (_SinVisibility == value) return;
            _SinVisibility = value;
            this.OnPropertyChanged(nameof(SinVisibility));
        }
    }

    public Visibility CheckedVisibility
    {
        get => _CheckedVisibility;
        set
        {
            if (_CheckedVisibility == value) return;
            _CheckedVisibility = value;
            this.OnPropertyChanged(nameof(CheckedVisibility));
        }
    }

    public Visibility AlreadyLinkedVisibility
    {
        get => _AlreadyLinkedVisibility;
        set
        {
            if (_AlreadyLinkedVisibility == value) return;
            _AlreadyLinkedVisibility = value;
            this.OnPropertyChanged(nameof(AlreadyLinkedVisibility));
        }
    }

    private bool _Checked = false;

    public bool Checked
    {
        get => _Checked;
        set
        {
            // Only a real change raises a change and calls back into the owner; setting the same
            // value does nothing.
            if (_Checked != value)
            {
                _Checked = value;
                this.OnPropertyChanged(nameof(Checked));
                // Rows built without an owner skip the callback; the owner gets the row itself
                // after _Checked already holds the new value.
                if (_vm != null)
                {
                    _vm.UpdateRowChecked(this);
                }
            }
        }
    }

    /// <summary>
    /// Neither constructor sets this; it stays null until something assigns it.
    /// </summary>
    private IGlobalEditorPanel _editorGlobal;

    public IGlobalEditorPanel EditorGlobal
    {
        get => _editorGlobal;
        set
        {
            if (Equals(_editorGlobal, value)) return;
            _editorGlobal = value;
            this.OnPropertyChanged(nameof(EditorGlobal));
        }
    }

    private LinkPageIGlassViewModel _vm;

    /// <summary>
    /// Builds the row for a module; Sin starts empty and hidden, and only the network check below
    /// can replace it.
    /// </summary>
    public LinkPageIGlassViewModelRow(IModule iMod, LinkPageIGlassViewModel vm)
    {
        _vm = vm;

        this.Element = iMod;
        this.Module = iMod;
        this.Dimmer = -1;
        this.Sin = string.Empty;
        this.SinVisibility = Visibility.Hidden;
        this.CheckedVisibility = Visibility.Hidden;
        this.AlreadyLinkedVisibility = Visibility.Hidden;

        // Element was set above, so this assignment also writes Module.Name back onto the same
        // module object.
        this.Name = this.Module.Name;
        this.Path = this.Module.Path;
        this.ImagePath = ObjectTypeManager.Instance.GetIconPath(this.Module);
        // Id and IdParent both take the module's UId; for example, a module with UId 12 gives Id
        // 12 and IdParent 12.
        this.Id = this.Module.UId;
        this.IdParent = this.Module.UId;
        // Only the networks the link pages show a SIN for (DALI and EnOcean) show it; other modules
        // keep the empty string and a hidden column.
        if (this.Module.NetFamily is Model.Common.NetworkFamilies.Dali2 or Model.Common.NetworkFamilies.EnOcean)
        {
            this.Sin = this.Module.GetSinTxt();
            this.SinVisibility = Visibility.Visible;
        }

        this.TreeExpanded = "true";
    }

    /// <summary>
    /// Builds the row for one signal under iMod; for example, signal UId 40 under module UId 12
    /// gives Id 40 and IdParent 12.
    /// </summary>
    public LinkPageIGlassViewModelRow(ISignal iSig, IModule iMod, int dimmer, LinkPageIGlassViewModel vm)
    {
        _vm = vm;

        this.Element = iSig;
        this.Signal = iSig;
        this.Module = iMod;
        this.Dimmer = dimmer;
        this.Sin = string.Empty;
        this.SinVisibility = Visibility.Hidden;
        // The tick box and the already-linked marker start hidden; the owner shows them for
        // channels whose work mode is not 0.
        this.CheckedVisibility = Visibility.Hidden;
        this.AlreadyLinkedVisibility = Visibility.Hidden;

        this.Name = this.Signal.Name;
        this.Path = this.Signal.Path;
        this.ImagePath = ObjectTypeManager.Instance.GetIconPath(this.Signal);
        this.Id = this.Signal.UId;
        this.IdParent = this.Module.UId;
        this.TreeExpanded = "true";
    }
}
