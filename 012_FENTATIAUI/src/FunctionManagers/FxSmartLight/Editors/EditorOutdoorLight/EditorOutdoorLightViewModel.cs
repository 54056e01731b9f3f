/*
 * Edits the outdoor-light settings of a smart-light function: two integer set points, two integer
 * delays and on/off action commands, plus the min and max of each number and a helper image.
 * OnLoad casts the base editor's objects to the smart-light types. It then copies labels, bounds
 * and commands from FxModel.OutdoorLight and loads an SVG. The other overrides work on the stored
 * FxModel, and those that read it stop early while it is null. OnReload and OnDefault fill the
 * four numbers from current or default values, and OnCheckData compares them back. OnSave writes
 * them and both commands only when a change is found, then sends the parameter to the controller
 * in live mode.
 */
using System;
using Microsoft.Win32;
using System.Runtime.CompilerServices;
using DevExpress.Mvvm;

using System.Windows.Media;
using FENTATIA.Assets;
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Functions.v2;
using FENTATIA.ObjectModel.OptionModels.Functions.Commands;
using FENTATIA.UI.FunctionManagers.BaseEditor;
using FENTATIA.UI.PanelEditors.ActionPanels;
using DevExpress.Xpf.Grid;
using System.Runtime.Intrinsics.X86;

namespace FENTATIA.UI.FunctionManagers.FxSmartLight.Editors.EditorOutdoorLight;

public class EditorOutdoorLightViewModel : EditorVm
{
    // Constructeur
    public EditorOutdoorLightViewModel(FENTATIA.Model.Core.Functions.FnBase fun, FunctionManagerBaseViewModel? fvm = null,
        int type = 0, bool functionManagerMode = true)
        : base(fun, fvm, type, functionManagerMode, false)
    {
    }

    /// <summary>
    /// Null until OnLoad succeeds, and it stays null when the function is not an FnSmartLight.
    /// OnReload, OnDefault, OnCheckData and OnSave all return early on it.
    /// </summary>
    private FnSmartLight? _fxModel;
    public FnSmartLight? FxModel
    {
        get => _fxModel;
        set
        {
            if (Equals(_fxModel, value)) return;
            _fxModel = value;
            OnPropertyChanged(nameof(FxModel));
        }
    }
    /// <summary>
    /// Set in OnLoad from the base FunctionViewModel. Nothing else in this class reads it, so it is
    /// exposed only through the property.
    /// </summary>
    private SmartLightViewModel? _functionSmartLightViewModel;
    public SmartLightViewModel? FunctionSmartLightViewModel
    {
        get => _functionSmartLightViewModel;
        set
        {
            if (Equals(_functionSmartLightViewModel, value)) return;
            _functionSmartLightViewModel = value;
            OnPropertyChanged(nameof(FunctionSmartLightViewModel));
        }
    }

