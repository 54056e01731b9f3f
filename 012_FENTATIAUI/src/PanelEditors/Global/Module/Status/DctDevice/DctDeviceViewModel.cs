/*
 * Supplies a device status panel with five readings from the module's StatusDctDevice: Sa, ErrTot,
 * ErrCrc, ErrExc and ErrTimeout. The constructor sets each label once through GetLabelWithUnit.
 * Each OnUpdateLive call replaces the five value strings with GetFormattedValue results from the
 * current status. LiveIsCollapsed is a bindable flag that DctDeviceUc flips on each left mouse
 * press.
 */
using FENTATIA.Assets;
using FENTATIA.Model.Core.Modules;
using FENTATIA.ObjectModel.OptionModels.Modules.Status.Dct.Device;

namespace FENTATIA.UI.PanelEditors.Global.Module.Status.DctDevice;

public class DctDeviceViewModel : StatusBaseViewModel
{
    #region Properties
    /// <summary>
    /// The setter raises a change notification only when the value really changes, so writing the
    /// same value again stays silent.
    /// </summary>
    private bool _liveIsCollapsed;
    public bool LiveIsCollapsed
    {
        get => _liveIsCollapsed;
        set
        {
            if (_liveIsCollapsed == value) return;
            _liveIsCollapsed = value;
            OnPropertyChanged(()=>LiveIsCollapsed);
        }
    }
    
    private string _sa;
    public string Sa
    {
        get => _sa;
        set => SetProperty(ref _sa, value, () => Sa);
    }

    private string _errTot;
    public string ErrTot
    {
        get => _errTot;
        set => SetProperty(ref _errTot, value, () => ErrTot);
    }
    
    private string _errCrc;
    public string ErrCrc
    {
        get => _errCrc;
        set => SetProperty(ref _errCrc, value, () => ErrCrc);
    }
    
    private string _errExc;
    public string ErrExc
    {
        get => _errExc;
        set => SetProperty(ref _errExc, value, () => ErrExc);
    }
    
    private string _errTimeout;
    public string ErrTimeout
    {
        get => _errTimeout;
        set => SetProperty(ref _errTimeout, value, () => ErrTimeout);
    }
    
    private string _saTxt;
    public string SaTxt
    {
        get => _saTxt;
        set => SetProperty(ref _saTxt, value, () => SaTxt);
    }
    
    private string _errTotTxt;
    public string ErrTotTxt
    {
        get => _errTotTxt;
        set => SetProperty(ref _errTotTxt, value, () => ErrTotTxt);
    }
    
    private string _errCrcTxt;
    public string ErrCrcTxt
    {
        get => _errCrcTxt;
        set => SetProperty(ref _errCrcTxt, value, () => ErrCrcTxt);
    }
    
    private string _errExcTxt;
    public string ErrExcTxt
    {
        get => _errExcTxt;
        set => SetProperty(ref _errExcTxt, value, () => ErrExcTxt);
    }
    
    private string _errTimeoutTxt;
    public string ErrTimeoutTxt
    {
        get => _errTimeoutTxt;
        set => SetProperty(ref _errTimeoutTxt, value, () => ErrTimeoutTxt);
    }
    #endregion

    #region Constructor
    public DctDeviceViewModel(IModule iMod)
    {
        // A null module leaves Module unset, every label null and LiveIsCollapsed at false.
        if(iMod == null) return;
        Module = iMod;
        
        // When the status is not a StatusDctDevice, the labels stay null and the flag keeps its
        // field default of false.
        if(Module.GetStatusProperty() is not StatusDctDevice status) return;
        
        SaTxt = status.Sa.GetLabelWithUnit();
        ErrTotTxt = status.ErrTot.GetLabelWithUnit();
        ErrCrcTxt = status.ErrCrc.GetLabelWithUnit();
        ErrExcTxt = status.ErrExc.GetLabelWithUnit();
        ErrTimeoutTxt = status.ErrTimeout.GetLabelWithUnit();
        // Matches the field default, so the flag starts as false on every path.
        LiveIsCollapsed = false;
    }
    #endregion
    
    #region Methods
    protected override void OnUpdateLive()
    {
        // Values are read again on each call; a status of another type leaves the previous strings
        // on display.
        if (Module.GetStatusProperty() is not StatusDctDevice status) return;

        Sa = status.Sa.GetFormattedValue();
        ErrTot = status.ErrTot.GetFormattedValue();
        ErrCrc = status.ErrCrc.GetFormattedValue();
        ErrExc = status.ErrExc.GetFormattedValue();
        ErrTimeout = status.ErrTimeout.GetFormattedValue();
    }
    #endregion
}
