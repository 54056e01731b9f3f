/*
 * Panel view model for an SMS test. Its constructor sets up a collapsed panel with title, command
 * text and the "TestSms" parameter, then clears its fields through InitData. The set command
 * passes the entered phone number to the controller manager's TaskTestSms. Status data fills a
 * progress bar when its TestSms part was received and hides the bar otherwise. Settings are then
 * re-enabled, with the error shown when the System part is missing. Clipboard text holds only the
 * title between separators.
 */
using System;
using System.Windows;
using FENTATIA.Model.CtrlManager.CtrlData;

namespace FENTATIA.UI.MainPanel.PanelCtrl.Panel.TestSms
{
  public class TestSmsViewModel : CtrlPanelViewModel
  {
    #region ctor
    public TestSmsViewModel(CtrlViewModel vm) : base(vm)
    {
      IsCollapsed = true;
      Title = FENTATIA.Localization.Keys.Ctrl.TestSms.Title;
      CmdText = FENTATIA.Localization.Keys.Ctrl.TestSms.CmdSend;
      CmdParameter = "TestSms";
      // InitData runs last, after the base constructor and the title and command setup, and
      // reaches the OnInitData override below.
      InitData();
    }
    #endregion
    #region protected methods
    protected override void OnInitData()
    {
      PhoneNumber = string.Empty;
      BarTotal = 0;
      BarProgress = 0;
      BarString = string.Empty;
      BarVisibility = Visibility.Collapsed;
    }

    #endregion
    #region public properties
    public string PhoneNumber
    {
      get => _phoneNumber;
      set
      {
        if (string.Equals(_phoneNumber, value, System.StringComparison.Ordinal)) return;
        _phoneNumber = value;
        OnPropertyChanged();
      }
    }

    public int BarTotal
    {
      get => _barTotal;
      set
      {
        if (_barTotal == value) return;
        _barTotal = value;
        OnPropertyChanged();
      }
    }

    public int BarProgress
    {
      get => _barProgress;
      set
      {
        if (_barProgress == value) return;
        _barProgress = value;
        OnPropertyChanged();
      }
    }

    public string BarString
    {
      get => _barString;
      set
      {
        if (string.Equals(_barString, value, System.StringComparison.Ordinal)) return;
        _barString = value;
        OnPropertyChanged();
      }
    }

    public Visibility BarVisibility
    {
      get => _barVisibility;
      set
      {
        if (_barVisibility == value) return;
        _barVisibility = value;
        OnPropertyChanged();
      }
    }

    public string PhoneNumberTxt
    {
      get => _phoneNumberTxt;
      set
      {
        if (string.Equals(_phoneNumberTxt, value, System.StringComparison.Ordinal)) return;
        _phoneNumberTxt = value;
        OnPropertyChanged();
      }
    }
    #endregion
    #region protected methods
    /// <summary>
    /// Calls the manager directly rather than through SendSetDataCmd, so this call shows no pending
    /// message and sets neither in-progress flag.
    /// </summary>
    protected override void OnCommandSet()
    {
      CtrlManager.TaskTestSms(PhoneNumber);
    }

    protected override void OnStatusEvent(CtrlData d)
    {
      if (d.TestSms.DataReceived)
      {
        BarProgress = d.TestSms.Progress;
        BarTotal = d.TestSms.Total;
        // A null message becomes an empty string, so the bar text is never null.
        BarString = d.TestSms.Message ?? "";
        BarVisibility = Visibility.Visible;
      }
      else
        BarVisibility = Visibility.Collapsed;
      // Example: if d.System.DataReceived is false, EnableSettings(true) runs and ErrorVisibility
      // becomes Visible; if it is true, the error stays collapsed.
      EnableSettings(!d.System.DataReceived);
    }

    protected override string OnGetClipBoardTxt()
    {
      // Yields separator line, title, newline, separator line, each separator ending in a newline.
      return Separator + Title + Environment.NewLine + Separator;
    }
    #endregion
    #region private var
    private string _phoneNumber;

    private int _barTotal;

    private int _barProgress;

    private string _barString;

    /// <summary>
    /// Defaults to Visibility.Visible, the enum's zero value, until OnInitData collapses it during
    /// construction.
    /// </summary>
    private Visibility _barVisibility;

    private string _phoneNumberTxt = FENTATIA.Localization.Keys.Ctrl.TestSms.PhoneNumber;
    #endregion
  }
}
