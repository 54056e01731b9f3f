/*
 * Holds one signal's editable assignment to temperature-zone outputs, as a set of boolean flags
 * plus the link object they came from. The flags are independent backing fields, and setting them
 * never touches Link. The view model copies Link into the flags on load and copies the flags back
 * into Link on save, so edits stay only on the row until a save.
 */
using FENTATIA.Model.Common;
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Signals;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.Links;
using FENTATIA.UI.FunctionManagers.LinkPage;

namespace FENTATIA.UI.FunctionManagers.FxTemperatureZone.Pages.LinkOutputs;

/// <summary>
/// Both constructors pass straight to the base; the view model's OnCreateRow uses the signal,
/// priority and option-family overload.
/// </summary>
public class LinkPageViewModelRow : LinkPageViewModelRowBase
{
    public LinkPageViewModelRow(IElement iEle, LinkPageViewModelBase vm) : base(iEle, vm) { }
    public LinkPageViewModelRow(ISignal iSig, int priority, OptionFamilies optf, LinkPageViewModelBase vm) : base(iSig, priority, optf, vm) { }

    #region Link
    /// <summary>
    /// This is the stored link the row was loaded from, or the one OnSaveRow created for it. It
    /// stays null until then for a signal that has no link.
    /// </summary>
    private LinkOutputTemperatureZone _link;
    public LinkOutputTemperatureZone Link
    {
        get => _link;
        set
        {
            // Uses Equals so that assigning the same link again raises no PropertyChanged.
            if (Equals(_link, value)) return;
            _link = value;
            OnPropertyChanged();
        }
    }
    #endregion Link

    #region Output
    /// <summary>
    /// Each output flag below raises PropertyChanged only on a real change, so the copy in
    /// OnLoadRow stays silent for values that are already equal.
    /// </summary>
    private bool _inverted;
    public bool Inverted
    {
        get => _inverted;
        set
        {
            if (_inverted == value) return;
            _inverted = value;
            OnPropertyChanged();
        }
    }

    private bool _heat;
    public bool Heat
    {
        get => _heat;
        set
        {
            if (_heat == value) return;
            _heat = value;
            OnPropertyChanged();
        }
    }

    private bool _speedHeat1;
    public bool SpeedHeat1
    {
        get => _speedHeat1;
        set
        {
            if (_speedHeat1 == value) return;
            _speedHeat1 = value;
            OnPropertyChanged();
        }
    }

    private bool _speedHeat2;
    public bool SpeedHeat2
    {
        get => _speedHeat2;
        set
        {
            if (_speedHeat2 == value) return;
            _speedHeat2 = value;
            OnPropertyChanged();
        }
    }

    private bool _speedHeat3;
    public bool SpeedHeat3
    {
        get => _speedHeat3;
        set
        {
            if (_speedHeat3 == value) return;
            _speedHeat3 = value;
            OnPropertyChanged();
        }
    }

    private bool _cool;
    public bool Cool
    {
        get => _cool;
        set
        {
            if (_cool == value) return;
            _cool = value;
            OnPropertyChanged();
        }
    }

    private bool _speedCool1;
    public bool SpeedCool1
    {
        get => _speedCool1;
        set
        {
            if (_speedCool1 == value) return;
            _speedCool1 = value;
            OnPropertyChanged();
        }
    }

    private bool _speedCool2;
    public bool SpeedCool2
    {
        get => _speedCool2;
        set
        {
            if (_speedCool2 == value) return;
            _speedCool2 = value;
            OnPropertyChanged();
        }
    }

    private bool _speedCool3;
    public bool SpeedCool3
    {
        get => _speedCool3;
        set
        {
            if (_speedCool3 == value) return;
            _speedCool3 = value;
            OnPropertyChanged();
        }
    }

    #endregion Output
}
