/*
 * Adapts the shared link-page view model to temperature-zone output links, where each row carries
 * heat, cool, three heating speeds, three cooling speeds and an inverted flag. The base class
 * creates rows through OnCreateRow and then fills each one from its stored link in OnLoadRow.
 * OnSaveRow writes the row flags back into a link object and registers it with LocalGroup.
 * Separately, OnReloadViewModel reads the zone function's dynamic settings and sets one visibility
 * flag per column. Only the probe, fancoil and speed-count settings decide what is visible; the
 * row flags are not touched by a reload.
 */
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.Links;
using FENTATIA.UI.FunctionManagers.LinkPage;
using v2 = FENTATIA.Model.Core.Functions.v2;

namespace FENTATIA.UI.FunctionManagers.FxTemperatureZone.Pages.LinkOutputs;

public class LinkPageViewModel : LinkPageViewModelBase
{
    public LinkPageViewModel(LocalGroupOptions localGroup, Model.Core.Functions.LocalGroup.LocalGroupSignals signalGroup, FunctionManagerBaseViewModel fmvm, bool showLocal) : base(localGroup, signalGroup, fmvm, showLocal, true)
    {
    }

    /// <summary>
    /// Factory hook for the base class: each signal becomes an outputs row that keeps a reference
    /// back to this view model.
    /// </summary>
    protected override LinkPageViewModelRowBase OnCreateRow(Model.Core.Signals.ISignal iSig, int priority, Model.Common.OptionFamilies optf)
    {
        return new LinkPageViewModelRow(iSig, priority, optf, this);
    }

    protected override void OnLoadRow(LinkPageViewModelRowBase rowBase, BaseLink link)
    {
        // The explicit cast throws InvalidCastException for a row of another type; only a null
        // rowBase reaches the early return.
        var row = (LinkPageViewModelRow) rowBase;
        if (row == null) return;
        // A link of another type, or none, leaves Link null, and the row flags then keep whatever
        // values they already had.
        row.Link = link as LinkOutputTemperatureZone;
        if (row.Link != null)
        {
            row.Heat = row.Link.Heat;
            row.Cool = row.Link.Cool;
            row.SpeedHeat1 = row.Link.SpeedHeat1;
            row.SpeedHeat2 = row.Link.SpeedHeat2;
            row.SpeedHeat3 = row.Link.SpeedHeat3;
            row.SpeedCool1 = row.Link.SpeedCool1;
            row.SpeedCool2 = row.Link.SpeedCool2;
            row.SpeedCool3 = row.Link.SpeedCool3;
            row.Inverted = row.Link.Inverted;
        }
    }

    /// <summary>
    /// Saving is the reverse of OnLoadRow: a row without a stored link gets a new one, every flag
    /// is copied across, and the link is tied to its signal.
    /// </summary>
    protected override void OnSaveRow(LinkPageViewModelRowBase rowBase)
    {
        var row = (LinkPageViewModelRow) rowBase;
        if (row == null) return;
        row.Link ??= new LinkOutputTemperatureZone();
        row.Link.Heat = row.Heat;
        row.Link.Cool = row.Cool;
        row.Link.SpeedHeat1 = row.SpeedHeat1;
        row.Link.SpeedHeat2 = row.SpeedHeat2;
        row.Link.SpeedHeat3 = row.SpeedHeat3;
        row.Link.SpeedCool1 = row.SpeedCool1;
        row.Link.SpeedCool2 = row.SpeedCool2;
        row.Link.SpeedCool3 = row.SpeedCool3;
        row.Link.Inverted = row.Inverted;
        // The Id is set to the row signal's UId before AddToLinks, so the link is registered
        // already bound to its signal.
        row.Link.Id = row.Signal.UId;
        LocalGroup.AddToLinks(row.Link);
    }

    #region Visibilita

    /// <summary>
    /// Each visibility flag below raises PropertyChanged only when its value actually changes, so
    /// reloading with unchanged settings raises no notifications.
    /// </summary>
    private bool _visibleHeat;

    public bool VisibleHeat
    {
        get => _visibleHeat;
        set
        {
            if (_visibleHeat == value) return;
            _visibleHeat = value;
            OnPropertyChanged();
        }
    }

    private bool _visibleCool;

    public bool VisibleCool
    {
        get => _visibleCool;
        set
        {
            if (_visibleCool == value) return;
            _visibleCool = value;
            OnPropertyChanged();
        }
    }

    private bool _visibleSpeedHeat1;

    public bool VisibleSpeedHeat1
    {
        get => _visibleSpeedHeat1;
        set
        {
            if (_visibleSpeedHeat1 == value) return;
            _visibleSpeedHeat1 = value;
            OnPropertyChanged();
        }
    }

