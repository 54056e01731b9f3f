/*
 * Builds the view model for a module whose status property is a StatusSmartDevice. The constructor
 * sets five labels and decides once whether the Vbus entry is visible. Each OnUpdateLive call
 * refreshes the five readings through GetFormattedValue. A null module, or a status of any other
 * type, makes the constructor return with labels null and Vbus hidden.
 */
using System.Windows;
using FENTATIA.Assets;
using FENTATIA.Model.Core.Modules;
using FENTATIA.ObjectModel.OptionModels.Modules.Status.Smart.Device;
using System;

namespace FENTATIA.UI.PanelEditors.Global.Module.Status.SmartDevice;

public class SmartDeviceViewModel : StatusBaseViewModel
{
    private string sin;
    private string sa;
    private string lqi;
    private string fw;
    private string vbus;

    private string sinTxt;
    private string saTxt;
    private string lqiTxt;
    private string fwTxt;
    private string vbusTxt;
    /// <summary>
    /// Starts Hidden, which in WPF keeps the element's layout space without drawing it; only the
    /// constructor can switch it to Visible.
    /// </summary>
    private Visibility vbusVisibility = Visibility.Hidden;

    public SmartDeviceViewModel(IModule iMod)
    {
        // Returns before Module is set, so a null module leaves Module at whatever the base class
        // holds.
        if (iMod == null)
        {
            return;
        }

        this.Module = iMod;
        if (this.Module.GetStatusProperty() is not StatusSmartDevice status)
        {
            return;
        }

        // The Sin, Lqi and Fw labels come from their localization keys; the Sa and Vbus labels use
        // GetLabelWithUnit.
        this.SinTxt = status.Sin.LocalizationKey.Localize();
        this.SaTxt = status.Sa.GetLabelWithUnit();
        this.LqiTxt = status.Lqi.LocalizationKey.Localize();
        this.FwTxt = status.Fw.LocalizationKey.Localize();
        this.VbusTxt = status.Vbus.GetLabelWithUnit();
        // Runs only after the type check passes, and OnUpdateLive never recomputes it. The Vbus
        // row's visibility is therefore fixed for this view model's life, while its reading keeps
        // updating.
        this.VbusVisibility = this.ObjManager.GetIsVbusModule(this.Module) ? Visibility.Visible : Visibility.Hidden;

    }

    protected override void OnUpdateLive()
    {
        if (this.Module.GetStatusProperty() is not StatusSmartDevice status)
        {
            return;
        }

        this.Sin = status.Sin.GetFormattedValue();
        // Unlike the Lora UWPM view model, Sa here goes through GetFormattedValue rather than
        // ToString.
        this.Sa = status.Sa.GetFormattedValue();
        this.Lqi = status.Lqi.GetFormattedValue();
        this.Fw = status.Fw.GetFormattedValue();
        this.Vbus = status.Vbus.GetFormattedValue();
    }

    public string Sin
    {
        get => this.sin;
        set
        {
            if (string.Equals(this.sin, value, StringComparison.Ordinal))
            {
                return;
            }

            this.sin = value;
            this.OnPropertyChanged();
        }
    }

    public string Sa
    {
        get => this.sa;
        set
        {
            if (string.Equals(this.sa, value, StringComparison.Ordinal))
            {
                return;
            }

            this.sa = value;
            this.OnPropertyChanged();
        }
    }

    public string Lqi
    {
        get => this.lqi;
        set
        {
            if (string.Equals(this.lqi, value, StringComparison.Ordinal))
            {
                return;
            }

            this.lqi = value;
            this.OnPropertyChanged();
        }
    }

    public string Fw
    {
        get => this.fw;
        set
        {
            if (string.Equals(this.fw, value, StringComparison.Ordinal))
            {
                return;
            }

            this.fw = value;
            this.OnPropertyChanged();
        }
    }

    public string Vbus
    {
        get => this.vbus;
        set
        {
            if (string.Equals(this.vbus, value, StringComparison.Ordinal))
            {
                return;
            }

            this.vbus = value;
            this.OnPropertyChanged();
        }
    }

    public string SinTxt
    {
        get => this.sinTxt;
        set
        {
            if (string.Equals(this.sinTxt, value, StringComparison.Ordinal))
            {
                return;
            }

            this.sinTxt = value;
            this.OnPropertyChanged();
        }
    }

    public string SaTxt
    {
        get => this.saTxt;
        set
        {
            if (string.Equals(this.saTxt, value, StringComparison.Ordinal))
            {
                return;
            }

            this.saTxt = value;
            this.OnPropertyChanged();
        }
    }

    public string LqiTxt
    {
        get => this.lqiTxt;
        set
        {
            if (string.Equals(this.lqiTxt, value, StringComparison.Ordinal))
            {
                return;
            }

            this.lqiTxt = value;
            this.OnPropertyChanged();
        }
    }

    public string FwTxt
    {
        get => this.fwTxt;
        set
        {
            if (string.Equals(this.fwTxt, value, StringComparison.Ordinal))
            {
                return;
            }

            this.fwTxt = value;
            this.OnPropertyChanged();
        }
    }
    public string VbusTxt
    {
        get => this.vbusTxt;
        set
        {
            if (string.Equals(this.vbusTxt, value, StringComparison.Ordinal))
            {
                return;
            }

            this.vbusTxt = value;
            this.OnPropertyChanged();
        }
    }

    /// <summary>
    /// Compares the enum with == instead of the ordinal string check used by the other setters, and
    /// still skips OnPropertyChanged when nothing changed.
    /// </summary>
    public Visibility VbusVisibility
    {
        get => this.vbusVisibility;
        set
        {
            if (this.vbusVisibility == value)
            {
                return;
            }

            this.vbusVisibility = value;
            this.OnPropertyChanged();
        }
    }
}
