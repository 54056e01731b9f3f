/*
 * Holds a TCP port, its default value, and the tooltips and warning visibility shown beside them.
 * Setting either port reruns UpdateVisibility, which stays idle until PortDefault has changed at
 * least once, then resets out-of-range ports to the default and shows the warning only for a fixed
 * set of port numbers that differ from the default. PanelCmd lets the view reset the port to its
 * default.
 */
using System;
using System.Windows;

namespace FENTATIA.UI.Controls.Generic.TcpPort;

/// <summary>
///     ViewModel for TcpPortUc.
/// </summary>
public class TcpPortViewModel : BaseViewModel
{
    private int _PortDefault;
    private int _TcpPort;
    /// <summary>
    /// Set only when PortDefault changes; setting it to 0, its initial value, changes nothing and
    /// so leaves the checks off.
    /// </summary>
    private bool _eneableDef;
    private PanelCommand _panelCmd;
    private string _defaultTooltip;
    private Visibility _warningVisibility;
    private string _warningTooltip;
    public TcpPortViewModel()
    {
        PanelCmd = new PanelCommand(this);
        WarningTooltip = FENTATIA.Localization.Keys.Settings.TcpPortWarning.Localize();
    }
    public int TcpPort
    {
        get => _TcpPort;
        set
        {
            if (_TcpPort != value)
            {
                _TcpPort = value;
                // Notifies before validating, so a reset inside UpdateVisibility raises a second
                // TcpPort notification carrying the corrected value.
                OnPropertyChanged(nameof(TcpPort));
                UpdateVisibility();
            }
        }
    }
    public int PortDefault
    {
        get => _PortDefault;
        set
        {
            if (_PortDefault != value)
            {
                _PortDefault = value;
                OnPropertyChanged(nameof(PortDefault));
                _eneableDef = true;
                UpdateVisibility();
            }
        }
    }
    public void UpdateVisibility()
    {
        if (!_eneableDef) return;

        DefaultTooltip = FENTATIA.Localization.Keys.Settings.TcpPortDefault.Localize() + " " + PortDefault;

        // For example, with PortDefault 502, a TcpPort of 0 becomes 502; that assignment reenters
        // UpdateVisibility through the setter before the lines below run.
        if (TcpPort is < 1 or > 65535) TcpPort = PortDefault;
        // With default 502, port 443 shows the warning, while 502 or 8080 hides it.
        if (TcpPort == PortDefault)
            WarningVisibility = Visibility.Collapsed;
        else if (TcpPort is 80 or 443 or 502 or 503 or 10000 or 10002 or 47808 or 52325 or 52326)
            WarningVisibility = Visibility.Visible;
        else
            WarningVisibility = Visibility.Collapsed;
    }
    public PanelCommand PanelCmd
    {
        get => _panelCmd;
        set
        {
            if (Equals(_panelCmd, value)) return;

            _panelCmd = value;
            OnPropertyChanged(nameof(PanelCmd));
        }
    }
    public void PanelCmdExecute() => TcpPort = PortDefault;
    public string DefaultTooltip
    {
        get => _defaultTooltip;
        set
        {
            if (string.Equals(_defaultTooltip, value, StringComparison.Ordinal)) return;

            _defaultTooltip = value;
            OnPropertyChanged(nameof(DefaultTooltip));
        }
    }
    public Visibility WarningVisibility
    {
        get => _warningVisibility;
        set
        {
            if (_warningVisibility == value) return;

            _warningVisibility = value;
            OnPropertyChanged(nameof(WarningVisibility));
        }
    }
    public string WarningTooltip
    {
        get => _warningTooltip;
        set
        {
            if (string.Equals(_warningTooltip, value, StringComparison.Ordinal)) return;

            _warningTooltip = value;
            OnPropertyChanged(nameof(WarningTooltip));
        }
    }
}
