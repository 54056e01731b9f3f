/*
 * Holds one signal's editable probe assignment as six boolean flags plus the LinkProbes it was
 * loaded from. The flags change independently of Link. The view model copies them from Link on
 * load and back on save, so edits reach the link only when it is saved.
 */
using FENTATIA.Model.Common;
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Signals;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.Links;
using FENTATIA.UI.FunctionManagers.LinkPage;

namespace FENTATIA.UI.FunctionManagers.FxTemperatureZone.Pages.LinkProbes;

using LinkProbes = FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.Links.LinkProbes;

/// <summary>
/// The type alias in this file keeps LinkProbes bound to the link class rather than to the
/// enclosing namespace of the same name.
/// </summary>
public class LinkPageViewModelRow : LinkPageViewModelRowBase
{
    public LinkPageViewModelRow(IElement iEle, LinkPageViewModelBase vm) : base(iEle, vm) { }
    public LinkPageViewModelRow(ISignal iSig, int priority, OptionFamilies optf, LinkPageViewModelBase vm) : base(iSig, priority, optf, vm) { }

    /// <summary>
    /// Null until OnLoadRow finds a matching link or OnSaveRow creates one.
    /// </summary>
    private LinkProbes _link;

    public LinkProbes Link
    {
        get => _link;
        set
        {
            // Equals skips the notification when the same link is assigned again. Like every probe
            // flag below, the setter notifies only on an actual change.
            if (Equals(_link, value)) return;
            _link = value;
            OnPropertyChanged();
        }
    }

    #region Probe

    private bool _probeHeat;

    public bool ProbeHeat
    {
        get => _probeHeat;
        set
        {
            if (_probeHeat == value) return;
            _probeHeat = value;
            OnPropertyChanged();
        }
    }

    private bool _probeCool;

    public bool ProbeCool
    {
        get => _probeCool;
        set
        {
            if (_probeCool == value) return;
            _probeCool = value;
            OnPropertyChanged();
        }
    }

    private bool _probeHeatAux;

    public bool ProbeHeatAux
    {
        get => _probeHeatAux;
        set
        {
            if (_probeHeatAux == value) return;
            _probeHeatAux = value;
            OnPropertyChanged();
        }
    }

    private bool _probeCoolAux;

    public bool ProbeCoolAux
    {
        get => _probeCoolAux;
        set
        {
            if (_probeCoolAux == value) return;
            _probeCoolAux = value;
            OnPropertyChanged();
        }
    }

    private bool _probeRoom;

    public bool ProbeRoom
    {
        get => _probeRoom;
        set
        {
            if (_probeRoom == value) return;
            _probeRoom = value;
            OnPropertyChanged();
        }
    }

    private bool _probeOutdoor;

    public bool ProbeOutdoor
    {
        get => _probeOutdoor;
        set
        {
            if (_probeOutdoor == value) return;
            _probeOutdoor = value;
            OnPropertyChanged();
        }
    }

    #endregion Probe
}
