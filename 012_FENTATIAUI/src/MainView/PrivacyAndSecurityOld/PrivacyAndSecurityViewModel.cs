/*
 * Backs a password list editor over stored backup passwords. Reload builds a BackupPasswordManager
 * from an archive wired to BackupPasswordHelper's read and write methods, then replaces DataSource
 * with the manager's list. Import and Delete change only the in-memory DataSource. Save clears the
 * stored passwords and writes the list back, while Undo and Reload throw away unsaved edits by
 * reloading. Export writes each row's GetLine text to a file, and commands arrive as strings
 * through ExecuteCommand.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;

using DevExpress.Xpf.Grid;

using ResourceLoader.Images;
using FENTATIA.Extensions;
using FENTATIA.Model;
using FENTATIA.UI.Common;
using FENTATIA.UI.Controls;
using FENTATIA.Model.Backup;
using FENTATIA.Model.WorkSpace;
using FENTATIA.UI.MainView.PrivacyAndSecurity;

namespace FENTATIA.UI.MainView.PrivacyAndSecurityOld
{
    public class PrivacyAndSecurityViewModel : BaseViewModel, IPrivacyAndSecurityViewModel
    {
        private bool _privacyIsCollapsed;
        private MainViewViewModel _vm;
        private PanelCommand _panelCmd;
        private AsyncObservableCollection<PasswordRow> _dataSource;
        private PasswordRow _currentSource;
        private BackupPasswordManager _PasswordManager;

        public bool PrivacyIsCollapsed
        {
            get
            {
                return _privacyIsCollapsed;
            }
            set
            {
                if (_privacyIsCollapsed == value) return;
                _privacyIsCollapsed = value;
                OnPropertyChanged("PrivacyIsCollapsed");
            }
        }
        /// <summary>
        /// DataSource is first set empty and then replaced by Reload, so the view holds the stored
        /// list from construction on.
        /// </summary>
        public PrivacyAndSecurityViewModel(MainViewViewModel vm)
        {
            PrivacyIsCollapsed = false;
            _vm = vm;
            PanelCmd = new PanelCommand(this);
            DataSource = new AsyncObservableCollection<PasswordRow>();
            //Privacy
            Reload();
        }

        private bool _changeCheck = true;
        public PanelCommand PanelCmd
        {
            get
            {
                return _panelCmd;
            }
            set
            {
                if (Equals(_panelCmd, value)) return;
                _panelCmd = value;
                OnPropertyChanged("PanelCmd");
            }
        }

        #region PrivacyView
        public void Reload()
        {
            // Every call builds a new archive and manager, so Save always writes through the
            // manager from the latest Reload.
            var passwordArchive = new BackupPasswordArchive(
                BackupPasswordHelper.WriteBackupPasswords,
                BackupPasswordHelper.ReadBackupPasswords,
                string.Empty);

            this._PasswordManager = new BackupPasswordManager(passwordArchive);
            // A fresh collection replaces the old one, dropping any unsaved imports and deletions.
            DataSource = new AsyncObservableCollection<PasswordRow>(_PasswordManager.GetPasswordList());
        }
        public AsyncObservableCollection<PasswordRow> DataSource
        {
            get { return _dataSource; }
            set
            {
                if (Equals(_dataSource, value)) return;
                _dataSource = value;
                OnPropertyChanged("DataSource");
            }
        }
        public PasswordRow CurrentSource
        {
            get { return _currentSource; }
            set
            {
                if (Equals(_currentSource, value)) return;
                _currentSource = value;
                OnPropertyChanged("CurrentSource");
            }
        }
        public void ExecuteCommand(string cmd)
        {
            // Null or empty commands are ignored, and unknown names do nothing.
            if (string.IsNullOrEmpty(cmd)) return;
            switch (cmd)
            {
                case "Export":
                    // ExportFileName is offered as the suggested name, with .txt as the default
                    // extension and a filter for txt or all files.
                    string fileName = BackupPasswordHelper.ExportFileName;
                    var saveFile = WorkSpace.DialogHelper.GetSaveFileDialog(".txt", "txt File|*.txt|All|*.*", fileName);
                    // Nothing is written when the dialog returns null or an empty Name; otherwise
                    // the file gets one line per row, in list order, replacing any earlier
                    // content.
                    if (saveFile != null && saveFile.Name != "")
                    {

                        var lines = new List<string>();
                        foreach (var row in DataSource)
                        {
                            lines.Add(row.GetLine());
                        }
                        File.WriteAllLines(saveFile.ToString(), lines.ToArray());
                    }
                    break;
                case "Import":
                    string file = WorkSpace.DialogHelper.GetFileDialog("txt File|*.txt", "txt", "");
                    // The extension check is case-sensitive after the dot is stripped, so
                    // "list.TXT" yields "TXT" and is rejected; an empty or null path is skipped.
                    if (!string.IsNullOrEmpty(file) && Path.GetExtension(file).Replace(".", "").Equals("txt"))
                    {
                        var allLines = File.ReadAllLines(new FileInfo(file).FullName);
                        foreach (var line in allLines)
                        {
                            // Each line must hold at least three pipe-separated fields: serial
                            // number, epoch seconds as an int, and password. A shorter line is
                            // skipped; a non-numeric second field throws and stops the import
                            // partway, keeping rows already added.
                            var split = line.Split('|');
                            if (split.Length < 3) continue;
                            var item = new PasswordRow(split[0], int.Parse(split[1]).GetDateTimeFromEpoch(), split[2]);
                            // Rows already present by PasswordRow equality are not added again,
                            // and imported rows stay in memory until Save.
                            if (!DataSource.Contains(item))
                            {
                                DataSource.Add(item);
                            }
                        }

                    }
                    break;
                case "Reload":
                    Reload();
                    break;
                case "Delete":
                    // Removes only the selected row from the list; storage keeps it until Save
                    // runs.
                    if (CurrentSource != null)
                    {
                        DataSource.Remove(CurrentSource);
                    }
                    break;
                case "Undo":
                    // Undo is the same as Reload: the list returns to what storage holds,
                    // discarding every unsaved change.
                    Reload();
                    break;
                // An empty list clears every stored password; otherwise stored passwords are cleared
                // and each row is saved, so rows deleted from the list are removed from storage.
                case "Save":
                    if (DataSource.Any())
                    {
                        _PasswordManager.ResetPasswords();
                        foreach (var item in DataSource)
                        {
                            // Each row is saved with its serial number, timestamp and password, in
                            // list order.
                            _PasswordManager.SavePassword(item.SerialNumber, item.Timestamp, item.Password);
                        }
                    }
                    else
                    {
                        _PasswordManager.ResetPasswords();
                    }
                    break;
            }
        }
        public bool ChangeCheck
        {
            get
            {
                return _changeCheck;
            }
            set
            {
                if (_changeCheck == value) return;
                _changeCheck = value;
                OnPropertyChanged("ChangeCheck");
            }
        }
        #endregion

        #region images
        /// <summary>
        /// Each image getter converts its SVG to a 20 by 20 image through ImageCache on every read
        /// and never raises change notification.
        /// </summary>
        public System.Windows.Media.ImageSource ImageSave
        {
            get { return ImageCache.SvgToImage("Command/FileSave.svg", 20, 20); }
        }
        public System.Windows.Media.ImageSource ImageUndo
        {
            get { return ImageCache.SvgToImage("Command/RestoreValues.svg", 20, 20); }
        }
        public System.Windows.Media.ImageSource ImageImport
        {
            get { return ImageCache.SvgToImage("Generic/ImportProfile.svg", 20, 20); }
        }
        public System.Windows.Media.ImageSource ImageExport
        {
            get { return ImageCache.SvgToImage("Generic/ExportProfile.svg", 20, 20); }
        }
        public System.Windows.Media.ImageSource ImageReload
        {
            get { return ImageCache.SvgToImage("Command/Reset.svg", 20, 20); }
        }
        public System.Windows.Media.ImageSource ImageDelete
        {
            get { return ImageCache.SvgToImage("Generic/Trash.svg", 20, 20); }
        }
        #endregion
    }
}
