using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;

using DevExpress.Xpf.Core;

using FENTATIA.Events;
using FENTATIA.Extensions;
using FENTATIA.Model;
using FENTATIA.Model.Backup;
using FENTATIA.Model.CtrlManager;
using FENTATIA.Model.CtrlManager.Events;
using FENTATIA.Model.WorkSpace;
using FENTATIA.UI.Common;
using FENTATIA.UI.Controls;

namespace FENTATIA.UI.MainView.PrivacyAndSecurity;

/// <summary>
/// Backs the privacy and security screen: it edits backup passwords in memory, persists them on
/// Save, and tracks the controller connection state.
/// </summary>
public class PrivacyAndSecurityViewModel : BaseViewModel, IPrivacyAndSecurityViewModel
{
    #region Constructors

    public PrivacyAndSecurityViewModel(MainViewViewModel vm)
    {
        // All groups start collapsed; the Modem group's default is Collapsed, so it is made
        // visible explicitly here.
        PanelCmd = new PanelCommand(this);
        DataSource = new AsyncObservableCollection<PasswordRow>();
        ModemIsCollapsed = true;
        BACnetIsCollapsed = true;
        MailIsCollapsed = true;
        ServerSftpIsCollapsed = true;
        BackupIsCollapsed = true;

        ModemVisibility = Visibility.Visible;
        // Subscribes before _vm is assigned; the handler does not use _vm, so this order is
        // harmless as written.
        SubscribeToControllerEvents();
        _vm = vm;
        // Loads the password list at construction, so DataSource is filled before the view binds.
        Reload();
    }

    #endregion


    #region Implementation of IPrivacyAndSecurityViewModel

    private string fPassword;
    private bool fModemIsCollapsed;
    private bool fBACnetIsCollapsed;
    private bool fMailIsCollapsed;
    private bool fServerSftpIsCollapsed;
    private bool fBackupIsCollapsed;
    private bool fChangeCheck = true;
    private AsyncObservableCollection<PasswordRow> fDataSource;
    private PasswordRow fCurrentSource;
    private Visibility fModemVisibility = Visibility.Collapsed;

    public string Password
    {
        get => fPassword;
        set
        {
            if (string.Equals(fPassword, value, StringComparison.Ordinal))
                return;

            fPassword = value;
            OnPropertyChanged(nameof(Password));
        }
    }

    public bool ModemIsCollapsed
    {
        get => fModemIsCollapsed;
        set
        {
            if (fModemIsCollapsed == value) return;
            fModemIsCollapsed = value;
            OnPropertyChanged(nameof(ModemIsCollapsed));
        }
    }

    public bool BACnetIsCollapsed
    {
        get => fBACnetIsCollapsed;
        set
        {
            if (fBACnetIsCollapsed == value) return;
            fBACnetIsCollapsed = value;
            OnPropertyChanged(nameof(BACnetIsCollapsed));
        }
    }

    public bool MailIsCollapsed
    {
        get => fMailIsCollapsed;
        set
        {
            if (fMailIsCollapsed == value) return;
            fMailIsCollapsed = value;
            OnPropertyChanged(nameof(MailIsCollapsed));
        }
    }

    public bool ServerSftpIsCollapsed
    {
        get => fServerSftpIsCollapsed;
        set
        {
            if (fServerSftpIsCollapsed == value) return;
            fServerSftpIsCollapsed = value;
            OnPropertyChanged(nameof(ServerSftpIsCollapsed));
        }
    }

    public bool BackupIsCollapsed
    {
        get => fBackupIsCollapsed;
        set
        {
            if (fBackupIsCollapsed == value) return;
            fBackupIsCollapsed = value;
            OnPropertyChanged(nameof(BackupIsCollapsed));
        }
    }

    public bool ChangeCheck
    {
        get => fChangeCheck;
        set
        {
            if (fChangeCheck == value) return;
            fChangeCheck = value;
            OnPropertyChanged(nameof(ChangeCheck));
        }
    }

    public AsyncObservableCollection<PasswordRow> DataSource
    {
        get => fDataSource;
        set
        {
            if (Equals(fDataSource, value)) return;
            fDataSource = value;
            OnPropertyChanged(nameof(DataSource));
        }
    }

