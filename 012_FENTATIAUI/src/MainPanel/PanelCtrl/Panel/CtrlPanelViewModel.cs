/*
 * Base view model for one collapsible controller panel. It holds the bindable state: title,
 * command text and visibility, status message, error, in-progress and timeout flags. It also runs
 * each request through a fixed lifecycle. SendGetDataCmd or SendSetDataCmd shows a pending
 * message, hides the command, sets GetInProgress or SetInProgress and dispatches the message
 * through CtrlVm. StatusEvent forwards status to OnStatusEvent while one of those flags is set,
 * and the subclass then calls EnableSettings to clear the flags and restore the command. The
 * public InitData, CommandGet, CommandSet, GetClipBoardTxt and UpdateCmdVisibility only forward to
 * protected virtual hooks that subclasses override.
 */
using System;
using static FENTATIA.Localization.Keys.Ctrl.Panel;
using System.Windows;
using FENTATIA.Model.CtrlManager;
using FENTATIA.Model.CtrlManager.CtrlData;
using FENTATIA.Model.WorkSpace;
using FENTATIA.Remote.CmtClient;
using FENTATIA.Remote.DisasterRecovery;
using FENTATIA.Remote.ResetDb;
using FENTATIA.UI.Controls;
using Dispatcher.Library.Json.Messages;

namespace FENTATIA.UI.MainPanel.PanelCtrl.Panel
{
  public class CtrlPanelViewModel : BaseViewModel
  {
    /// <summary>
    /// The view model passed here is kept in CtrlVm, the route both send methods use to dispatch
    /// messages.
    /// </summary>
    public CtrlPanelViewModel(CtrlViewModel vm)
    {
      CtrlVm = vm;
    }

    #region public properties
    public bool IsCollapsed
    {
      get => _isCollapsed;
      set
      {
        // Every setter returns early on an equal value, so change notification fires only on a
        // real change.
        if (_isCollapsed == value) return;
        _isCollapsed = value;
        OnPropertyChanged(); 
      }
    }

    public string Title
    {
      get => _title;
      set
      {
        // Ordinal comparison treats two nulls as equal, so assigning null over null raises no
        // notification.
        if (string.Equals(_title, value, StringComparison.Ordinal)) return;
        _title = value;
        OnPropertyChanged();
      }
    }

    public bool SettingEnabled
    {
      get => _settingEnabled;
      set
      {
        if (_settingEnabled == value) return;
        _settingEnabled = value;
        OnPropertyChanged();
      }
    }

    /// <summary>
    /// SetInProgress and GetInProgress form the gate that StatusEvent checks before handing status
    /// to OnStatusEvent.
    /// </summary>
    public bool SetInProgress
    {
      get => _setInProgress;
      set
      {
        if (_setInProgress == value) return;
        _setInProgress = value;
        OnPropertyChanged();
      }
    }

    public bool GetInProgress
    {
      get => _getInProgress;
      set
      {
        if (_getInProgress == value) return;
        _getInProgress = value;
        OnPropertyChanged();
      }
    }

    /// <summary>
    /// Both send methods and EnableSettings reset TimeoutGet and TimeoutSet to false; nothing in
    /// this class sets them true.
    /// </summary>
    public bool TimeoutGet
    {
      get => _timeoutGet;
      set
      {
        if (_timeoutGet == value) return;
        _timeoutGet = value;
        OnPropertyChanged();
      }
    }

    public bool TimeoutSet
    {
      get => _timeoutSet;
      set
      {
        if (_timeoutSet == value) return;
        _timeoutSet = value;
        OnPropertyChanged();
      }
    }

    public string CmdText
    {
      get => _cmdText;
      set
      {
        if (string.Equals(_cmdText, value, StringComparison.Ordinal)) return;
        _cmdText = value;
        OnPropertyChanged();
      }
    }

    public string CmdParameter
    {
      get => _cmdParameter;
      set
      {
        if (string.Equals(_cmdParameter, value, StringComparison.Ordinal)) return;
        _cmdParameter = value;
        OnPropertyChanged();
      }
    }

