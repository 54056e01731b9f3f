/*
 * Holds the on/off state of ten services for one control panel. Each service has two properties: a
 * label (…Txt) filled from localized text, and a nullable value that holds status text. The
 * constructor caches the localized "active" and "not active" texts and then calls InitData.
 * OnInitData puts the InitTxt placeholder in every value. Each status event that carries data
 * overwrites all ten values from the flags in d.System. OnGetClipBoardTxt writes the labels and
 * values as plain text in a fixed order.
 */
using FENTATIA.Model.CtrlManager.CtrlData;
using System;

namespace FENTATIA.UI.MainPanel.PanelCtrl.Panel.Services;

public class ServicesViewModel : CtrlPanelViewModel
{
    /// <summary>
    /// Cached once in the constructor, so every status event assigns this same string. The ordinal
    /// check in the setters then raises no notification while a flag stays on.
    /// </summary>
    private readonly string _active;
    /// <summary>
    /// Text for a flag that is off; OnStatusEvent chooses between this and _active.
    /// </summary>
    private readonly string _activeNot;
    /// <summary>
    /// These ten fields hold status text, not booleans, and are null until assigned. String
    /// interpolation prints a null value as empty text.
    /// </summary>
    private string? _webApi;
    private string? _secureBridge;
    private string? _vpn;
    private string? _report;
    private string? _em2;
    private string? _azure;
    private string? _aws;
    private string? _enelX;
    private string? _edp;
    private string? _mqtt;

    public ServicesViewModel(CtrlViewModel vm) : base(vm)
    {
        IsCollapsed = true;
        Title = (string)Localization.Keys.Ctrl.Service.Title;
        // Both status texts are read from localization here, not on every event, so each event
        // only compares references and strings against the same two values.
        _active = (string)Localization.Keys.Ctrl.Service.Active;
        _activeNot = (string)Localization.Keys.Ctrl.Service.ActiveNot;
        InitData();
    }

    /// <summary>
    /// Resets only the ten status values to the placeholder. The localized labels keep whatever
    /// text they hold.
    /// </summary>
    protected override void OnInitData()
    {
        WebApi = InitTxt;
        SecureBridge = InitTxt;
        Vpn = InitTxt;
        Report = InitTxt;
        Em2 = InitTxt;
        Azure = InitTxt;
        Aws = InitTxt;
        EnelX = InitTxt;
        Edp = InitTxt;
        Mqtt = InitTxt;
    }

    /// <summary>
    /// Empty override. Within this class, the values are set in OnInitData and OnStatusEvent and
    /// through the public setters.
    /// </summary>
    protected override void OnCommandGet()
    {
    }

    /// <summary>
    /// Label for the WebApi row, read from localization when the object is built. WebApiTxt can
    /// replace it and raises a change notification when it does.
    /// </summary>
    private string _webApiTxt = (string)Localization.Keys.Ctrl.Service.WebApi;

    public string? WebApi
    {
        get => _webApi;
        set
        {
            // The ordinal comparison turns an assignment of identical text into a no-op, so
            // repeated status events with unchanged flags raise no PropertyChanged. Null equals
            // null, so assigning null twice is skipped too. Every setter below uses the same
            // check.
            if (string.Equals(_webApi, value, StringComparison.Ordinal))
                return;

            _webApi = value;
            OnPropertyChanged(nameof(WebApi));
        }
    }

    /// <summary>
    /// Row label paired with WebApi, both in the view bindings and in the clipboard line "label:
    /// value".
    /// </summary>
    public string WebApiTxt
    {
        get => _webApiTxt;
        set
        {
            if (string.Equals(_webApiTxt, value, StringComparison.Ordinal))
                return;

            _webApiTxt = value;
            OnPropertyChanged(nameof(WebApiTxt));
        }
    }

    /// <summary>
    /// The remaining nine services repeat this pattern: a label field set from localization, a
    /// nullable status property and a label property, each setter with the same ordinal no-op
    /// check.
    /// </summary>
    private string _secureBridgeTxt = (string)Localization.Keys.Ctrl.Service.SecureBridge;

