/*
 * Presents a submaster module's status to a view. The constructor sets label texts once, and
 * OnUpdateLive refreshes the value texts for Sa, Fw, four bus error fields and MaxTreplay. Both
 * methods read the status through Module.GetStatusProperty() and act only when it is a
 * StatusWidupSubmaster. Every string property raises PropertyChanged only when its value changes
 * under ordinal comparison. The Tooltip properties hand out values from the Keys class as they
 * are. The constructor must store Module before OnUpdateLive can read it.
 */
using System;
using FENTATIA.Assets;
using FENTATIA.Localization;
using FENTATIA.Model.Core.Modules;
using FENTATIA.ObjectModel.OptionModels.Modules.Status;
using FENTATIA.ObjectModel.OptionModels.Modules.Status.Widup.Submaster;
using Keys = FENTATIA.Localization.Keys;

namespace FENTATIA.UI.PanelEditors.Global.Module.Status.WidupSubmaster;

public class WidupSubmasterViewModel : StatusBaseViewModel
{
    /// <summary>
    /// A null module exits before Module is set. A status of another type exits with Module set but
    /// every label left null.
    /// </summary>
    public WidupSubmasterViewModel(IModule iMod)
    {
        if(iMod == null)
            return;

        Module = iMod;

        if(Module.GetStatusProperty() is not StatusWidupSubmaster status)
            return;

        // Only Fw's label is the plain localized key; all the other labels come from
        // GetLabelWithUnit.
        this.SaTxt          = status.Sa.GetLabelWithUnit();
        this.FwTxt          = status.Fw.LocalizationKey.Localize();

        // Source names differ from property names: ErrAdd feeds BusErrAdd, ByteErr feeds
        // BusErrByte and TimeoutErr feeds BusErrTimeout. This matters when tracing a label back to
        // its status member.
        this.BusErrAddTxt   = status.ErrAdd.GetLabelWithUnit();
        this.BusErrCrcTxt   = status.ErrCrc.GetLabelWithUnit();
        this.BusErrByteTxt  = status.ByteErr.GetLabelWithUnit();
        this.BusErrTimeoutTxt = status.TimeoutErr.GetLabelWithUnit();
        this.BusMaxTreplayTxt = status.MaxTreplay.GetLabelWithUnit();
    }

    /// <summary>
    /// Pulls fresh formatted values from the current status on every call. Unlike the device view
    /// model, it shows no timestamp and changes no visibility. A status of another type leaves the
    /// last shown values untouched.
    /// </summary>
    protected override void OnUpdateLive()
    {
        if(Module.GetStatusProperty() is not StatusWidupSubmaster status)
            return;

        this.Sa = status.Sa.GetFormattedValue();
        this.Fw = status.Fw.GetFormattedValue();

        // Each row uses the same status member as its label in the constructor, which keeps label
        // and value paired. Changing one mapping without the other would put a value under the
        // wrong label.
        this.BusErrAdd    = status.ErrAdd.GetFormattedValue();
        this.BusErrCrc    = status.ErrCrc.GetFormattedValue();
        this.BusErrByte   = status.ByteErr.GetFormattedValue();
        this.BusErrTimeout = status.TimeoutErr.GetFormattedValue();
        this.BusMaxTreplay = status.MaxTreplay.GetFormattedValue();
    }

    private string busLoadA;
    /// <summary>
    /// Ordinal equality is case-sensitive and treats null and null as equal, so setting the same
    /// text again, or null over null, raises no PropertyChanged. All string properties in this
    /// class follow this setter.
    /// </summary>
    public  string BusLoadA
    {
        get => busLoadA;
        set
        {
            if (string.Equals(busLoadA, value, StringComparison.Ordinal))
                return;

            busLoadA = value;
            OnPropertyChanged(nameof(BusLoadA));
        }
    }

    private string busLoadATxt;
    /// <summary>
    /// Label text paired with BusLoadA, following the Txt suffix used for the labels in this class.
    /// </summary>
    public  string BusLoadATxt
    {
        get => busLoadATxt;
        set
        {
            if (string.Equals(busLoadATxt, value, StringComparison.Ordinal))
                return;

            busLoadATxt = value;
            OnPropertyChanged(nameof(BusLoadATxt));
        }
    }

