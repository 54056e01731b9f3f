/*
 * Builds the view model for a module's status panel when that module's status property is a
 * StatusLoraUwpm. The constructor reads the status once and fills the fifteen label properties
 * (the ...Txt set). Each OnUpdateLive call reads the status again and refreshes the fifteen
 * matching value properties. Both steps go ahead only when the status is a StatusLoraUwpm; any
 * other type, or null, leaves every property as it was. Every setter compares ordinally and calls
 * OnPropertyChanged only when the text really changes.
 */
using FENTATIA.Assets;
using FENTATIA.Model.Core.Modules;
using FENTATIA.ObjectModel.OptionModels.Modules.Status.Lora.LoraUwpm;
using System;

namespace FENTATIA.UI.PanelEditors.Global.Module.Status.LoraUwpm;

/// <summary>
/// Module comes from StatusBaseViewModel: the constructor sets it, and OnUpdateLive reads the live
/// status from it on each call.
/// </summary>
public class LoraUwpmViewModel : StatusBaseViewModel
{
    /// <summary>
    /// Last shown reading for each status entry, written only from OnUpdateLive; they stay null
    /// until the first live update that finds a StatusLoraUwpm status.
    /// </summary>
    private string sa;
    private string fw;
    private string syncChannel;
    private string errAdd;
    private string errCrc;
    private string byteErr;
    private string timeoutErr;
    private string maxTreplay;
    private string vint;
    private string errHsbus;
    private string errDecryption;
    private string errPayload;
    private string errUwpaWrite;
    private string errUwpaKeys;
    private string radioTimestamp;

    /// <summary>
    /// Label text for each reading, one per value field with the same prefix, set only in the
    /// constructor; OnUpdateLive never touches them, so labels stay fixed for the life of this view
    /// model.
    /// </summary>
    private string saTxt;
    private string fwTxt;
    private string syncChannelTxt;
    private string errAddTxt;
    private string errCrcTxt;
    private string byteErrTxt;
    private string timeoutErrTxt;
    private string maxTreplayTxt;
    private string vintTxt;
    private string errHsbusTxt;
    private string errDecryptionTxt;
    private string errPayloadTxt;
    private string errUwpaWriteTxt;
    private string errUwpaKeysTxt;
    private string radioTimestampTxt;

    /// <summary>
    /// Takes the module whose status is shown; its only work is a single label pass over the status
    /// entries.
    /// </summary>
    public LoraUwpmViewModel(IModule iMod)
    {
        // Module is stored before the type check, so it is set even when the status turns out not
        // to be a StatusLoraUwpm and all labels stay null.
        this.Module = iMod;

        // The null-conditional call turns a null iMod into a null status, which fails the pattern
        // below and returns with all labels null.
        var statusProperty = this.Module?.GetStatusProperty();
        if (statusProperty is not StatusLoraUwpm s)
        {
            return;
        }

        this.SaTxt = s.Sa.GetLabelWithUnit();
        // Fw's label comes from its localization key through Localize rather than from
        // GetLabelWithUnit, unlike the other fourteen entries.
        this.FwTxt = s.Fw.LocalizationKey.Localize();
        this.SyncChannelTxt = s.SyncChannel.GetLabelWithUnit();
        this.ErrAddTxt = s.ErrAdd.GetLabelWithUnit();
        this.ErrCrcTxt = s.ErrCrc.GetLabelWithUnit();
        this.ByteErrTxt = s.ByteErr.GetLabelWithUnit();
        this.TimeoutErrTxt = s.TimeoutErr.GetLabelWithUnit();
        this.MaxTreplayTxt = s.MaxTreplay.GetLabelWithUnit();
        this.VintTxt = s.Vint.GetLabelWithUnit();
        this.ErrHsbusTxt = s.ErrHsbus.GetLabelWithUnit();
        this.ErrDecryptionTxt = s.ErrDecryption.GetLabelWithUnit();
        this.ErrPayloadTxt = s.ErrPayload.GetLabelWithUnit();
        this.ErrUwpaWriteTxt = s.ErrUwpaWrite.GetLabelWithUnit();
        this.ErrUwpaKeysTxt = s.ErrUwpaKeys.GetLabelWithUnit();
        this.RadioTimestampTxt = s.RadioTimestamp.GetLabelWithUnit();
    }