    public string? SecureBridge
    {
        get => _secureBridge;
        set
        {
            if (string.Equals(_secureBridge, value, StringComparison.Ordinal))
                return;

            _secureBridge = value;
            OnPropertyChanged(nameof(SecureBridge));
        }
    }

    public string SecureBridgeTxt
    {
        get => _secureBridgeTxt;
        set
        {
            if (string.Equals(_secureBridgeTxt, value, StringComparison.Ordinal))
                return;

            _secureBridgeTxt = value;
            OnPropertyChanged(nameof(SecureBridgeTxt));
        }
    }

    private string _vpnTxt = (string)Localization.Keys.Ctrl.Service.Vpn;

    public string? Vpn
    {
        get => _vpn;
        set
        {
            if (string.Equals(_vpn, value, StringComparison.Ordinal))
                return;

            _vpn = value;
            OnPropertyChanged(nameof(Vpn));
        }
    }

    public string VpnTxt
    {
        get => _vpnTxt;
        set
        {
            if (string.Equals(_vpnTxt, value, StringComparison.Ordinal))
                return;

            _vpnTxt = value;
            OnPropertyChanged(nameof(VpnTxt));
        }
    }

    private string _reportTxt = (string)Localization.Keys.Ctrl.Service.Report;

    public string? Report
    {
        get => _report;
        set
        {
            if (string.Equals(_report, value, StringComparison.Ordinal))
                return;

            _report = value;
            OnPropertyChanged(nameof(Report));
        }
    }

    public string ReportTxt
    {
        get => _reportTxt;
        set
        {
            if (string.Equals(_reportTxt, value, StringComparison.Ordinal))
                return;

            _reportTxt = value;
            OnPropertyChanged(nameof(ReportTxt));
        }
    }

    private string _em2Txt = (string)Localization.Keys.Ctrl.Service.Em2;

    public string? Em2
    {
        get => _em2;
        set
        {
            if (string.Equals(_em2, value, StringComparison.Ordinal))
                return;

            _em2 = value;
            OnPropertyChanged(nameof(Em2));
        }
    }

    public string Em2Txt
    {
        get => _em2Txt;
        set
        {
            if (string.Equals(_em2Txt, value, StringComparison.Ordinal))
                return;

            _em2Txt = value;
            OnPropertyChanged(nameof(Em2Txt));
        }
    }

    private string _azureTxt = (string)Localization.Keys.Ctrl.Service.Azure;

    public string? Azure
    {
        get => _azure;
        set
        {
            if (string.Equals(_azure, value, StringComparison.Ordinal))
                return;

            _azure = value;
            OnPropertyChanged(nameof(Azure));
        }
    }

    public string AzureTxt
    {
        get => _azureTxt;
        set
        {
            if (string.Equals(_azureTxt, value, StringComparison.Ordinal))
                return;

            _azureTxt = value;
            OnPropertyChanged(nameof(AzureTxt));
        }
    }

    private string _awsTxt = (string)Localization.Keys.Ctrl.Service.Aws;

    public string? Aws
    {
        get => _aws;
        set
        {
            if (string.Equals(_aws, value, StringComparison.Ordinal))
                return;

            _aws = value;
            OnPropertyChanged(nameof(Aws));
        }
    }

    public string AwsTxt
    {
        get => _awsTxt;
        set
        {
            if (string.Equals(_awsTxt, value, StringComparison.Ordinal))
                return;

            _awsTxt = value;
            OnPropertyChanged(nameof(AwsTxt));
        }
    }

    private string _enelXTxt = (string)Localization.Keys.Ctrl.Service.EnelX;

    public string? EnelX
    {
        get => _enelX;
        set
        {
            if (string.Equals(_enelX, value, StringComparison.Ordinal))
                return;

            _enelX = value;
            OnPropertyChanged(nameof(EnelX));
        }
    }

    public string EnelXTxt
    {
        get => _enelXTxt;
        set
        {
            if (string.Equals(_enelXTxt, value, StringComparison.Ordinal))
                return;

            _enelXTxt = value;
            OnPropertyChanged(nameof(EnelXTxt));
        }
    }

    private string _edpTxt = (string)Localization.Keys.Ctrl.Service.Edp;

