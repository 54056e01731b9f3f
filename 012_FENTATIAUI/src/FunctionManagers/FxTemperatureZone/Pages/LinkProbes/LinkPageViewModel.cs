/*
 * Adapts the shared link-page view model to temperature-zone probe links, with one flag each for
 * heat, cool, heat auxiliary, cool auxiliary, room and outdoor probes. The base class creates rows
 * through OnCreateRow and fills them through OnLoadRow. OnSaveRow copies the flags into a link and
 * adds it to LocalGroup. OnReloadViewModel sets column visibility from the function's dynamic
 * settings.
 */
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.Links;
using FENTATIA.UI.FunctionManagers.LinkPage;

namespace FENTATIA.UI.FunctionManagers.FxTemperatureZone.Pages.LinkProbes;

using LinkProbes = FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.Links.LinkProbes;

/// <summary>
/// The LinkProbes alias above is needed because this namespace ends in LinkProbes. Without the
/// alias, the bare name would bind to the enclosing namespace instead of the link class.
/// </summary>
public class LinkPageViewModel : LinkPageViewModelBase
{
    public LinkPageViewModel(LocalGroupOptions localGroup, Model.Core.Functions.LocalGroup.LocalGroupSignals signalGroup, FunctionManagerBaseViewModel fmvm, bool showLocal) : base(localGroup, signalGroup, fmvm, showLocal, true)
    {
    }

    protected override LinkPageViewModelRowBase OnCreateRow(Model.Core.Signals.ISignal iSig, int priority, Model.Common.OptionFamilies optf)
    {
        return new LinkPageViewModelRow(iSig, priority, optf, this);
    }

    protected override void OnLoadRow(LinkPageViewModelRowBase rowBase, BaseLink link)
    {
        var row = (LinkPageViewModelRow) rowBase;
        if (row == null) return;
        // A link that is not a LinkProbes leaves Link null and the probe flags unchanged.
        row.Link = link as LinkProbes;
        if (row.Link != null)
        {
            row.ProbeHeat = row.Link.ProbeHeat;
            row.ProbeCool = row.Link.ProbeCool;
            row.ProbeHeatAux = row.Link.ProbeHeatAux;
            row.ProbeCoolAux = row.Link.ProbeCoolAux;
            row.ProbeRoom = row.Link.ProbeRoom;
            row.ProbeOutdoor = row.Link.ProbeOutdoor;
        }
    }

    /// <summary>
    /// A bad cast throws here as in OnLoadRow. A row without a link gets a new LinkProbes, and all
    /// six flags are copied into it.
    /// </summary>
    protected override void OnSaveRow(LinkPageViewModelRowBase rowBase)
    {
        var row = (LinkPageViewModelRow) rowBase;
        if (row == null) return;
        row.Link ??= new LinkProbes();
        row.Link.ProbeHeat = row.ProbeHeat;
        row.Link.ProbeCool = row.ProbeCool;
        row.Link.ProbeHeatAux = row.ProbeHeatAux;
        row.Link.ProbeCoolAux = row.ProbeCoolAux;
        row.Link.ProbeRoom = row.ProbeRoom;
        row.Link.ProbeOutdoor = row.ProbeOutdoor;
        // The link is tied to the row's signal UId before it is handed to AddToLinks.
        row.Link.Id = row.Signal.UId;
        LocalGroup.AddToLinks(row.Link);
    }

    #region Visibilita

    /// <summary>
    /// Each visibility flag below raises PropertyChanged only when its value changes.
    /// </summary>
    private bool _visibleProbeHeat;

    public bool VisibleProbeHeat
    {
        get => _visibleProbeHeat;
        set
        {
            if (_visibleProbeHeat == value) return;
            _visibleProbeHeat = value;
            OnPropertyChanged();
        }
    }

    private bool _visibleProbeCool;

    public bool VisibleProbeCool
    {
        get => _visibleProbeCool;
        set
        {
            if (_visibleProbeCool == value) return;
            _visibleProbeCool = value;
            OnPropertyChanged();
        }
    }

    private bool _visibleProbeHeatAux;

    public bool VisibleProbeHeatAux
    {
        get => _visibleProbeHeatAux;
        set
        {
            if (_visibleProbeHeatAux == value) return;
            _visibleProbeHeatAux = value;
            OnPropertyChanged();
        }
    }

    private bool _visibleProbeCoolAux;

    public bool VisibleProbeCoolAux
    {
        get => _visibleProbeCoolAux;
        set
        {
            if (_visibleProbeCoolAux == value) return;
            _visibleProbeCoolAux = value;
            OnPropertyChanged();
        }
    }

    private bool _visibleProbeRoom;

    public bool VisibleProbeRoom
    {
        get => _visibleProbeRoom;
        set
        {
            if (_visibleProbeRoom == value) return;
            _visibleProbeRoom = value;
            OnPropertyChanged();
        }
    }

    private bool _visibleProbeOutdoor;

    public bool VisibleProbeOutdoor
    {
        get => _visibleProbeOutdoor;
        set
        {
            if (_visibleProbeOutdoor == value) return;
            _visibleProbeOutdoor = value;
            OnPropertyChanged();
        }
    }

    #endregion Visibilita

    protected override void OnReloadViewModel()
    {
        // Reads dynamic settings straight from Fun, without checking the function type first.
        // Settings of any other kind return early and keep the previous visibility.
        if (Fun.GetDynamicSettings() is not Model.Core.Functions.v2.DynamicSettings.DynamicSettingsTemperatureZone dynSettings) return;
        VisibleProbeHeat = dynSettings.ProbeHeat;
        VisibleProbeCool = dynSettings.ProbeCool;
        // An auxiliary column needs both its main probe and ProbeAux. For example, ProbeHeat true,
        // ProbeCool false and ProbeAux true shows heat aux and hides cool aux.
        VisibleProbeHeatAux = dynSettings.ProbeHeat && dynSettings.ProbeAux;
        VisibleProbeCoolAux = dynSettings.ProbeCool && dynSettings.ProbeAux;
        VisibleProbeRoom = dynSettings.ProbeRoom;
        VisibleProbeOutdoor = dynSettings.ProbeOutdoor;
    }
}
