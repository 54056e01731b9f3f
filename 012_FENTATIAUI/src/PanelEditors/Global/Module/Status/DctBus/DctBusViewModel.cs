/*
 * Feeds a status panel with two bus readings, PollTime and ErrTot. The constructor sets their
 * label texts once from the module's StatusDctBus, and each OnUpdateLive call replaces the
 * formatted values with ones read from the current status.
 */
using FENTATIA.Assets;
using FENTATIA.Model.Core.Modules;
using FENTATIA.ObjectModel.OptionModels.Modules.Status.Dct.Bus;

namespace FENTATIA.UI.PanelEditors.Global.Module.Status.DctBus;

public class DctBusViewModel : StatusBaseViewModel
{

    #region Properties
    
    private string _pollTime;
    public string PollTime
    {
        get => _pollTime;
        set => SetProperty(ref _pollTime, value, () => PollTime);
    }

    private string _errTot;
    public string ErrTot
    {
        get => _errTot;
        set => SetProperty(ref _errTot, value, () => ErrTot);
    }
    
    private string _pollTimeTxt;
    public string PollTimeTxt
    {
        get => _pollTimeTxt;
        set => SetProperty(ref _pollTimeTxt, value, () => PollTimeTxt);
    }
    
    private string _errTotTxt;
    public string ErrTotTxt
    {
        get => _errTotTxt;
        set => SetProperty(ref _errTotTxt, value, () => ErrTotTxt);
    }
    #endregion


    #region Constructor
    public DctBusViewModel(IModule iMod)
    {
        // With no module, Module stays unset and both labels stay null.
        if(iMod == null) return;
        Module = iMod;
        
        // A status of another type also leaves the labels null.
        if (Module.GetStatusProperty() is not StatusDctBus status) return;

        PollTimeTxt = status.PollTime.GetLabelWithUnit();
        ErrTotTxt = status.ErrTot.GetLabelWithUnit();
    }
    #endregion
    
    #region Methods
    protected override void OnUpdateLive()
    {
        // The status is fetched again on each update; if it is not a StatusDctBus, the previous
        // values stay shown.
        if (Module.GetStatusProperty() is not StatusDctBus status) return;

        PollTime = status.PollTime.GetFormattedValue();
        ErrTot = status.ErrTot.GetFormattedValue();
    }
    #endregion
}