    private string busLoadSa;
    /// <summary>
    /// Same change check as BusLoadA, so an unchanged text triggers no rebinding.
    /// </summary>
    public  string BusLoadSa
    {
        get => busLoadSa;
        set
        {
            if (string.Equals(busLoadSa, value, StringComparison.Ordinal))
                return;

            busLoadSa = value;
            OnPropertyChanged(nameof(BusLoadSa));
        }
    }

    private string busLoadSaTxt;
    /// <summary>
    /// Label text paired with BusLoadSa.
    /// </summary>
    public  string BusLoadSaTxt
    {
        get => busLoadSaTxt;
        set
        {
            if (string.Equals(busLoadSaTxt, value, StringComparison.Ordinal))
                return;

            busLoadSaTxt = value;
            OnPropertyChanged(nameof(BusLoadSaTxt));
        }
    }

    private string busLoadFastInput;
    /// <summary>
    /// Same ordinal change check; only a differing string notifies the view.
    /// </summary>
    public  string BusLoadFastInput
    {
        get => busLoadFastInput;
        set
        {
            if (string.Equals(busLoadFastInput, value, StringComparison.Ordinal))
                return;

            busLoadFastInput = value;
            OnPropertyChanged(nameof(BusLoadFastInput));
        }
    }

    private string busLoadFastInputTxt;
    /// <summary>
    /// Label text paired with BusLoadFastInput.
    /// </summary>
    public  string BusLoadFastInputTxt
    {
        get => busLoadFastInputTxt;
        set
        {
            if (string.Equals(busLoadFastInputTxt, value, StringComparison.Ordinal))
                return;

            busLoadFastInputTxt = value;
            OnPropertyChanged(nameof(BusLoadFastInputTxt));
        }
    }

    private string busLoadFastOutput;
    /// <summary>
    /// Same ordinal change check as the other BusLoad values.
    /// </summary>
    public  string BusLoadFastOutput
    {
        get => busLoadFastOutput;
        set
        {
            if (string.Equals(busLoadFastOutput, value, StringComparison.Ordinal))
                return;

            busLoadFastOutput = value;
            OnPropertyChanged(nameof(BusLoadFastOutput));
        }
    }

    private string busLoadFastOutputTxt;
    /// <summary>
    /// Label text paired with BusLoadFastOutput.
    /// </summary>
    public  string BusLoadFastOutputTxt
    {
        get => busLoadFastOutputTxt;
        set
        {
            if (string.Equals(busLoadFastOutputTxt, value, StringComparison.Ordinal))
                return;

            busLoadFastOutputTxt = value;
            OnPropertyChanged(nameof(BusLoadFastOutputTxt));
        }
    }

    private string sa;
    /// <summary>
    /// Value text refreshed by OnUpdateLive from status.Sa.GetFormattedValue().
    /// </summary>
    public  string Sa 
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

    private string saTxt;
    /// <summary>
    /// Label set once in the constructor from status.Sa.GetLabelWithUnit().
    /// </summary>
    public  string SaTxt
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

    private string fw;
    /// <summary>
    /// Value text refreshed from status.Fw on each live update.
    /// </summary>
    public  string Fw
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

    private string fwTxt;
    /// <summary>
    /// Label set once from Fw's localized key, with no unit.
    /// </summary>
    public  string FwTxt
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

    private string busErrAdd;
    /// <summary>
    /// Value from status.ErrAdd, rewritten on every live update but announced only when the
    /// formatted text changes.
    /// </summary>
    public  string BusErrAdd
    {
        get => busErrAdd;
        set
        {
            if (string.Equals(busErrAdd, value, StringComparison.Ordinal))
                return;

            busErrAdd = value;
            OnPropertyChanged(nameof(BusErrAdd));
        }
    }

    private string busErrAddTxt;
    /// <summary>
    /// Label from status.ErrAdd.GetLabelWithUnit(), set in the constructor.
    /// </summary>
    public  string BusErrAddTxt
    {
        get => busErrAddTxt;
        set
        {
            if (string.Equals(busErrAddTxt, value, StringComparison.Ordinal))
                return;

            busErrAddTxt = value;
            OnPropertyChanged(nameof(BusErrAddTxt));
        }
    }

