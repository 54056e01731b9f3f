/*
 * Exposes one module's device status to a WPF view as bindable strings. The constructor fills the
 * fixed label texts once, and OnUpdateLive refreshes the matching value texts from the same status
 * object. Both read the status through Module.GetStatusProperty() and do nothing unless it is a
 * StatusWidupDevice. Each setter compares with ordinal equality and raises PropertyChanged only on
 * a real change. The constructor must run first, because it stores the module that OnUpdateLive
 * reads.
 */
using System;
using System.Windows;
using FENTATIA.Assets;
using FENTATIA.Localization;
using FENTATIA.Model.Core.Modules;
using FENTATIA.ObjectModel.OptionModels.Modules.Status;
using FENTATIA.ObjectModel.OptionModels.Modules.Status.Widup.Device;

namespace FENTATIA.UI.PanelEditors.Global.Module.Status.WidupDevice;

public class WidupDeviceViewModel : StatusBaseViewModel
{
    /// <summary>
    /// A null module returns before Module is assigned. A status of another type returns after
    /// Module is assigned. In both cases every label text is left null.
    /// </summary>
    public WidupDeviceViewModel(IModule iMod)
    {
        if(iMod == null)
            return;

        Module = iMod;

        if(Module.GetStatusProperty() is not StatusWidupDevice status)
            return;

        // The Sin, Lqi and Fw labels are the plain localized key, while the Sa, Vbatt and
        // TimeStamp labels come from GetLabelWithUnit.
        this.SinTxt       = status.Sin.LocalizationKey.Localize();
        this.SaTxt        = status.Sa.GetLabelWithUnit();
        this.LqiTxt       = status.Lqi.LocalizationKey.Localize();
        this.FwTxt        = status.Fw.LocalizationKey.Localize();
        this.VbattTxt     = status.Vbatt.GetLabelWithUnit();
        this.TimeStampTxt = status.TimeStamp.GetLabelWithUnit();

    }

    /// <summary>
    /// Rereads the status on every call instead of caching it, so a replaced status object is
    /// picked up. A status of another type leaves the previously shown values in place.
    /// </summary>
    protected override void OnUpdateLive()
    {
        if(Module.GetStatusProperty() is not StatusWidupDevice status)
            return;

        this.Sin       = status.Sin.GetFormattedValue();
        this.Sa        = status.Sa.GetFormattedValue();
        this.Lqi       = status.Lqi.GetFormattedValue();
        this.Fw        = status.Fw.GetFormattedValue();
        this.Vbatt     = status.Vbatt.GetFormattedValue();
        // The battery row is shown only for a positive reading. Zero or a negative value collapses
        // it, and it starts collapsed from the field default.
        this.VbattVisibility  = status.Vbatt.CurrentValue > 0 ? Visibility.Visible : Visibility.Collapsed;
            
        // TimeStamp.CurrentValue is treated as seconds since the Unix epoch in UTC and then
        // converted to the machine's time zone. For example, 3600 is 01:00:00 UTC on 1 Jan 1970;
        // on a UTC+8 machine it shows as 09:00:00 followed by the culture's short date. A value
        // outside DateTime's range makes AddSeconds throw.
        var offset = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
        var time   = offset.AddSeconds(status.TimeStamp.CurrentValue);
        var local  = time.ToLocalTime();
        this.TimeStamp = $"{local:HH:mm:ss} {local.ToShortDateString()}";

        // Set only after a full update, so anything bound to it stays collapsed until a status of
        // the right type has been read once. Nothing in this class sets it back.
        ProgVisibility = Visibility.Visible;
    }

    private string sin;
    private string sa;
    private string lqi;
    private string fw;
    private string vbatt;
    private string timeStamp;
    private string sinTxt;
    private string saTxt;
    private string lqiTxt;
    private string fwTxt;
    private string vbattTxt;
    private string timeStampTxt;
    private Visibility vbattVisibility = Visibility.Collapsed;
    private Visibility progVisibility  = Visibility.Collapsed;