    public PasswordRow CurrentSource
    {
        get => fCurrentSource;
        set
        {
            if (Equals(fCurrentSource, value)) return;
            fCurrentSource = value;
            OnPropertyChanged(nameof(CurrentSource));
        }
    }

    public Visibility ModemVisibility
    {
        get => fModemVisibility;
        set
        {
            if (fModemVisibility == value) return;
            fModemVisibility = value;
            OnPropertyChanged(nameof(ModemVisibility));
        }
    }

    public Visibility SmsPasswordValidityVisibility
    {
        get => fSmsPasswordValidityVisibility;
        set
        {
            if (fSmsPasswordValidityVisibility == value) return;
            fSmsPasswordValidityVisibility = value;
            OnPropertyChanged(nameof(SmsPasswordValidityVisibility));
        }
    }

    public string SmsPassword
    {
        get => _SmsPassword;
        set
        {
            if (_SmsPassword != value)
            {
                _SmsPassword = value;
                // An empty or null SMS password shows the validity warning; any other value hides
                // it while keeping its layout space.
                if ((_SmsPassword == null) || (_SmsPassword == string.Empty))
                {
                    SmsPasswordValidityVisibility = Visibility.Visible;
                }
                else
                {
                    SmsPasswordValidityVisibility = Visibility.Hidden;
                }
                OnPropertyChanged(nameof(SmsPassword));
            }
        }
    }

    public void Reload()
    {
        // Each reload builds a fresh archive and manager, so edits not yet saved are dropped; Undo
        // depends on this.
        IBackupPasswordArchive backupPasswordArchive = new BackupPasswordArchive(BackupPasswordHelper.WriteBackupPasswords, BackupPasswordHelper.ReadBackupPasswords, "");
        _PasswordManager = new BackupPasswordManager(backupPasswordArchive);

        // Replaces the collection instead of clearing it, so the grid rebinds through the
        // DataSource property change.
        DataSource = new AsyncObservableCollection<PasswordRow>(_PasswordManager.GetPasswordList());

    }

    public PanelCommand PanelCmd
    {
        get => fPanelCmd;
        set
        {
            if (Equals(fPanelCmd, value))
                return;
            fPanelCmd = value;
            OnPropertyChanged(nameof(PanelCmd));
        }
    }

    /// <summary>
    ///     Executes the specified command.
    /// </summary>
    public void ExecuteCommand(string cmd)
    {
        if (string.IsNullOrEmpty(cmd))
            return;

        switch (cmd)
        {
            case "Export":
                var pwFilename = BackupPasswordHelper.ExportFileName;
                // A cancelled dialog returns null or an empty name, which falls through to break
                // without writing anything.
                var fi = WorkSpace.DialogHelper.GetSaveFileDialog(".txt", "txt File|*.txt|All|*.*", pwFilename);

                if (fi != null && fi.Name != "")
                {
                    List<string> lines = new List<string>();
                    foreach (PasswordRow password in DataSource)
                    {
                        // Exports the current grid contents, including unsaved edits, one GetLine
                        // result per row.
                        lines.Add(password.GetLine());
                    }
                    // WriteAllLines overwrites an existing file at the chosen path.
                    System.IO.File.WriteAllLines(fi.ToString(), lines.ToArray());
                    return;
                }

                break;

            case "Import":
                var pwImportFilename = WorkSpace.DialogHelper.GetFileDialog("txt File|*.txt", "txt", "");
                // Only files whose extension is exactly lowercase "txt" are read; "TXT" is
                // rejected.
                if (!string.IsNullOrEmpty(pwImportFilename) && System.IO.Path.GetExtension(pwImportFilename).Replace(".", "").Equals("txt"))
                {
                    foreach (string s in System.IO.File.ReadAllLines(new System.IO.FileInfo(pwImportFilename).FullName))
                    {
                        // Each line must be serial|epoch seconds|password. A line with fewer than
                        // three fields, or a non-integer second field, is skipped.
                        string[] valueList = s.Split('|');
                        if (valueList.Length < 3 || !int.TryParse(valueList[1], out int epochSeconds))
                            continue;
                        PasswordRow pr = new PasswordRow(valueList[0], epochSeconds.GetDateTimeFromEpoch(), valueList[2]);
                        // Duplicates are skipped according to PasswordRow equality. Imported rows
                        // exist only in memory until Save.
                        if (!DataSource.Contains(pr))
                        {
                            DataSource.Add(pr);
                        }
                    }
                    return;
                }

                break;

            case "Reload":
                Reload();
                break;

            case "Delete":
                if (CurrentSource != null)
                {
                    DataSource.Remove(CurrentSource);
                }
                break;

            // Undo is the same as Reload: it discards every in-memory change since the last load.
            case "Undo":
                Reload();
                break;

            case "Save":
                // Clears the stored passwords and saves each row in turn, so rows removed in the
                // grid are removed from storage. An empty grid resets all stored passwords.
                if (DataSource.Any())
                {
                    _PasswordManager.ResetPasswords();
                    foreach (var item in DataSource)
                    {
                        _PasswordManager.SavePassword(item.SerialNumber, item.Timestamp, item.Password);
                    }
                }
                else
                    _PasswordManager.ResetPasswords();
                break;
        }
    }