    private string busErrCrc;
    /// <summary>
    /// Value from status.ErrCrc, refreshed by OnUpdateLive.
    /// </summary>
    public  string BusErrCrc
    {
        get => busErrCrc;
        set
        {
            if (string.Equals(busErrCrc, value, StringComparison.Ordinal))
                return;

            busErrCrc = value;
            OnPropertyChanged(nameof(BusErrCrc));
        }
    }

    private string busErrCrcTxt;
    /// <summary>
    /// Label from status.ErrCrc, set once in the constructor.
    /// </summary>
    public  string BusErrCrcTxt
    {
        get => busErrCrcTxt;
        set
        {
            if (string.Equals(busErrCrcTxt, value, StringComparison.Ordinal))
                return;

            busErrCrcTxt = value;
            OnPropertyChanged(nameof(BusErrCrcTxt));
        }
    }

    private string busErrByte;
    /// <summary>
    /// Value fed by status.ByteErr, not by a member named ErrByte.
    /// </summary>
    public  string BusErrByte
    {
        get => busErrByte;
        set
        {
            if (string.Equals(busErrByte, value, StringComparison.Ordinal))
                return;

            busErrByte = value;
            OnPropertyChanged(nameof(BusErrByte));
        }
    }

    private string busErrByteTxt;
    /// <summary>
    /// Label fed by status.ByteErr.GetLabelWithUnit().
    /// </summary>
    public  string BusErrByteTxt
    {
        get => busErrByteTxt;
        set
        {
            if (string.Equals(busErrByteTxt, value, StringComparison.Ordinal))
                return;

            busErrByteTxt = value;
            OnPropertyChanged(nameof(BusErrByteTxt));
        }
    }

    private string busErrTimeout;
    /// <summary>
    /// Value fed by status.TimeoutErr.
    /// </summary>
    public  string BusErrTimeout
    {
        get => busErrTimeout;
        set
        {
            if (string.Equals(busErrTimeout, value, StringComparison.Ordinal))
                return;

            busErrTimeout = value;
            OnPropertyChanged(nameof(BusErrTimeout));
        }
    }

    private string busErrTimeoutTxt;
    /// <summary>
    /// Label fed by status.TimeoutErr.GetLabelWithUnit().
    /// </summary>
    public  string BusErrTimeoutTxt
    {
        get => busErrTimeoutTxt;
        set
        {
            if (string.Equals(busErrTimeoutTxt, value, StringComparison.Ordinal))
                return;

            busErrTimeoutTxt = value;
            OnPropertyChanged(nameof(BusErrTimeoutTxt));
        }
    }

    private string busMaxTreplay;
    /// <summary>
    /// Value fed by status.MaxTreplay.GetFormattedValue() on each live update.
    /// </summary>
    public  string BusMaxTreplay
    {
        get => busMaxTreplay;
        set
        {
            if (string.Equals(busMaxTreplay, value, StringComparison.Ordinal))
                return;

            busMaxTreplay = value;
            OnPropertyChanged(nameof(BusMaxTreplay));
        }
    }

    private string busMaxTreplayTxt;
    /// <summary>
    /// Label fed by status.MaxTreplay.GetLabelWithUnit() in the constructor.
    /// </summary>
    public  string BusMaxTreplayTxt
    {
        get => busMaxTreplayTxt;
        set
        {
            if (string.Equals(busMaxTreplayTxt, value, StringComparison.Ordinal))
                return;

            busMaxTreplayTxt = value;
            OnPropertyChanged(nameof(BusMaxTreplayTxt));
        }
    }

    /// <summary>
    /// Each tooltip property returns a Keys.Module.Status value as it is, without the Localize call
    /// that Fw's label goes through. These properties are read-only expressions and never raise
    /// change notifications.
    /// </summary>
    public string TooltipSa => Keys.Module.Status.TooltipSaTxt;
    public string TooltipFw => Keys.Module.Status.TooltipFwTxt;
    public string TooltipBusErrAdd => Keys.Module.Status.TooltipBusErrAddTxt;
    public string TooltipBusErrCrc => Keys.Module.Status.TooltipBusErrCrcTxt;
    public string TooltipBusErrByte => Keys.Module.Status.TooltipBusErrByteTxt;
    public string TooltipBusErrTimeout => Keys.Module.Status.TooltipBusErrTimeoutTxt;
    public string TooltipBusMaxTreplay => Keys.Module.Status.TooltipBusMaxTreplayTxt;


}