    /// <summary>
    /// Every string property here uses the same pattern. The ordinal comparison is case-sensitive
    /// and treats null and null as equal, so PropertyChanged fires only when the text actually
    /// differs.
    /// </summary>
    public string Sin 
    {
        get => sin;
        set
        {
            if (string.Equals(sin, value, StringComparison.Ordinal))
                return;
            
            sin = value;
            OnPropertyChanged(nameof(Sin));
        }
    }
    public string Sa 
    {
        get => sa;
        set
        {
            if (string.Equals(sa, value, StringComparison.Ordinal))
                return;
            
            sa = value;
            OnPropertyChanged(nameof(Sa));
        }
    }
    public string Lqi 
    {
        get => lqi;
        set
        {
            if (string.Equals(lqi, value, StringComparison.Ordinal))
                return;
            
            lqi = value;
            OnPropertyChanged(nameof(Lqi));
        }
    }
    public string Fw 
    {
        get => fw;
        set
        {
            if (string.Equals(fw, value, StringComparison.Ordinal))
                return;

            fw = value;
            OnPropertyChanged(nameof(Fw));
        }
    }
    public string Vbatt 
    {
        get => vbatt;
        set
        {
            if (string.Equals(vbatt, value, StringComparison.Ordinal))
                return;

            vbatt = value;
            OnPropertyChanged(nameof(Vbatt));
        }
    }
    public string TimeStamp 
    {
        get => timeStamp;
        set
        {
            if (string.Equals(timeStamp, value, StringComparison.Ordinal))
                return;

            timeStamp = value;
            OnPropertyChanged(nameof(TimeStamp));
        }
    }

    /// <summary>
    /// Label counterparts of the value properties above. They are set once by the constructor and
    /// never touched by OnUpdateLive.
    /// </summary>
    public string SinTxt 
    {
        get => sinTxt;
        set
        {
            if (string.Equals(sinTxt, value, StringComparison.Ordinal))
                return;
            
            sinTxt = value;
            OnPropertyChanged(nameof(SinTxt));
        }
    }
    public string SaTxt 
    {
        get => saTxt;
        set
        {
            if (string.Equals(saTxt, value, StringComparison.Ordinal))
                return;
            
            saTxt = value;
            OnPropertyChanged(nameof(SaTxt));
        }
    }
    public string LqiTxt 
    {
        get => lqiTxt;
        set
        {
            if (string.Equals(lqiTxt, value, StringComparison.Ordinal))
                return;
            
            lqiTxt = value;
            OnPropertyChanged(nameof(LqiTxt));
        }
    }
    public string FwTxt
    {
        get => fwTxt;
        set
        {
            if (string.Equals(fwTxt, value, StringComparison.Ordinal))
                return;

            fwTxt = value;
            OnPropertyChanged(nameof(FwTxt));
        }
    }
    public string VbattTxt 
    {
        get => vbattTxt;
        set
        {
            if (string.Equals(vbattTxt, value, StringComparison.Ordinal))
                return;

            vbattTxt = value;
            OnPropertyChanged(nameof(VbattTxt));
        }
    }
    public string TimeStampTxt 
    {
        get => timeStampTxt;
        set
        {
            if (string.Equals(timeStampTxt, value, StringComparison.Ordinal))
                return;

            timeStampTxt = value;
            OnPropertyChanged(nameof(TimeStampTxt));
        }
    }

    /// <summary>
    /// Compares the enum values, so assigning the same visibility again raises no notification.
    /// </summary>
    public Visibility VbattVisibility
    {
        get => vbattVisibility;
        set
        {
            if(vbattVisibility == value)
                return;

            vbattVisibility = value;
            OnPropertyChanged(nameof(VbattVisibility));
        }
    }

    /// <summary>
    /// Starts Collapsed through its field initializer and is switched by OnUpdateLive only.
    /// </summary>
    public Visibility ProgVisibility
    {
        get => progVisibility;
        set
        {
            if (progVisibility == value)
                return;

            progVisibility = value;
            OnPropertyChanged(nameof(ProgVisibility));
        }
    }
}
