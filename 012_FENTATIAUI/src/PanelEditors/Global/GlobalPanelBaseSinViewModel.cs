/*
 * Adds editing of a module option's Sin and Sa values to the panel editor lifecycle. The base
 * class's Bind calls BasePropertyLoad and then BasePropertyUndo, and its Undo, Default and Save
 * reach the matching overrides here. Sin is edited as text and converted to and from the option's
 * integer by SinHelper. Changing that text also updates the address at once, and writes into the
 * option when a main panel is bound.
 */
using System.Windows;
using FENTATIA.Model.Core;
using FENTATIA.ObjectModel.OptionModels.Modules.BaseSin;
using FENTATIA.UI.ModuleManager.ProjectItems;
using static FENTATIA.Localization.Keys.Module.Status;

namespace FENTATIA.UI.PanelEditors.Global;

public class GlobalPanelBaseSinViewModel : GlobalPanelBaseViewModel
{
    private string _sinTxt;

    /// <summary>
    /// Sin text as last loaded or saved. Undo returns to this text rather than to the option's
    /// current value, because the SinTxt setter may already have written edits into the option.
    /// </summary>
    private string _savedSinTxt;

    private int _sa;

    private Visibility _sinVisibility;

    private Visibility _saVisibility;

    private double _numEstimateA;

    private double _numMinV;

    private Visibility _estimatedVisibility = Visibility.Hidden;

    protected override void BasePropertyLoad()
    {
        // Every override here returns early while OptSinMod is null, so an option that is not a
        // BaseSin leaves the Sin and Sa properties as they were.
        if (Option is BaseSin opt)
            OptSinMod = opt;
        if (OptSinMod == null) return;
        _savedSinTxt = SinHelper.GetString(OptSinMod.Sin.Value);
        SinTxt = _savedSinTxt;
        Sa = OptSinMod.Sa.Value;
        // Consumption and minimum bus voltage are shown only for ISmart elements; otherwise
        // EstimatedVisibility keeps its Hidden start value.
        if(Element is ISmart mod)
        {
            NumEstimateA = mod.GetConsumption();
            NumMinV = mod.GetMinBusVoltage();
            EstimatedVisibility = Visibility.Visible;
        }
    }

    protected override void BasePropertyUndo()
    {
        if (OptSinMod == null) return;
        SinTxt = _savedSinTxt;
        Sa = OptSinMod.Sa.Value;
    }

    protected override void BasePropertyDefault()
    {
        if (OptSinMod == null) return;
        SinTxt = SinHelper.GetString(OptSinMod.Sin.Default);
        Sa = OptSinMod.Sa.Default;
    }

    protected override void BasePropertySave()
    {
        if (OptSinMod == null) return;
        OptSinMod.Sin.Value = SinHelper.GetInt(SinTxt);
        // Rebuilt from the stored integer, so a later Undo shows the saved value in SinHelper's
        // text form.
        _savedSinTxt = SinHelper.GetString(OptSinMod.Sin.Value);
        OptSinMod.Sa.Value = Sa;
    }

    public string SinTxt
    {
        get => _sinTxt;
        set
        {
            if (_sinTxt == value) return;
            _sinTxt = value;
            OnPropertyChanged();
            // Runs on every real change, including the assignments made by load, undo and default.
            // The address is set through the module manager view model. With a main panel bound,
            // Sin is also written into the option before any Save, and the main panel reloads this
            // owner's address.
            if (OptSinMod != null)
            {
                AddressHelper.SetSinAddress(SinTxt, OptSinMod.Identifier.OwnerId, _mvm);
                if (_pvm != null)
                {
                    OptSinMod.Sin.Value = SinHelper.GetInt(SinTxt);
                    _pvm.LoadAddress(OptSinMod.Identifier.OwnerId);
                }
            }
        }
    }

    public int Sa
    {
        get => _sa;
        set
        {
            if (_sa == value)
                return;
            _sa = value;
            OnPropertyChanged();
        }
    }

    public Visibility SinVisibility
    {
        get => _sinVisibility;
        set
        {
            if (_sinVisibility == value)
                return;
            _sinVisibility = value;
            OnPropertyChanged();
        }
    }

    public Visibility SaVisibility
    {
        get => _saVisibility;
        set
        {
            if (_saVisibility == value)
                return;
            _saVisibility = value;
            OnPropertyChanged();
        }
    }

    public double NumEstimateA
    {
        get => _numEstimateA;
        set
        {
            if (_numEstimateA == value)
                return;
            _numEstimateA = value;
            OnPropertyChanged();
        }
    }

    public double NumMinV
    {
        get => _numMinV;
        set
        {
            if (_numMinV == value)
                return;
            _numMinV = value;
            OnPropertyChanged();
        }
    }

    public string NumEstimateATxt => Resources.NumEstimatedAMod;

    public string NumMinVTxt => Resources.NumMinBusVoltage;


    public string TooltipNumEstimateATxt => Resources.TooltipNumEstimatedAMod;

    public string TooltipNumMinVTxt => Resources.TooltipNumMinBusVoltage;


    public Visibility EstimatedVisibility
    {
        get => _estimatedVisibility;
        set
        {
            if (_estimatedVisibility == value)
                return;
            _estimatedVisibility = value;
            OnPropertyChanged();
        }
    }
}