    protected override void OnLoad()
    {
        FunctionSmartLightViewModel = FunctionViewModel as SmartLightViewModel;
        FxModel = FxBase as FnSmartLight;
        if (FxModel == null) return;
        // Numeric labels come from GetLabelWithUnit and the action labels from localizing their
        // keys. They are set once here and are not updated by OnReload.
        this.SpOnTxt = FxModel.OutdoorLight.SpOn.GetLabelWithUnit();
        this.SpOffTxt = FxModel.OutdoorLight.SpOff.GetLabelWithUnit();
        this.DelayOnTxt = FxModel.OutdoorLight.DelayOn.GetLabelWithUnit();
        this.DelayOffTxt = FxModel.OutdoorLight.DelayOff.GetLabelWithUnit();
        this.ActionOnTxt = FxModel.OutdoorLight.ActionOn.LocalizationKey.Localize();
        this.ActionOffTxt = FxModel.OutdoorLight.ActionOff.LocalizationKey.Localize();
        // The bounds are copied once from the model parameters. Nothing in this class clamps SpOn,
        // SpOff, DelayOn or DelayOff to them, so a value outside the range is still compared and
        // saved as it is.
        this.SpOnMin = FxModel.OutdoorLight.SpOn.Min;
        this.SpOnMax = FxModel.OutdoorLight.SpOn.Max;
        this.SpOffMin = FxModel.OutdoorLight.SpOff.Min;
        this.SpOffMax = FxModel.OutdoorLight.SpOff.Max;
        this.DelayOnMin = FxModel.OutdoorLight.DelayOn.Min;
        this.DelayOnMax = FxModel.OutdoorLight.DelayOn.Max;
        this.DelayOffMin = FxModel.OutdoorLight.DelayOff.Min;
        this.DelayOffMax = FxModel.OutdoorLight.DelayOff.Max;
        // Each panel is built from the command currently stored in the model, together with the
        // raw function's part number and the model. Assigning a new panel raises PropertyChanged
        // for it.
        this.ActionOn = new ActionPanelViewModel(FxModel.OutdoorLight.ActionOn.Cmd,
            FxModel.RawFunction.GetPartNumber(), FxModel, false);
        this.ActionOff = new ActionPanelViewModel(FxModel.OutdoorLight.ActionOff.Cmd,
                                          FxModel.RawFunction.GetPartNumber(), FxModel, false);
        // The image loads after the early return, so a function that is not a smart-light gets no
        // helper image. The relative path is resolved by the ObjectTypeManager singleton.
        this.ImageHelper = ObjectTypeManager.Instance.LoadImage("FunctionManager/SmartLight/OutdoorLight.svg");
    }
    protected override void OnReload()
    {
        if (FxModel == null) return;
        // Reads CurrentValue, the value OnCheckData compares against, so right after a reload the
        // four numbers count as unmodified.
        this.SpOn = FxModel.OutdoorLight.SpOn.CurrentValue;
        this.SpOff = FxModel.OutdoorLight.SpOff.CurrentValue;
        this.DelayOn = FxModel.OutdoorLight.DelayOn.CurrentValue;
        this.DelayOff = FxModel.OutdoorLight.DelayOff.CurrentValue;
        ActionOn?.Refresh();
        ActionOff?.Refresh();
    }

    /// <summary>
    /// Only the action panels are refreshed, and no FxModel check is needed because both calls are
    /// null-conditional.
    /// </summary>
    protected override void OnRefresh()
    {
        ActionOn?.Refresh();
        ActionOff?.Refresh();
    }
    protected override void OnDefault()
    {
        if (FxModel == null) return;
        // Example: a default of 10 against a CurrentValue of 20 sets SpOn to 10 and makes
        // OnCheckData return true. The model itself changes only in OnSave.
        this.SpOn = FxModel.OutdoorLight.SpOn.Default;
        this.SpOff = FxModel.OutdoorLight.SpOff.Default;
        this.DelayOn = FxModel.OutdoorLight.DelayOn.Default;
        this.DelayOff = FxModel.OutdoorLight.DelayOff.Default;
        ActionOn?.Default();
        ActionOff?.Default();
    }
    protected override bool OnCheckData()
    {
        if (FxModel == null) return false;
        bool result=false;
        // The four comparisons are joined with ||, so evaluation stops at the first difference.
        // Both action panels are still asked afterwards, because their results are ORed in
        // separately.
        result |= !(SpOn == FxModel.OutdoorLight.SpOn.CurrentValue) ||
                !(SpOff == FxModel.OutdoorLight.SpOff.CurrentValue) ||
                !(DelayOn == FxModel.OutdoorLight.DelayOn.CurrentValue) ||
                !(DelayOff == FxModel.OutdoorLight.DelayOff.CurrentValue);
        if (ActionOn != null)
            result |= ActionOn.GetModified();
        if (ActionOff != null)
            result |= ActionOff.GetModified();
        return result;
    }
    protected override void OnSave()
    {
        if (FxModel == null) return;
        // The change check guards both the model writes and the controller send, so saving an
        // unchanged editor does nothing.
        if (OnCheckData())
        {
            // All four numbers are written together, even if only one of them or only an action
            // panel changed.
            FxModel.OutdoorLight.SpOn.Value = SpOn;
            FxModel.OutdoorLight.SpOff.Value = SpOff;
            FxModel.OutdoorLight.DelayOn.Value = DelayOn;
            FxModel.OutdoorLight.DelayOff.Value = DelayOff;
            // SaveAndGetCommand is called on both panels whenever anything changed. Its result
            // passes through an as-cast, so a command that is not an ActionSmartLight ends up as
            // null in the model.
            FxModel.OutdoorLight.ActionOn.Cmd = ActionOn.SaveAndGetCommand() as ActionSmartLight;
            FxModel.OutdoorLight.ActionOff.Cmd = ActionOff.SaveAndGetCommand() as ActionSmartLight;
            // In live mode, the OutdoorLight parameter identified by ParameterId is sent through
            // OptManager after the model has been updated.
            if (IsLive)
                OptManager.SendParameterDataToController(FxModel.OutdoorLight.ParameterId.Value);
        }
    }