    /// <summary>
    /// Gets the image source for the save file icon.
    /// </summary>
    public ImageSource ImageSave => ResourceLoader.Images.ImageCache.SvgToImage("Command/FileSave.svg", 20, 20);
    /// <summary>
    /// Gets the image source for the undo icon.
    /// </summary>
    public ImageSource ImageUndo => ResourceLoader.Images.ImageCache.SvgToImage("Command/RestoreValues.svg", 20, 20);
    /// <summary>
    /// Represents an ImageSource for importing profiles.
    /// </summary>
    public ImageSource ImageImport => ResourceLoader.Images.ImageCache.SvgToImage("Generic/ImportProfile.svg", 20, 20);
    /// <summary>
    /// Gets the image source for exporting profiles.
    /// </summary>
    public ImageSource ImageExport => ResourceLoader.Images.ImageCache.SvgToImage("Generic/ExportProfile.svg", 20, 20);
    /// <summary>
    /// Retrieves the image source for a SVG image used for reloading.
    /// </summary>
    /// <returns>The image source of the reload image.</returns>
    public ImageSource ImageReload => ResourceLoader.Images.ImageCache.SvgToImage("Command/Reset.svg", 20, 20);
    /// <summary>
    /// Retrieves the image source for a rubbish bin icon.
    /// </summary>
    public ImageSource ImageDelete => ResourceLoader.Images.ImageCache.SvgToImage("Generic/Trash.svg", 20, 20);
    /// <summary>
    /// Gets the image source for the SMS warning icon.
    /// </summary>
    public ImageSource ImageSmsWarning => ResourceLoader.Images.ImageCache.SvgToImage("Generic/WarningCircle.svg", 20, 20);
    /// <summary>
    /// Retrieves the image source for the "ArrowLeft" icon, used for copying projects to temporary files.
    /// </summary>
    public ImageSource ImageCopyPrjToTmp => ResourceLoader.Images.ImageCache.SvgToImage("Command/ArrowLeft.svg", 20, 20);
    /// <summary>
    /// Gets the image source for the "ArrowRight" icon.
    /// </summary>
    public ImageSource ImageCopyTmpToPrj => ResourceLoader.Images.ImageCache.SvgToImage("Command/ArrowRight.svg", 20, 20);
    /// <summary>
    /// Retrieves the image source for the RestoreDefault svg icon.
    /// </summary>
    /// <returns>The image source.</returns>
    public ImageSource ImageRestore => ResourceLoader.Images.ImageCache.SvgToImage("Command/RestoreDefault.svg", 20, 20);
    private System.Windows.Visibility fSmsPasswordValidityVisibility;