    /// <summary>
    /// Changing CmdEnable does not by itself update CmdVisibility, so callers set CmdEnable and
    /// then call UpdateCmdVisibility.
    /// </summary>
    public bool CmdEnable
    {
      get => _cmdEnable;
      set
      {
        if (_cmdEnable == value) return;
        _cmdEnable = value;
        OnPropertyChanged();
      }
    }

    public Visibility CmdVisibility
    {
      get => _cmdVisibility;
      set
      {
        if (_cmdVisibility == value) return;
        _cmdVisibility = value;
        OnPropertyChanged();
      }
    }

    public string Message
    {
      get => _message;
      set
      {
        if (string.Equals(_message, value, StringComparison.Ordinal)) return;
        _message = value;
        OnPropertyChanged();
      }
    }

    public Visibility MessageVisibility
    {
      get => _messageVisibility;
      set
      {
        if (_messageVisibility == value) return;
        _messageVisibility = value;
        OnPropertyChanged();
      }
    }

    /// <summary>
    /// The send methods preload Error with the gathering or writing text, so a later
    /// EnableSettings(true) reveals an error that names the operation that failed.
    /// </summary>
    public string Error
    {
      get => _error;
      set
      {
        if (string.Equals(_error, value, StringComparison.Ordinal)) return;
        _error = value;
        OnPropertyChanged();
      }
    }

    public Visibility ErrorVisibility
    {
      get => _errorVisibility;
      set
      {
        if (_errorVisibility == value) return;
        _errorVisibility = value;
        OnPropertyChanged();
      }
    }
    #endregion
    #region protected properties
    protected static string InitTxt => "---";

    /// <summary>
    /// Ends with a newline, so clipboard text can chain separator, line and separator without
    /// adding line breaks.
    /// </summary>
    protected static string Separator => "--------------------------" + Environment.NewLine;
    #endregion
    #region protected properties
    /// <summary>
    /// These accessors resolve the shared singleton instances on every access, so no instance is
    /// stored in the panel.
    /// </summary>
    protected ICtrlManager CtrlManager => Model.CtrlManager.CtrlManager.Instance;

    protected WorkSpace WorkSpace => WorkSpace.Instance;

    protected ICmtClientMessageFactory MsgFactory => CmtClientMessageFactory.Instance;

    protected IObjectTypeManager ObjManager => ObjectTypeManager.Instance;

    protected DisasterRecoveryMessageFactory DisFactory => DisasterRecoveryMessageFactory.Instance;

    protected ResetDbMessageFactory ResetDbFactory => ResetDbMessageFactory.Instance;

    #endregion
    #region protected var
    /// <summary>
    /// Set once by the constructor and used by both send methods to dispatch messages.
    /// </summary>
    protected CtrlViewModel CtrlVm;
    #endregion

    #region Protected Methods

    /// <summary>
    /// GetInProgress is set before the message goes out, so a status reply arriving during the send
    /// already passes the StatusEvent gate. With lockCommands false, SettingEnabled keeps whatever
    /// value it had.
    /// </summary>
    protected void SendGetDataCmd(IMessage msg, bool lockCommands = true)
    {
      ErrorVisibility = Visibility.Collapsed;
      Error = FENTATIA.Localization.Keys.Ctrl.Panel.Error.Gathering;
      Message = State.Gathering;
      MessageVisibility = Visibility.Visible;
      CmdEnable = false;
      UpdateCmdVisibility();
      TimeoutGet = false;
      TimeoutSet = false;
      GetInProgress = true;
      if (lockCommands)
        SettingEnabled = false;
      CtrlVm.SendGetDataCmd(msg);
    }

