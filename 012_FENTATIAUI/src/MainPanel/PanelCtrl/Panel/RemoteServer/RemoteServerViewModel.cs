/*
 * Backs the remote-server panel, holding the backup target's type, address, directory, user and
 * password as bindable properties that raise change notifications only when the value actually
 * changes. Commands build messages through DisFactory and pass them to SendGetDataCmd: a
 * connection test, a pre-shared key request, and saving or fetching the stored password. Replies
 * come back through OnStatusEvent, which reads flags on the shared CtrlData.RemoteServer record,
 * applies the results to the properties and clears each flag it handles. The chosen server type
 * decides which input groups are visible, and the connection settings can be copied from or
 * written back to the workspace recovery settings, never including the password.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using System.Windows.Media;
using Dispatcher.Library.Json.Messages;
using FENTATIA.Extensions;
using FENTATIA.Model.CtrlManager.CtrlData;
using FENTATIA.Model.WorkSpace;
using FENTATIA.ObjectModel.Settings.Data;

#endregion

namespace FENTATIA.UI.MainPanel.PanelCtrl.Panel.RemoteServer
{

  #region Class RemoteServerViewModel

  public class RemoteServerViewModel : CtrlPanelViewModel
  {
    /// <summary>
    /// Collapsed state of the remote-server section itself, toggled by the control's click handler
    /// and kept apart from the base class IsCollapsed.
    /// </summary>
    private bool _remoteServerIsCollapsed;

    public bool RemoteServerIsCollapsed
    {
      get { return _remoteServerIsCollapsed; }
      set
      {
        if (_remoteServerIsCollapsed == value)
        {
          return;
        }

        _remoteServerIsCollapsed = value;
        OnPropertyChanged(nameof(RemoteServerIsCollapsed));
      }
    }

    #region Fields for properties

    /// <summary>
    /// Display texts keyed by server type; keys 0 to 3 are the same values UpdateServerVisibility
    /// switches on.
    /// </summary>
    private IDictionary<int, string> _remoteServerList;
    private int _remoteServer;
    private string _ip;
    private int _port;
    private string _dir;
    private string _user;
    private string _password;
    private string _message;
    private int _barTotal;
    private int _barProgress;
    private string _barString;
    /// <summary>
    /// Visibility.Visible is the enum's zero value, so the bar starts visible until OnInitData
    /// collapses it.
    /// </summary>
    private Visibility _barVisibility;
    private string _copyFromSettingsTxt = FENTATIA.Localization.Keys.Ctrl.RemoteServer.CopyFromSettings;
    private string _copyToSettingsTxt = FENTATIA.Localization.Keys.Ctrl.RemoteServer.CopyToSettings;
    /// <summary>
    /// Both groups start collapsed, which matches the Off type (0) that RemoteServer holds by
    /// default.
    /// </summary>
    private Visibility _remoteVisibility = Visibility.Collapsed;
    private Visibility _remoteKeyVisibility = Visibility.Collapsed;

    #endregion

    #region Construction / Destruction

    public RemoteServerViewModel(CtrlViewModel vm) : base(vm)
    {
      // The field already defaults to false, so this assignment hits the equality check and raises
      // no notification.
      RemoteServerIsCollapsed = false; // početne vrednosti za kontrolu

      IsCollapsed = true;
      Title = FENTATIA.Localization.Keys.Ctrl.RemoteServer.Title;
      CmdText = FENTATIA.Localization.Keys.Ctrl.RemoteServer.CmdSend;
      CmdParameter = "TestServer";
      RemoteServerList = new Dictionary<int, string>();
      RemoteServerList.Add(0, FENTATIA.Localization.Keys.Settings.Backup.Remote.Off);
      RemoteServerList.Add(1, FENTATIA.Localization.Keys.Settings.Backup.Remote.Ftp);
      RemoteServerList.Add(2, FENTATIA.Localization.Keys.Settings.Backup.Remote.SftpPassword);
      RemoteServerList.Add(3, FENTATIA.Localization.Keys.Settings.Backup.Remote.SftpPreSharedKey);
    }

    /// <summary>
    /// Resets every connection field, then immediately asks for the stored password. That reply
    /// refills the fields through the ReceivedPassword branch of OnStatusEvent.
    /// </summary>
    protected override void OnInitData()
    {
      // If RemoteServer is already 0 the setter does nothing, so UpdateServerVisibility does not
      // run here; the collapsed field defaults cover that case.
      RemoteServer = 0;
      Ip = string.Empty;
      Port = 0;
      Dir = string.Empty;
      User = string.Empty;
      Psw = string.Empty;
      BarVisibility = Visibility.Collapsed;
      CommandGetPassword();
    }
    #endregion

    #region Methods

    /// <summary>
    /// Starts a connection test. It clears the reply state shared with OnStatusEvent, sends the
    /// test message, shows a 0 of 30 progress bar and hides the command button until a result
    /// arrives.
    /// </summary>
    protected override void OnCommandGet()
    {
      var psw = string.Empty;
      if (!string.IsNullOrWhiteSpace(Psw))
      {
        psw = Psw;
      }

      var ipAddress = Ip + ":" + Port;
      // These resets must come before sending. Otherwise a DataReceived flag left over from an
      // earlier test would be read as this test's result, and Timeout 0 is what lets the progress
      // branch run.
      CtrlManager.GetCtrlData().RemoteServer.DataReceived = false;
      CtrlManager.GetCtrlData().RemoteServer.Timeout = 0;
      CtrlManager.GetCtrlData().RemoteServer.SendTimeStampGet = DateTime.Now;

      var msg = DisFactory.DisasterRecoveryServerTestCommandMsg(RemoteServer, ipAddress, Dir, User, psw);
      SendGetDataCmd(msg, true);

      BarProgress = 0;
      BarTotal = 30;
      // Same text the status handler builds for Timeout 0, so the bar does not jump when the first
      // status event arrives.
      BarString = "Executing test [0/30]";
      BarVisibility = Visibility.Visible;

      // Restored only by the DataReceived branch in OnStatusEvent.
      CmdVisibility = Visibility.Collapsed;
    }

    /// <summary>
    /// Clears the previous key state before the request. The reply is handled by the ReceivedKey
    /// branch of OnStatusEvent, which offers to save the public key as a .pub file.
    /// </summary>
    public void CommandGetKey(bool newKey)
    {
      CtrlManager.GetCtrlData().RemoteServer.ResetKey();
      var msg = DisFactory.DisasterRecoveryGeneratePreSharedKeyCommandMsg(newKey);
      SendGetDataCmd(msg, true);
    }

    /// <summary>
    /// Sends the current Psw to be stored. The Psw check returns before the password state is
    /// reset, so nothing is cleared or sent in that case.
    /// </summary>
    public void CommandSavePassword()
    {
      if (Psw.IsNullOrWhiteSpace())
      {
        return;
      }

      CtrlManager.GetCtrlData().RemoteServer.ResetPassword();
      var pswc = Psw;
      var msg = DisFactory.DisasterRecoveryFtpServerPasswordSaveCommandMsg(pswc);
      SendGetDataCmd(msg, true);
    }

    /// <summary>
    /// Also called from OnInitData. The reply fills all connection fields, not only the password.
    /// </summary>
    public void CommandGetPassword()
    {
      CtrlManager.GetCtrlData().RemoteServer.ResetPassword();
      var msg = DisFactory.DisasterRecoveryFtpServerPasswordGetCommandMsg();
      SendGetDataCmd(msg, true);
    }
    #endregion

    #region Properties

    public IDictionary<int, string> RemoteServerList
    {
      get { return _remoteServerList; }
      set
      {
        if (Equals(_remoteServerList, value))
        {
          return;
        }
        _remoteServerList = value;
        OnPropertyChanged(nameof(RemoteServerList));
      }
    }

    /// <summary>
    /// Only a real change notifies and recomputes the visibility of the input groups.
    /// </summary>
    public int RemoteServer
    {
      get => _remoteServer;
      set
      {
        if (_remoteServer != value)
        {
          _remoteServer = value;
          OnPropertyChanged(nameof(RemoteServer));
          UpdateServerVisibility();
        }
      }
    }

    public string Ip
    {
      get { return _ip; }
      set
      {
        if (string.Equals(_ip, value, StringComparison.Ordinal))
        {
          return;
        }

        _ip = value;
        OnPropertyChanged(nameof(Ip));
      }
    }

    public int Port
    {
      get { return _port; }
      set
      {
        if (_port == value)
        {
          return;
        }

        _port = value;
        OnPropertyChanged(nameof(Port));
      }
    }

    public string Dir
    {
      get { return _dir; }
      set
      {
        if (string.Equals(_dir, value, StringComparison.Ordinal))
        {
          return;
        }

        _dir = value;
        OnPropertyChanged(nameof(Dir));
      }
    }

    public string User
    {
      get { return _user; }
      set
      {
        if (string.Equals(_user, value, StringComparison.Ordinal))
        {
          return;
        }

        _user = value;
        OnPropertyChanged(nameof(User));
      }
    }

    public string Psw
    {
      get { return _password; }
      set
      {
        if (string.Equals(_password, value, StringComparison.Ordinal))
        {
          return;
        }

        _password = value;
        OnPropertyChanged(nameof(Psw));
      }
    }

    public string Msg
    {
      get { return _message; }
      set
      {
        if (string.Equals(_message, value, StringComparison.Ordinal))
        {
          return;
        }

        _message = value;
        OnPropertyChanged(nameof(Msg));
      }
    }

    public ImageSource CopyFromSettingsImage => ObjManager.LoadImage("Ctrl/ImportSettings.svg");

    public string CopyFromSettingsTxt
    {
      get => _copyFromSettingsTxt;
      set
      {
        if (string.Equals(_copyFromSettingsTxt, value, StringComparison.Ordinal))
        {
          return;
        }

        _copyFromSettingsTxt = value;
        OnPropertyChanged(nameof(CopyFromSettingsTxt));
      }
    }

    public ImageSource CopyToSettingsImage => ObjManager.LoadImage("Ctrl/SaveSettings.svg");

    public string CopyToSettingsTxt
    {
      get => _copyToSettingsTxt;
      set
      {
        if (string.Equals(_copyToSettingsTxt, value, StringComparison.Ordinal))
        {
          return;
        }

        _copyToSettingsTxt = value;
        OnPropertyChanged(nameof(CopyToSettingsTxt));
      }
    }

    public Visibility RemoteVisibility
    {
      get { return _remoteVisibility; }
      set
      {
        if (_remoteVisibility == value)
        {
          return;
        }

        _remoteVisibility = value;
        OnPropertyChanged(nameof(RemoteVisibility));
      }
    }

    public Visibility RemoteKeyVisibility
    {
      get { return _remoteKeyVisibility; }
      set
      {
        if (_remoteKeyVisibility == value)
        {
          return;
        }

        _remoteKeyVisibility = value;
        OnPropertyChanged(nameof(RemoteKeyVisibility));
      }
    }

    public int BarTotal
    {
      get { return _barTotal; }
      set
      {
        if (_barTotal == value)
        {
          return;
        }

        _barTotal = value;
        OnPropertyChanged(nameof(BarTotal));
      }
    }

    public int BarProgress
    {
      get { return _barProgress; }
      set
      {
        if (_barProgress == value)
        {
          return;
        }

        _barProgress = value;
        OnPropertyChanged(nameof(BarProgress));
      }
    }

    public string BarString
    {
      get { return _barString; }
      set
      {
        if (string.Equals(_barString, value, StringComparison.Ordinal))
        {
          return;
        }

        _barString = value;
        OnPropertyChanged(nameof(BarString));
      }
    }

    public Visibility BarVisibility
    {
      get { return _barVisibility; }
      set
      {
        if (_barVisibility == value)
        {
          return;
        }

        _barVisibility = value;
        OnPropertyChanged(nameof(BarVisibility));
      }
    }

    /// <summary>
    /// Set by CopyFromSettings so that assigning RemoteServer in the middle of the copy does not
    /// recompute visibility.
    /// </summary>
    private bool _disableUpdate;

    /// <summary>
    /// Maps the server type to the two visibilities. For example, 3 shows both the connection and
    /// key groups, while 1 and 2 show only the connection group. The default branch covers 0 and
    /// any other value by hiding both.
    /// </summary>
    private void UpdateServerVisibility()
    {
      if (_disableUpdate)
      {
        return;
      }

      switch (RemoteServer)
      {
        default: // Off
          RemoteVisibility = Visibility.Collapsed;
          RemoteKeyVisibility = Visibility.Collapsed;
          break;
        case 1: // FTP
          RemoteVisibility = Visibility.Visible;
          RemoteKeyVisibility = Visibility.Collapsed;
          break;
        case 2: // SFTP Password
          RemoteVisibility = Visibility.Visible;
          RemoteKeyVisibility = Visibility.Collapsed;
          break;
        case 3: // SFTP Key
          RemoteVisibility = Visibility.Visible;
          RemoteKeyVisibility = Visibility.Visible;
          break;
      }
    }

    /// <summary>
    /// Loads the connection fields from the workspace recovery settings. It leaves Psw unchanged
    /// and does nothing when there are no settings.
    /// </summary>
    public void CopyFromSettings()
    {
      DataRecovery backup = WorkSpace.GetRecoverySettings();
      if (backup == null)
      {
        return;
      }

      _disableUpdate = true;

      RemoteServer = backup.RemoteServer;
      Ip = backup.Ip;
      Port = backup.Port;
      Dir = backup.Dir;
      User = backup.User;

      // The explicit call after re-enabling updates also covers the case where backup.RemoteServer
      // equalled the current value and the setter skipped UpdateServerVisibility.
      _disableUpdate = false;
      UpdateServerVisibility();
    }

    /// <summary>
    /// Writes the connection fields into the recovery settings only after a Yes answer. The
    /// comparison with true treats any other result as No. The password is not written.
    /// </summary>
    public void CopyToSettings()
    {
      var result = WorkSpace.Dialog.ShowDialogInfo(FENTATIA.Localization.Keys.Ctrl.Panel.CopyToSettingsMsg, Model.WorkSpace.Dialog.DialogChoices.YesNo);
      if (result == true && WorkSpace.GetRecoverySettings() != null)
      {
        WorkSpace.GetRecoverySettings().RemoteServer = RemoteServer;
        WorkSpace.GetRecoverySettings().Ip = Ip;
        WorkSpace.GetRecoverySettings().Port = Port;
        WorkSpace.GetRecoverySettings().Dir = Dir;
        WorkSpace.GetRecoverySettings().User = User;
      }
    }


    #endregion

    /// <summary>
    /// Runs for each status update and works only through flags on d.RemoteServer, clearing each
    /// one after use so the same reply is not applied twice.
    /// </summary>
    protected override void OnStatusEvent(CtrlData d)
    {
      var data = d.RemoteServer;

      // A failed get or set is reset to None and ends handling for this event, skipping progress,
      // key and settings updates. When both failed, the get is checked first, so the set failure
      // is reset on a later event.
      if (data.StateGet == CtrlRquestEnum.Fail)
      {
        data.StateGet = CtrlRquestEnum.None;
        return;
      }

      if (data.StateSet == CtrlRquestEnum.Fail)
      {
        data.StateSet = CtrlRquestEnum.None;
        return;
      }
      
      if (data.ReceivedPassword)
      {
        // Applies the whole stored configuration. Setting RemoteServer also recomputes the
        // visibility of the input groups.
        RemoteServer = (int) data.RemoteServer;
        Ip = data.IpAddress;
        Port = data.IpPort;
        User = data.User;
        Dir = data.Dir;
        Psw = data.Password;
        data.ReceivedPassword = false;
      }

      // DataReceived stays true until the next OnCommandGet resets it, so this branch runs again
      // on every later event.
      if (d.RemoteServer.DataReceived)
      {
        // Makes the bar read full at whatever point the reply came. For example, progress 12 gives
        // 12 of 12.
        BarTotal = BarProgress;

        if (d.RemoteServer.Result)
        {
          BarString = "Properly working";
        }
        else
        {
          BarString = "Error  [" + d.RemoteServer.Error + "]";
        }

        BarVisibility = Visibility.Visible;

        CmdVisibility = Visibility.Visible;

        d.RemoteServer.Timeout = -1; // zaustavi timer

      }
      else if (d.RemoteServer.Timeout >= 0)
      {
        // Timeout serves as the elapsed count. For example, 7 shows "Executing test [7/30]" with
        // the bar at 7 of 30.
        BarProgress = d.RemoteServer.Timeout;
        BarTotal = 30;
        BarString = $"Executing test [{d.RemoteServer.Timeout}/30]";
        BarVisibility = Visibility.Visible;
      }


      if (d.RemoteServer.ReceivedKey)
      {
        var fileName = Path.GetFileName(d.RemoteServer.FileName);
        var key = d.RemoteServer.PublicKey;
      
        var file = FENTATIA.Model.WorkSpace.WorkSpace.DialogHelper.GetSaveFileDialog(".pub", "File PUB|*.pub|All|*.*", fileName);
        // The pattern rejects both a null result and an empty Name, so a cancelled dialog writes
        // nothing.
        if (file is {Name: not ""})
        {
          File.WriteAllText(file.ToString(), key);
        }
      
        // Cleared whether or not a file was written, so the save dialog does not reopen on the
        // next event.
        d.RemoteServer.ReceivedKey = false;
      }
      
      // Called on every status event; the error text shows until a test result has arrived.
      EnableSettings(!d.RemoteServer.DataReceived);
    }

    /// <summary>
    /// Clipboard text holds only the panel title between separators, with no field values.
    /// </summary>
    protected override string OnGetClipBoardTxt()
    {
      return Separator + Title + Environment.NewLine +
               Separator;
    }

  }

  #endregion
}