    private bool _visibleSpeedHeat2;

    public bool VisibleSpeedHeat2
    {
        get => _visibleSpeedHeat2;
        set
        {
            if (_visibleSpeedHeat2 == value) return;
            _visibleSpeedHeat2 = value;
            OnPropertyChanged();
        }
    }

    private bool _visibleSpeedHeat3;

    public bool VisibleSpeedHeat3
    {
        get => _visibleSpeedHeat3;
        set
        {
            if (_visibleSpeedHeat3 == value) return;
            _visibleSpeedHeat3 = value;
            OnPropertyChanged();
        }
    }

    private bool _visibleSpeedCool1;

    public bool VisibleSpeedCool1
    {
        get => _visibleSpeedCool1;
        set
        {
            if (_visibleSpeedCool1 == value) return;
            _visibleSpeedCool1 = value;
            OnPropertyChanged();
        }
    }

    private bool _visibleSpeedCool2;

    public bool VisibleSpeedCool2
    {
        get => _visibleSpeedCool2;
        set
        {
            if (_visibleSpeedCool2 == value) return;
            _visibleSpeedCool2 = value;
            OnPropertyChanged();
        }
    }

    private bool _visibleSpeedCool3;

    public bool VisibleSpeedCool3
    {
        get => _visibleSpeedCool3;
        set
        {
            if (_visibleSpeedCool3 == value) return;
            _visibleSpeedCool3 = value;
            OnPropertyChanged();
        }
    }

    #endregion Visibilita

    /// <summary>
    /// Leaves every visibility flag as it was unless Fun is a temperature-zone function whose
    /// dynamic settings are the temperature-zone kind.
    /// </summary>
    protected override void OnReloadViewModel()
    {
        if (Fun is v2.FnTemperatureZone fn)
            if (fn.GetDynamicSettings() is v2.DynamicSettings.DynamicSettingsTemperatureZone dynSettings)
            {
                VisibleHeat = dynSettings.ProbeHeat;
                VisibleCool = dynSettings.ProbeCool;
                // Speed columns only appear for a fancoil zone that has a heating probe; otherwise
                // all three heating speeds are hidden.
                if (dynSettings.Fancoil && dynSettings.ProbeHeat)
                {
                    // The speed count shows one fewer column than its value. For example,
                    // HeatingSpeedNumber 3 shows SpeedHeat1 and SpeedHeat2 and hides SpeedHeat3,
                    // while 4 shows all three.
                    switch (dynSettings.HeatingSpeedNumber)
                    {
                        // Any count outside 2 to 4, for example 0, 1 or 5, hides every heating
                        // speed column.
                        default:
                            VisibleSpeedHeat1 = false;
                            VisibleSpeedHeat2 = false;
                            VisibleSpeedHeat3 = false;
                            break;
                        case 2:
                            VisibleSpeedHeat1 = true;
                            VisibleSpeedHeat2 = false;
                            VisibleSpeedHeat3 = false;
                            break;
                        case 3:
                            VisibleSpeedHeat1 = true;
                            VisibleSpeedHeat2 = true;
                            VisibleSpeedHeat3 = false;
                            break;
                        case 4:
                            VisibleSpeedHeat1 = true;
                            VisibleSpeedHeat2 = true;
                            VisibleSpeedHeat3 = true;
                            break;
                    }
                }
                else
                {
                    VisibleSpeedHeat1 = false;
                    VisibleSpeedHeat2 = false;
                    VisibleSpeedHeat3 = false;
                }
                // Cooling speeds follow the same rule as heating, driven by ProbeCool and
                // CoolingSpeedNumber. For example, CoolingSpeedNumber 2 shows only SpeedCool1.
                if (dynSettings.Fancoil && dynSettings.ProbeCool)
                {
                    switch (dynSettings.CoolingSpeedNumber)
                    {
                        default:
                            VisibleSpeedCool1 = false;
                            VisibleSpeedCool2 = false;
                            VisibleSpeedCool3 = false;
                            break;
                        case 2:
                            VisibleSpeedCool1 = true;
                            VisibleSpeedCool2 = false;
                            VisibleSpeedCool3 = false;
                            break;
                        case 3:
                            VisibleSpeedCool1 = true;
                            VisibleSpeedCool2 = true;
                            VisibleSpeedCool3 = false;
                            break;
                        case 4:
                            VisibleSpeedCool1 = true;
                            VisibleSpeedCool2 = true;
                            VisibleSpeedCool3 = true;
                            break;
                    }
                }
                else
                {
                    VisibleSpeedCool1 = false;
                    VisibleSpeedCool2 = false;
                    VisibleSpeedCool3 = false;
                }
            }
    }
}