    /// <summary>
    /// Clearing both in-progress flags makes later unsolicited status events be ignored. With error
    /// true, the Error text preset by the last send becomes visible; with false it stays hidden.
    /// </summary>
    protected void EnableSettings(bool error)
    {
      ErrorVisibility = error ? Visibility.Visible : Visibility.Collapsed;
      SettingEnabled = true;
      TimeoutGet = false;
      TimeoutSet = false;
      GetInProgress = false;
      SetInProgress = false;
      MessageVisibility = Visibility.Collapsed;
      CmdEnable = true;
      UpdateCmdVisibility();
    }

    protected void ErrorConnection()
    {
    }

    /// <summary>
    /// Works like SendGetDataCmd but sets SetInProgress and always locks settings; the message is
    /// dispatched through CtrlVm.
    /// </summary>
    protected void SendSetDataCmd(IMessage msg)
    {
      ErrorVisibility = Visibility.Collapsed;
      Error = FENTATIA.Localization.Keys.Ctrl.Panel.Error.Writing;
      Message = State.Writing;
      MessageVisibility = Visibility.Visible;
      CmdEnable = false;
      UpdateCmdVisibility();
      TimeoutGet = false;
      TimeoutSet = false;
      SetInProgress = true;
      SettingEnabled = false;
      CtrlVm.SendGetDataCmd(msg);
    }
    #endregion

    #region Public Methods

    /// <summary>
    /// Writes the disconnection text into Error and shows it in place of the message. The command
    /// stays hidden and settings stay locked until EnableSettings runs.
    /// </summary>
    public void Disconnected()
    {
      Error = "Controller is disconnected!";
      ErrorVisibility = Visibility.Visible;
      MessageVisibility = Visibility.Collapsed;
      CmdEnable = false;
      UpdateCmdVisibility();
      SettingEnabled = false;
    }

    /// <summary>
    /// Status updates are ignored unless a read or write is pending, so unsolicited updates leave
    /// the panel as it is. isRefreshData bypasses this check.
    /// </summary>
    public void StatusEvent(CtrlData d, bool isRefreshData = false)
    {
      if ((GetInProgress || SetInProgress) || isRefreshData)
        OnStatusEvent(d);
    }

    /// <summary>
    /// Each public method below only calls its protected virtual counterpart.
    /// </summary>
    public void InitData()
    {
      OnInitData();
    }

    public void CommandGet()
    {
      OnCommandGet();
    }

    public void CommandSet()
    {
      OnCommandSet();
    }

    public string GetClipBoardTxt()
    {
      return OnGetClipBoardTxt();
    }
    

    public void UpdateCmdVisibility()
    {
      OnUpdateCmdVisibility();
    }

    /// <summary>
    /// By default the command is shown exactly when CmdEnable is true; an override can add further
    /// conditions.
    /// </summary>
    protected virtual void OnUpdateCmdVisibility()
    {
      CmdVisibility = CmdEnable ? Visibility.Visible : Visibility.Collapsed;
    }
    #endregion

    #region Protected Methods
    /// <summary>
    /// The default hooks do nothing, and the default clipboard text is empty, so a panel without
    /// overrides ignores status and commands.
    /// </summary>
    protected virtual void OnStatusEvent(CtrlData d)
    {
    }
    protected virtual void OnInitData()
    {
    }
    protected virtual void OnCommandGet()
    {
    }
    protected virtual void OnCommandSet()
    {
    }
    protected virtual string OnGetClipBoardTxt()
    {
      return string.Empty;
    }
    
    #endregion

    #region Private var
    private bool _isCollapsed;
    private string _title;
    private bool _settingEnabled;
    private bool _setInProgress;
    private bool _getInProgress;
    private bool _timeoutGet;
    private bool _timeoutSet;
    /// <summary>
    /// A new panel starts with the command, message and error all collapsed and with empty command
    /// text.
    /// </summary>
    private string _cmdText = string.Empty;
    private string _cmdParameter = string.Empty;
    private bool _cmdEnable;
    private Visibility _cmdVisibility = Visibility.Collapsed;
    private string _message;
    private Visibility _messageVisibility = Visibility.Collapsed;
    private string _error;
    private Visibility _errorVisibility = Visibility.Collapsed;
    #endregion
  }
}