    /// <summary>
    /// Re-reads the status property on every call instead of keeping the one seen in the
    /// constructor, so whatever GetStatusProperty returns now is what gets shown. A status of
    /// another type skips the whole refresh, and every reading keeps its previous text.
    /// </summary>
    protected override void OnUpdateLive()
    {
        var statusProperty = this.Module.GetStatusProperty();
        if (statusProperty is not StatusLoraUwpm s)
        {
            return;
        }

        // Sa is shown through CurrentValue.ToString(), so it skips GetFormattedValue, and Fw takes
        // CurrentValue as is. The other thirteen readings all go through GetFormattedValue.
        this.Sa = s.Sa.CurrentValue.ToString();
        this.Fw = s.Fw.CurrentValue;
        this.SyncChannel = s.SyncChannel.GetFormattedValue();
        this.ErrAdd = s.ErrAdd.GetFormattedValue();
        this.ErrCrc = s.ErrCrc.GetFormattedValue();
        this.ByteErr = s.ByteErr.GetFormattedValue();
        this.TimeoutErr = s.TimeoutErr.GetFormattedValue();
        this.MaxTreplay = s.MaxTreplay.GetFormattedValue();
        this.Vint = s.Vint.GetFormattedValue();
        this.ErrHsbus = s.ErrHsbus.GetFormattedValue();
        this.ErrDecryption = s.ErrDecryption.GetFormattedValue();
        this.ErrPayload = s.ErrPayload.GetFormattedValue();
        this.ErrUwpaWrite = s.ErrUwpaWrite.GetFormattedValue();
        this.ErrUwpaKeys = s.ErrUwpaKeys.GetFormattedValue();
        this.RadioTimestamp = s.RadioTimestamp.GetFormattedValue();
    }

    /// <summary>
    /// Every value and label property in this class uses the same setter shape, so a change to how
    /// notification works has to be repeated in all thirty.
    /// </summary>
    public string Sa
    {
        get => this.sa;
        set
        {
            // An ordinal comparison returns early on equal text, so a live update that reads the
            // same value raises nothing. For example, "3" followed by "3" stays silent, while "3"
            // followed by "4" notifies once. string.Equals treats two nulls as equal, so null
            // followed by null is also silent.
            if (string.Equals(this.sa, value, StringComparison.Ordinal))
            {
                return;
            }

            this.sa = value;
            this.OnPropertyChanged();
        }
    }

    /// <summary>
    /// Holds CurrentValue unformatted, because OnUpdateLive assigns it directly without
    /// GetFormattedValue.
    /// </summary>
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

    public string SyncChannel
    {
        get => this.syncChannel;
        set
        {
            if (string.Equals(this.syncChannel, value, StringComparison.Ordinal))
            {
                return;
            }

            this.syncChannel = value;
            this.OnPropertyChanged();
        }
    }

    public string ErrAdd
    {
        get => this.errAdd;
        set
        {
            if (string.Equals(this.errAdd, value, StringComparison.Ordinal))
            {
                return;
            }

            this.errAdd = value;
            this.OnPropertyChanged();
        }
    }

    public string ErrCrc
    {
        get => this.errCrc;
        set
        {
            if (string.Equals(this.errCrc, value, StringComparison.Ordinal))
            {
                return;
            }

            this.errCrc = value;
            this.OnPropertyChanged();
        }
    }

    public string ByteErr
    {
        get => this.byteErr;
        set
        {
            if (string.Equals(this.byteErr, value, StringComparison.Ordinal))
            {
                return;
            }

            this.byteErr = value;
            this.OnPropertyChanged();
        }
    }

    public string TimeoutErr
    {
        get => this.timeoutErr;
        set
        {
            if (string.Equals(this.timeoutErr, value, StringComparison.Ordinal))
            {
                return;
            }

            this.timeoutErr = value;
            this.OnPropertyChanged();
        }
    }

    public string MaxTreplay
    {
        get => this.maxTreplay;
        set
        {
            if (string.Equals(this.maxTreplay, value, StringComparison.Ordinal))
            {
                return;
            }

            this.maxTreplay = value;
            this.OnPropertyChanged();
        }
    }

    public string Vint
    {
        get => this.vint;
        set
        {
            if (string.Equals(this.vint, value, StringComparison.Ordinal))
            {
                return;
            }

            this.vint = value;
            this.OnPropertyChanged();
        }
    }

    public string ErrHsbus
    {
        get => this.errHsbus;
        set
        {
            if (string.Equals(this.errHsbus, value, StringComparison.Ordinal))
            {
                return;
            }

            this.errHsbus = value;
            this.OnPropertyChanged();
        }
    }

    public string ErrDecryption
    {
        get => this.errDecryption;
        set
        {
            if (string.Equals(this.errDecryption, value, StringComparison.Ordinal))
            {
                return;
            }

            this.errDecryption = value;
            this.OnPropertyChanged();
        }
    }

    public string ErrPayload
    {
        get => this.errPayload;
        set
        {
            if (string.Equals(this.errPayload, value, StringComparison.Ordinal))
            {
                return;
            }

            this.errPayload = value;
            this.OnPropertyChanged();
        }
    }

    public string ErrUwpaWrite
    {
        get => this.errUwpaWrite;
        set
        {
            if (string.Equals(this.errUwpaWrite, value, StringComparison.Ordinal))
            {
                return;
            }

            this.errUwpaWrite = value;
            this.OnPropertyChanged();
        }
    }

    public string ErrUwpaKeys
    {
        get => this.errUwpaKeys;
        set
        {
            if (string.Equals(this.errUwpaKeys, value, StringComparison.Ordinal))
            {
                return;
            }

            this.errUwpaKeys = value;
            this.OnPropertyChanged();
        }
    }