    /// <summary>
    /// Gets or sets the tooltip for copying the project to a temporary storage.
    /// </summary>
    public string TooltipCopyPrjToTmp
    {
        get => fTooltipCopyPrjToTmp;
        set
        {
            if (string.Equals(fTooltipCopyPrjToTmp, value, StringComparison.Ordinal))
                return;

            fTooltipCopyPrjToTmp = value;
            OnPropertyChanged(nameof(TooltipCopyPrjToTmp));
        }
    }
    /// <summary>
    /// Gets or sets the tooltip text for copying a temporary file to a project.
    /// </summary>
    public string TooltipCopyTmpToPrj
    {
        get => fTooltipCopyTmpToPrj;
        set
        {
            if (string.Equals(fTooltipCopyTmpToPrj, value, StringComparison.Ordinal))
                return;

            fTooltipCopyTmpToPrj = value;
            OnPropertyChanged(nameof(TooltipCopyTmpToPrj));
        }
    }
    /// <summary>
    /// Gets or sets the text of the tooltip for the "Undo" action.
    /// </summary>
    public string TooltipUndo
    {
        get => fTooltipUndo;
        set
        {
            if (string.Equals(fTooltipUndo, value, StringComparison.Ordinal))
                return;

            fTooltipUndo = value;
            OnPropertyChanged(nameof(TooltipUndo));
        }
    }
    /// <summary>
    /// Gets or sets the value of the TooltipRestore property.
    /// </summary>
    /// <value>
    /// The value of the TooltipRestore property.
    /// </value>
    public string TooltipRestore
    {
        get => fTooltipRestore;
        set
        {
            if (string.Equals(fTooltipRestore, value, StringComparison.Ordinal))
                return;

            fTooltipRestore = value;
            OnPropertyChanged(nameof(TooltipRestore));
        }
    }

    public string Username
    {
        get => fUsername;
        set
        {
            if (string.Equals(fUsername, value, StringComparison.Ordinal))
                return;

            fUsername = value;
            OnPropertyChanged(nameof(Username));
        }
    }

    #endregion


    #region Commands

    #endregion


    #region Properties

    private static IEventService EvtService => FactoryEventService.GetEventService();

    /// <summary>
    ///     Gets a value indicating whether the device is connected.
    /// </summary>
    public bool IsConnected
    {
        get => fIsConnected;
        set
        {
            if (fIsConnected == value)
                return;
            fIsConnected = value;
            // IsNotConnected is derived from IsConnected, so it must be raised along with it.
            OnPropertyChanged(nameof(IsNotConnected));
            OnPropertyChanged(nameof(IsConnected));
        }
    }

    /// <summary>
    ///     Gets a value indicating whether the device is not connected.
    /// </summary>
    public bool IsNotConnected => !IsConnected;

    #endregion


    #region Subscribe Events

    /// <summary>
    ///     Subscribes to the events related ctrl data changed.
    /// </summary>
    public void SubscribeToControllerEvents()
    {
        // The subscription id is kept so UnscribeToControllerEvents can remove exactly this
        // handler; it stays -1 until subscribed.
        _CtrlEventId = EvtService.Subscribe(OnControllerEvent, CtrlDataEvent.Name, BaseEventFilter.FilterRules.Once);
    }

    /// <summary>
    ///     Unsubscribes from the controller events.
    /// </summary>
    public void UnscribeToControllerEvents()
    {
        EvtService.UnSubscribe(_CtrlEventId);
    }

    /// <summary>
    ///     Handles the controller event received from the controller manager. This occurs whenever ctrl data has changed.
    /// </summary>
    /// <param name="ea">
    ///     The <see cref="IEventArgs" /> instance containing the event data.
    /// </param>
    private void OnControllerEvent(IEventArgs ea)
    {
        // Events that arrive while there is no controller data leave IsConnected unchanged.
        var cd = CtrlManager.GetCtrlData();
        if (cd == null)
            return;

        IsConnected = CtrlManager.IsConnected;
    }

    #endregion


    private PanelCommand fPanelCmd;
    private string _SmsPassword;
    private readonly MainViewViewModel _vm;
    private string fTooltipCopyPrjToTmp;
    private string fTooltipCopyTmpToPrj;
    private string fTooltipUndo;
    private string fTooltipRestore;
    private string fUsername;
    private bool fIsConnected;
    private int _CtrlEventId = -1;

    /// <summary>
    /// Gets the instance of the ICtrlManager interface.
    /// </summary>
    /// <value>
    /// The instance of the ICtrlManager interface.
    /// </value>
    private ICtrlManager CtrlManager => FENTATIA.Model.CtrlManager.CtrlManager.Instance;

    private BackupPasswordManager _PasswordManager;
}
