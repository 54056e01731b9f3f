/*
 * Edits the room-occupancy settings of a smart-light function: a boolean flag, an integer delay
 * and two action commands. OnLoad casts the base editor's function and view model to the
 * smart-light types, fills the localized labels and creates one ActionPanelViewModel per action.
 * The other overrides work on the FxModel that OnLoad stored, and those that read it stop early
 * while it is null. OnReload and OnDefault copy the model's current or default values into the
 * editor, and OnCheckData compares them back. OnSave writes to the model only when that check
 * finds a change, then sends the parameter to the controller in live mode.
 */
using System;
using Microsoft.Win32;
using System.Runtime.CompilerServices;
using DevExpress.Mvvm;

using FENTATIA.Assets;
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Functions.v2;
using FENTATIA.ObjectModel.OptionModels.Functions.Commands;
using FENTATIA.UI.FunctionManagers.BaseEditor;
using FENTATIA.UI.PanelEditors.ActionPanels;
using DevExpress.Xpf.Grid;
using System.Runtime.Intrinsics.X86;

namespace FENTATIA.UI.FunctionManagers.FxSmartLight.Editors.EditorOccupancy;

public class EditorOccupancyViewModel : EditorVm
{
    // Constructeur
    public EditorOccupancyViewModel(FENTATIA.Model.Core.Functions.FnBase fun, FunctionManagerBaseViewModel? fvm = null,
        int type = 0, bool functionManagerMode = true)
        : base(fun, fvm, type, functionManagerMode, false)
    {
    }

    /// <summary>
    /// Set in OnLoad by an as-cast, so it is null when the function is not an FnSmartLight. Every
    /// override that reads RoomOccupancy checks it first.
    /// </summary>
    private FnSmartLight? _fxModel;
    public FnSmartLight? FxModel
    {
        get => _fxModel;
        set
        {
            // The equality guard means assigning the same instance again raises no
            // PropertyChanged.
            if (Equals(_fxModel, value)) return;
            _fxModel = value;
            OnPropertyChanged(nameof(FxModel));
        }
    }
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
        // Both casts use as, so an object of another type leaves the property null instead of
        // throwing. Only a null FxModel stops the load.
        FunctionSmartLightViewModel = FunctionViewModel as SmartLightViewModel;
        FxModel = FxBase as FnSmartLight;
        if (FxModel == null) return;
        this.ReloadEsTxt = FxModel.RoomOccupancy.ReloadEs.LocalizationKey.Localize();
        this.DelayTxt= FxModel.RoomOccupancy.Delay.GetLabelWithUnit();
        this.ActionOnTxt = FxModel.RoomOccupancy.ActionOn.LocalizationKey.Localize();
        this.ActionOffTxt = FxModel.RoomOccupancy.ActionOff.LocalizationKey.Localize();
        // The panels receive the stored command, the raw function's part number and the model.
        // They are created only here, so until OnLoad succeeds ActionOn and ActionOff stay null,
        // which the ?. calls in the other overrides allow for.
        this.ActionOn = new ActionPanelViewModel(FxModel.RoomOccupancy.ActionOn.Cmd,
            FxModel.RawFunction.GetPartNumber(), FxModel, false);
        this.ActionOff = new ActionPanelViewModel(FxModel.RoomOccupancy.ActionOff.Cmd,
                                          FxModel.RawFunction.GetPartNumber(), FxModel, false);
    }
    protected override void OnReload()
    {
        if (FxModel == null) return;
        // Copies CurrentValue, the same property OnCheckData compares against, so right after a
        // reload these two fields count as unchanged.
        this.ReloadEs = FxModel.RoomOccupancy.ReloadEs.CurrentValue;
        this.Delay = FxModel.RoomOccupancy.Delay.CurrentValue;
        ActionOn?.Refresh();
        ActionOff?.Refresh();
    }

    /// <summary>
    /// Only the action panels are refreshed; the flag and delay keep whatever is in the editor.
    /// </summary>
    protected override void OnRefresh()
    {
        ActionOn?.Refresh();
        ActionOff?.Refresh();
    }
    protected override void OnDefault()
    {
        if (FxModel == null) return;
        // Defaults go into the editor properties only, and the model stays untouched until OnSave.
        // A default that differs from CurrentValue makes OnCheckData report a change.
        this.ReloadEs = FxModel.RoomOccupancy.ReloadEs.Default;
        this.Delay = FxModel.RoomOccupancy.Delay.Default;
        ActionOn?.Default();
        ActionOff?.Default();
    }
    protected override bool OnCheckData()
    {
        if (FxModel == null) return false;
        bool result=false;
        // Example: ReloadEs false in the editor against a CurrentValue of true gives true even if
        // both panels report no change. Because results are combined with |=, any single
        // difference decides.
        result |= !(ReloadEs == FxModel.RoomOccupancy.ReloadEs.CurrentValue) ||
                !(Delay == FxModel.RoomOccupancy.Delay.CurrentValue) ;
        if (ActionOn != null)
            result |= ActionOn.GetModified();
        if (ActionOff != null)
            result |= ActionOff.GetModified();
        return result;
    }
    protected override void OnSave()
    {
        if (FxModel == null) return;
        // The write happens only when something differs, so an unchanged editor neither touches
        // the model nor sends anything to the controller.
        if (OnCheckData())
        {
            // Writes go to Value, while the comparisons read CurrentValue.
            FxModel.RoomOccupancy.ReloadEs.Value = ReloadEs;
            FxModel.RoomOccupancy.Delay.Value = Delay; 
            // The result of SaveAndGetCommand is cast with as, so a command that is not an
            // ActionSmartLight is stored as null.
            FxModel.RoomOccupancy.ActionOn.Cmd = ActionOn.SaveAndGetCommand() as ActionSmartLight;
            FxModel.RoomOccupancy.ActionOff.Cmd = ActionOff.SaveAndGetCommand() as ActionSmartLight;
            // The occupancy parameter, identified by its ParameterId, is sent to the controller
            // only in live mode. Otherwise the change stays in the model.
            if (IsLive)
                OptManager.SendParameterDataToController(FxModel.RoomOccupancy.ParameterId.Value);
        }
    }
    private bool _reloadEs;
    public bool ReloadEs
    {
        get => _reloadEs;
        set
        {
            if (_reloadEs == value) return;
            _reloadEs = value;
            OnPropertyChanged(nameof(ReloadEs));
        }
    }
    private int _delay;
    public int Delay
    {
        get => _delay;
        set
        {
            if (_delay == value) return;
            _delay = value;
            OnPropertyChanged(nameof(Delay));
        }
    }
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
    private string _reloadEsTxt;
    public string ReloadEsTxt
    {
        get => _reloadEsTxt;
        set
        {
            // The label setters compare ordinally, so only an exact text change raises
            // PropertyChanged.
            if (string.Equals(_reloadEsTxt, value, StringComparison.Ordinal)) return;
            _reloadEsTxt = value;
            OnPropertyChanged(nameof(ReloadEsTxt));
        }
    }
    private string _delayTxt;
    public string DelayTxt
    {
        get => _delayTxt;
        set
        {
            if (string.Equals(_delayTxt, value, StringComparison.Ordinal)) return;
            _delayTxt = value;
            OnPropertyChanged(nameof(DelayTxt));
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
}