    /// <summary>
    /// Last reading refreshed in OnUpdateLive. Adding a new reading takes a field, a property like
    /// this one, an assignment in OnUpdateLive and a label assignment in the constructor.
    /// </summary>
    public string RadioTimestamp
    {
        get => this.radioTimestamp;
        set
        {
            if (string.Equals(this.radioTimestamp, value, StringComparison.Ordinal))
            {
                return;
            }

            this.radioTimestamp = value;
            this.OnPropertyChanged();
        }
    }

    // Title/Unit
    public string SaTxt
    {
        // Set only once, from the constructor; the same ordinal check keeps a repeated label from
        // notifying again.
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

    /// <summary>
    /// Filled from Localize on the entry's localization key, not from GetLabelWithUnit like the
    /// other labels.
    /// </summary>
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

    public string SyncChannelTxt
    {
        get => this.syncChannelTxt;
        set
        {
            if (string.Equals(this.syncChannelTxt, value, StringComparison.Ordinal))
            {
                return;
            }

            this.syncChannelTxt = value;
            this.OnPropertyChanged();
        }
    }

    public string ErrAddTxt
    {
        get => this.errAddTxt;
        set
        {
            if (string.Equals(this.errAddTxt, value, StringComparison.Ordinal))
            {
                return;
            }

            this.errAddTxt = value;
            this.OnPropertyChanged();
        }
    }

    public string ErrCrcTxt
    {
        get => this.errCrcTxt;
        set
        {
            if (string.Equals(this.errCrcTxt, value, StringComparison.Ordinal))
            {
                return;
            }

            this.errCrcTxt = value;
            this.OnPropertyChanged();
        }
    }

    public string ByteErrTxt
    {
        get => this.byteErrTxt;
        set
        {
            if (string.Equals(this.byteErrTxt, value, StringComparison.Ordinal))
            {
                return;
            }

            this.byteErrTxt = value;
            this.OnPropertyChanged();
        }
    }

    public string TimeoutErrTxt
    {
        get => this.timeoutErrTxt;
        set
        {
            if (string.Equals(this.timeoutErrTxt, value, StringComparison.Ordinal))
            {
                return;
            }

            this.timeoutErrTxt = value;
            this.OnPropertyChanged();
        }
    }

    public string MaxTreplayTxt
    {
        get => this.maxTreplayTxt;
        set
        {
            if (string.Equals(this.maxTreplayTxt, value, StringComparison.Ordinal))
            {
                return;
            }

            this.maxTreplayTxt = value;
            this.OnPropertyChanged();
        }
    }

    public string VintTxt
    {
        get => this.vintTxt;
        set
        {
            if (string.Equals(this.vintTxt, value, StringComparison.Ordinal))
            {
                return;
            }

            this.vintTxt = value;
            this.OnPropertyChanged();
        }
    }

    public string ErrHsbusTxt
    {
        get => this.errHsbusTxt;
        set
        {
            if (string.Equals(this.errHsbusTxt, value, StringComparison.Ordinal))
            {
                return;
            }

            this.errHsbusTxt = value;
            this.OnPropertyChanged();
        }
    }

    public string ErrDecryptionTxt
    {
        get => this.errDecryptionTxt;
        set
        {
            if (string.Equals(this.errDecryptionTxt, value, StringComparison.Ordinal))
            {
                return;
            }

            this.errDecryptionTxt = value;
            this.OnPropertyChanged();
        }
    }

    public string ErrPayloadTxt
    {
        get => this.errPayloadTxt;
        set
        {
            if (string.Equals(this.errPayloadTxt, value, StringComparison.Ordinal))
            {
                return;
            }

            this.errPayloadTxt = value;
            this.OnPropertyChanged();
        }
    }

    public string ErrUwpaWriteTxt
    {
        get => this.errUwpaWriteTxt;
        set
        {
            if (string.Equals(this.errUwpaWriteTxt, value, StringComparison.Ordinal))
            {
                return;
            }

            this.errUwpaWriteTxt = value;
            this.OnPropertyChanged();
        }
    }

    public string ErrUwpaKeysTxt
    {
        get => this.errUwpaKeysTxt;
        set
        {
            if (string.Equals(this.errUwpaKeysTxt, value, StringComparison.Ordinal))
            {
                return;
            }

            this.errUwpaKeysTxt = value;
            this.OnPropertyChanged();
        }
    }

    /// <summary>
    /// Last label; like the other ...Txt properties, it pairs with the reading of the same prefix,
    /// and the constructor fills all fifteen in a single pass.
    /// </summary>
    public string RadioTimestampTxt
    {
        get => this.radioTimestampTxt;
        set
        {
            if (string.Equals(this.radioTimestampTxt, value, StringComparison.Ordinal))
            {
                return;
            }

            this.radioTimestampTxt = value;
            this.OnPropertyChanged();
        }
    }
}