    public string? Edp
    {
        get => _edp;
        set
        {
            if (string.Equals(_edp, value, StringComparison.Ordinal))
                return;

            _edp = value;
            OnPropertyChanged(nameof(Edp));
        }
    }

    public string EdpTxt
    {
        get => _edpTxt;
        set
        {
            if (string.Equals(_edpTxt, value, StringComparison.Ordinal))
                return;

            _edpTxt = value;
            OnPropertyChanged(nameof(EdpTxt));
        }
    }

    private string _mqttTxt = (string)Localization.Keys.Ctrl.Service.Mqtt;

    public string? Mqtt
    {
        get => _mqtt;
        set
        {
            if (string.Equals(_mqtt, value, StringComparison.Ordinal))
                return;

            _mqtt = value;
            OnPropertyChanged(nameof(Mqtt));
        }
    }

    public string MqttTxt
    {
        get => _mqttTxt;
        set
        {
            if (string.Equals(_mqttTxt, value, StringComparison.Ordinal))
                return;

            _mqttTxt = value;
            OnPropertyChanged(nameof(MqttTxt));
        }
    }

    /// <summary>
    /// Maps each boolean flag in d.System to one of the two cached texts. For example, VpnOn true
    /// sets Vpn to _active and VpnOn false sets it to _activeNot. All ten flags are applied on the
    /// same event, so the rows never mix readings from different events.
    /// </summary>
    protected override void OnStatusEvent(CtrlData d)
    {
        // When no data was received, the flags are ignored. Each value then keeps its last
        // reported text, or the InitTxt placeholder, instead of switching to "not active".
        if (d.System.DataReceived)
        {
            // Each assignment goes through the property setter, so only services whose text
            // actually changed notify the view.
            WebApi = d.System.WebApiOn ? _active : _activeNot;
            SecureBridge = d.System.SecureBridgeOn ? _active : _activeNot;
            Vpn = d.System.VpnOn ? _active : _activeNot;
            Report = d.System.ReportOn ? _active : _activeNot;
            Em2 = d.System.Em2On ? _active : _activeNot;
            Azure = d.System.AzureOn ? _active : _activeNot;
            Aws = d.System.AwsOn ? _active : _activeNot;
            EnelX = d.System.EnelXOn ? _active : _activeNot;
            Edp = d.System.EdpOn ? _active : _activeNot;
            Mqtt = d.System.MqttOn ? _active : _activeNot;
        }

        // The error text follows DataReceived on every event, including events without data, so it
        // shows again whenever the device stops reporting.
        EnableSettings(!d.System.DataReceived);
    }

    /// <summary>
    /// Builds the text by concatenation: Separator, a title line, Separator again, then one "label:
    /// value" line per service in the same order as the properties. With ten services this gives
    /// ten data lines, each ending in Environment.NewLine.
    /// </summary>
    protected override string OnGetClipBoardTxt()
    {
        // Separator is inserted exactly as returned, so any line break between it and the title
        // must come from its own text.
        var txt = Separator;
        txt += $"{Title}{Environment.NewLine}";
        txt += Separator;
        // A value still null here, before InitData or any status event, prints as an empty field
        // after the colon.
        txt += $"{WebApiTxt}: {WebApi}{Environment.NewLine}";
        txt += $"{SecureBridgeTxt}: {SecureBridge}{Environment.NewLine}";
        txt += $"{VpnTxt}: {Vpn}{Environment.NewLine}";
        txt += $"{ReportTxt}: {Report}{Environment.NewLine}";
        txt += $"{Em2Txt}: {Em2}{Environment.NewLine}";
        txt += $"{AzureTxt}: {Azure}{Environment.NewLine}";
        txt += $"{AwsTxt}: {Aws}{Environment.NewLine}";
        txt += $"{EnelXTxt}: {EnelX}{Environment.NewLine}";
        txt += $"{EdpTxt}: {Edp}{Environment.NewLine}";
        txt += $"{MqttTxt}: {Mqtt}{Environment.NewLine}";

        // The result ends with a line break after the MQTT row, so several panels' texts can be
        // joined directly.
        return txt;
    }
}