    /// <summary>
    /// Editor copies of the model's numbers. The setters skip equal values, so bindings see
    /// PropertyChanged only on real changes.
    /// </summary>
    private int _spOn;
    public int SpOn
    {
        get => _spOn;
        set
        {
            if (_spOn == value) return;
            _spOn = value;
            OnPropertyChanged(nameof(SpOn));
        }
    }
    private int _spOff;
    public int SpOff
    {
        get => _spOff;
        set
        {
            if (_spOff == value) return;
            _spOff = value;
            OnPropertyChanged(nameof(SpOff));
        }
    }
    private int _delayOn;
    public int DelayOn
    {
        get => _delayOn;
        set
        {
            if (_delayOn == value) return;
            _delayOn = value;
            OnPropertyChanged(nameof(DelayOn));
        }
    }
    private int _delayOff;
    public int DelayOff
    {
        get => _delayOff;
        set
        {
            if (_delayOff == value) return;
            _delayOff = value;
            OnPropertyChanged(nameof(DelayOff));
        }
    }
    /// <summary>
    /// The panels are set only in OnLoad, so they remain null until a smart-light function has
    /// loaded. OnReload, OnRefresh, OnDefault and OnCheckData allow for that with ?. or explicit
    /// null checks.
    /// </summary>
    private ActionPanelViewModel _actionOn;
    public ActionPanelViewModel ActionOn
    {
        get => _actionOn;
        set
        {
            if (Equals(_actionOn, value)) return;
            _actionOn = value;
            OnPropertyChanged(nameof(ActionOn));
        }
    }
    private ActionPanelViewModel _actionOff;
    public ActionPanelViewModel ActionOff
    {
        get => _actionOff;
        set
        {
            if (Equals(_actionOff, value)) return;
            _actionOff = value;
            OnPropertyChanged(nameof(ActionOff));
        }
    }
    /// <summary>
    /// Range bounds for the four numbers. OnLoad fills them from each parameter's Min and Max, and
    /// neither reload nor default touches them.
    /// </summary>
    private int _spOnMin;
    public int SpOnMin
    {
        get => _spOnMin;
        set
        {
            if (_spOnMin == value) return;
            _spOnMin = value;
            OnPropertyChanged(nameof(SpOnMin));
        }
    }
    private int _spOnMax;
    public int SpOnMax
    {
        get => _spOnMax;
        set
        {
            if (_spOnMax == value) return;
            _spOnMax = value;
            OnPropertyChanged(nameof(SpOnMax));
        }
    }
    private int _spOffMin;
    public int SpOffMin
    {
        get => _spOffMin;
        set
        {
            if (_spOffMin == value) return;
            _spOffMin = value;
            OnPropertyChanged(nameof(SpOffMin));
        }
    }
    private int _spOffMax;
    public int SpOffMax
    {
        get => _spOffMax;
        set
        {
            if (_spOffMax == value) return;
            _spOffMax = value;
            OnPropertyChanged(nameof(SpOffMax));
        }
    }
    private int _delayOnMin;
    public int DelayOnMin
    {
        get => _delayOnMin;
        set
        {
            if (_delayOnMin == value) return;
            _delayOnMin = value;
            OnPropertyChanged(nameof(DelayOnMin));
        }
    }
    private int _delayOnMax;
    public int DelayOnMax
    {
        get => _delayOnMax;
        set
        {
            if (_delayOnMax == value) return;
            _delayOnMax = value;
            OnPropertyChanged(nameof(DelayOnMax));
        }
    }
    private int _delayOffMin;
    public int DelayOffMin
    {
        get => _delayOffMin;
        set
        {
            if (_delayOffMin == value) return;
            _delayOffMin = value;
            OnPropertyChanged(nameof(DelayOffMin));
        }
    }
    private int _delayOffMax;
    public int DelayOffMax
    {
        get => _delayOffMax;
        set
        {
            if (_delayOffMax == value) return;
            _delayOffMax = value;
            OnPropertyChanged(nameof(DelayOffMax));
        }
    }
    /// <summary>
    /// The display labels are compared ordinally, so a change in letter case alone still raises
    /// PropertyChanged.
    /// </summary>
    private string _spOnTxt;
    public string SpOnTxt
    {
        get => _spOnTxt;
        set
        {
            if (string.Equals(_spOnTxt, value, StringComparison.Ordinal)) return;
            _spOnTxt = value;
            OnPropertyChanged(nameof(SpOnTxt));
        }
    }
    private string _spOffTxt;
    public string SpOffTxt
    {
        get => _spOffTxt;
        set
        {
            if (string.Equals(_spOffTxt, value, StringComparison.Ordinal)) return;
            _spOffTxt = value;
            OnPropertyChanged(nameof(SpOffTxt));
        }
    }
    private string _delayOnTxt;
    public string DelayOnTxt
    {
        get => _delayOnTxt;
        set
        {
            if (string.Equals(_delayOnTxt, value, StringComparison.Ordinal)) return;
            _delayOnTxt = value;
            OnPropertyChanged(nameof(DelayOnTxt));
        }
    }
    private string _delayOffTxt;
    public string DelayOffTxt
    {
        get => _delayOffTxt;
        set
        {
            if (string.Equals(_delayOffTxt, value, StringComparison.Ordinal)) return;
            _delayOffTxt = value;
            OnPropertyChanged(nameof(DelayOffTxt));
        }
    }
    private string _actionOnTxt;
    public string ActionOnTxt
    {
        get => _actionOnTxt;
        set
        {
            if (string.Equals(_actionOnTxt, value, StringComparison.Ordinal)) return;
            _actionOnTxt = value;
            OnPropertyChanged(nameof(ActionOnTxt));
        }
    }
    private string _actionOffTxt;
    public string ActionOffTxt
    {
        get => _actionOffTxt;
        set
        {
            if (string.Equals(_actionOffTxt, value, StringComparison.Ordinal)) return;
            _actionOffTxt = value;
            OnPropertyChanged(nameof(ActionOffTxt));
        }
    }
    
    /// <summary>
    /// Helper picture for the outdoor-light editor, set from an SVG resource in OnLoad. The
    /// equality guard avoids notifying again for the same instance.
    /// </summary>
    private ImageSource? _imageHelper;
    public ImageSource? ImageHelper
    {
        get => _imageHelper;
        set
        {
            if (Equals(_imageHelper, value)) return;
            _imageHelper = value;
            OnPropertyChanged(nameof(ImageHelper));
        }
    }
}
