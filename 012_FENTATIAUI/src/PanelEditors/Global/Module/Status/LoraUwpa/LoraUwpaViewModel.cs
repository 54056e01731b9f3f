/*
 * Supplies a status panel for a module whose status is a StatusLoraUwpa. It holds seven readings,
 * each paired with a label string. The constructor fills the labels once, and each OnUpdateLive
 * call replaces the value strings with ones read from the current status. Unlike DctBusViewModel
 * and DctDeviceViewModel, the constructor assigns Module before any check and uses a
 * null-conditional lookup, so a null module just leaves every label null.
 */
using FENTATIA.Assets;
using FENTATIA.Model.Core.Modules;
using FENTATIA.ObjectModel.OptionModels.Modules.Status.Lora.LoraUwpa;

namespace FENTATIA.UI.PanelEditors.Global.Module.Status.LoraUwpa;

public class LoraUwpaViewModel : StatusBaseViewModel
{
    #region Properties

    #region Status
    /// <summary>
    /// Values in this region are rewritten by OnUpdateLive; the Txt region holds their labels,
    /// which the constructor sets once.
    /// </summary>
    private string _fwRev;
    public string FwRev
    {
        get => _fwRev;
        set => SetProperty(ref _fwRev, value, () => FwRev);
    }

    private string _rssi;
    public string Rssi
    {
        get => _rssi;
        set => SetProperty(ref _rssi, value, () => Rssi);
    }

    private string _errDecription;
    public string ErrDecription
    {
        get => _errDecription;
        set => SetProperty(ref _errDecription, value, () => ErrDecription);
    }
    
    private string _errPayload;
    public string ErrPayload
    {
        get => _errPayload;
        set => SetProperty(ref _errPayload, value, () => ErrPayload);
    }
    
    private string _errDataTimeout;
    public string ErrDataTimeout
    {
        get => _errDataTimeout;
        set => SetProperty(ref _errDataTimeout, value, () => ErrDataTimeout);
    }
    
    private string _joinTimeStamp;
    public string JoinTimeStamp
    {
        get => _joinTimeStamp;
        set => SetProperty(ref _joinTimeStamp, value, () => JoinTimeStamp);
    }

    private string _dataTimestamp;
    public string DataTimestamp
    {
        get => _dataTimestamp;
        set => SetProperty(ref _dataTimestamp, value, () => DataTimestamp);
    }
    #endregion
    
    #region Txt
    private string _fwRevTxt;
    public string FwRevTxt
    {
        get => _fwRevTxt;
        set => SetProperty(ref _fwRevTxt, value, () => FwRevTxt);
    }
    
    private string _rssiTxt;
    public string RssiTxt
    {
        get => _rssiTxt;
        set => SetProperty(ref _rssiTxt, value, () => RssiTxt);
    }
    
    private string _errDecriptionTxt;
    public string ErrDecriptionTxt
    {
        get => _errDecriptionTxt;
        set => SetProperty(ref _errDecriptionTxt, value, () => ErrDecriptionTxt);
    }
    
    private string _errPayloadTxt;
    public string ErrPayloadTxt
    {
        get => _errPayloadTxt;
        set => SetProperty(ref _errPayloadTxt, value, () => ErrPayloadTxt);
    }
    
    private string _errDataTimeoutTxt;
    public string ErrDataTimeoutTxt
    {
        get => _errDataTimeoutTxt;
        set => SetProperty(ref _errDataTimeoutTxt, value, () => ErrDataTimeoutTxt);
    }
    
    private string _joinTimeStampTxt;
    public string JoinTimeStampTxt
    {
        get => _joinTimeStampTxt;
        set => SetProperty(ref _joinTimeStampTxt, value, () => JoinTimeStampTxt);
    }
    
    private string _dataTimestampTxt;
    public string DataTimestampTxt
    {
        get => _dataTimestampTxt;
        set => SetProperty(ref _dataTimestampTxt, value, () => DataTimestampTxt);
    }
    
    #endregion
    #endregion

    #region Constructor
    public LoraUwpaViewModel(IModule iMod)
    {
        // Assigned even when iMod is null or its status type does not match, so Module always
        // mirrors the argument.
        Module = iMod;

        // The null-conditional call yields null for a missing module, which fails the type test
        // and skips the label setup.
        if (Module?.GetStatusProperty() is not StatusLoraUwpa status) return;
        
        // FwRev and Rssi labels are localized straight from their keys, while the other five go
        // through GetLabelWithUnit.
        FwRevTxt = status.FwRev.LocalizationKey.Localize();
        RssiTxt = status.Rssi.LocalizationKey.Localize();
        ErrDecriptionTxt = status.ErrDecription.GetLabelWithUnit();
        ErrPayloadTxt = status.ErrPayload.GetLabelWithUnit();
        ErrDataTimeoutTxt = status.ErrDataTimeout.GetLabelWithUnit();
        JoinTimeStampTxt = status.JoinTimeStamp.GetLabelWithUnit();
        DataTimestampTxt = status.DataTimestamp.GetLabelWithUnit();
    }
    #endregion
    
    #region Methods
    protected override void OnUpdateLive()
    {
        // The status is looked up again on each call; if it is not a StatusLoraUwpa, the previous
        // values stay displayed.
        if (Module.GetStatusProperty() is not StatusLoraUwpa status) return;

        // FwRev is taken as its raw CurrentValue, while the other six values go through
        // GetFormattedValue.
        FwRev = status.FwRev.CurrentValue;
        Rssi = status.Rssi.GetFormattedValue();
        ErrDecription = status.ErrDecription.GetFormattedValue();
        ErrPayload = status.ErrPayload.GetFormattedValue();
        ErrDataTimeout = status.ErrDataTimeout.GetFormattedValue();
        JoinTimeStamp = status.JoinTimeStamp.GetFormattedValue();
        DataTimestamp = status.DataTimestamp.GetFormattedValue();
    }
    #endregion
}
