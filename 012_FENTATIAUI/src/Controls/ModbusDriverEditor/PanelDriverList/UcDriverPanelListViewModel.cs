/*
 * Backs the driver list panel. It holds the driver rows with a ListCollectionView over them, the
 * current selection and the import/export file paths, and passes every action to the inherited
 * _mainViewModel. The command objects receive this view model and call its methods. Changing the
 * selected row toggles the master/detail and test tabs and reloads the tree. The dialog methods
 * only record file paths; ImportXmlFiles and ExportXmlFile then act on those paths, so a dialog
 * method has to run before its matching action.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Data;
using System.Windows.Input;
using Microsoft.Win32;
using FENTATIA.ObjectModel.ModbusDriverEditor.Common;
using FENTATIA.ObjectModel.ModbusDriverEditor.Models;
using FENTATIA.UI.Common;
using FENTATIA.UI.Controls.ModbusDriverEditor.Commands;
using FENTATIA.UI.Controls.ModbusDriverEditor.PanelNewDriver;

namespace FENTATIA.UI.Controls.ModbusDriverEditor.PanelDriverList
{
    public class UcDriverPanelListViewModel : UcPanelViewModelBase
    {
        public UcDriverPanelListViewModel()
        {
            // The view wraps this same collection instance; assigning MeterDriverSource later does
            // not rebuild MeterDriverSourceViewSource.
            MeterDriverSource = new AsyncObservableCollection<RowDriverViewModel>();
            MeterDriverSourceViewSource = new ListCollectionView(MeterDriverSource);

            // Each command is built once and receives this view model, so bindings always see the
            // same instance and the commands call back into the methods below.
            DeleteDriverItemCmd = new DeleteDriverCommand(this);
            CopyDriverItemCmd = new CopyDriverCommand(this);
            ImpExpDriverItemCmd = new XmlFileCommand(this);
            RollbackDriverItemCmd = new RollbackCommand(this);
            TestDriverItemCmd = new TestFrameCommand(this);
            BuildDriverItemCmd = new BuildDriverCommand(this);
            EditDriverItemCmd = new EditDriverCommand(this);
            ActivateDriverItemCmd = new ActivateDriverCommand(this);

            ImportXmlFilesPath = new List<string>();
        }

        #region Commands

        public ICommand DeleteDriverItemCmd { get; }
        public ICommand CopyDriverItemCmd { get; }
        public ICommand ImpExpDriverItemCmd { get; }
        public ICommand RollbackDriverItemCmd { get; }
        public ICommand TestDriverItemCmd { get; }
        public ICommand BuildDriverItemCmd { get; }
        public ICommand EditDriverItemCmd { get; }
        public ICommand ActivateDriverItemCmd { get; }

        #endregion

        private AsyncObservableCollection<RowDriverViewModel> _meterDriverSource;

        public AsyncObservableCollection<RowDriverViewModel> MeterDriverSource
        {
            get => _meterDriverSource;
            set
            {
                if (Equals(_meterDriverSource, value)) return;
                _meterDriverSource = value;
                OnPropertyChanged(nameof(MeterDriverSource));
            }
        }

        private ListCollectionView _meterDriverSourceViewSource;

        public ListCollectionView MeterDriverSourceViewSource
        {
            get => _meterDriverSourceViewSource;
            set
            {
                if (Equals(_meterDriverSourceViewSource, value)) return;
                _meterDriverSourceViewSource = value;
                OnPropertyChanged(nameof(MeterDriverSourceViewSource));
            }
        }

        private RowDriverViewModel _meterDriverSelectedItem;

        public RowDriverViewModel MeterDriverSelectedItem
        {
            get => _meterDriverSelectedItem;
            set
            {
                if (_meterDriverSelectedItem != value)
                {
                    _meterDriverSelectedItem = value;
                    OnPropertyChanged(nameof(MeterDriverSelectedItem));

                    // On every selection change, including a change to null, both tabs are closed
                    // and the test connection settings are flagged for reset before anything is
                    // re-enabled.
                    _mainViewModel.TabMasterDetailEnabling = false;
                    _mainViewModel.TabDriverTestEnabling = false;
                    _mainViewModel.PnlDriverTestViewModel.ResetConnectionSettings = true;

                    // A locked driver stays selected but loads no tree and keeps both tabs closed.
                    if (_meterDriverSelectedItem != null && !_meterDriverSelectedItem.DriverLock)
                    {
                        // The tree is loaded before the master/detail tab is enabled, so the tab
                        // opens on the new driver's data.
                        LoadTreeViewData();
                        _mainViewModel.TabMasterDetailEnabling = true;

                        // The test tab opens only for built or activated drivers (as the test
                        // commands check); other statuses get the master/detail tab alone.
                        if((_meterDriverSelectedItem.StatusCode == StatusCodeEnum.Built || _meterDriverSelectedItem.StatusCode == StatusCodeEnum.AutoBuilt || _meterDriverSelectedItem.StatusCode == StatusCodeEnum.Activated)){
                            _mainViewModel.TabDriverTestEnabling = true;
                        }
                    }

                    // Setting true and then false raises two PropertyChanged notifications, so
                    // listeners can react to a row refresh while the flag rests at false.
                    RowHasBeenUpdated = true;
                    RowHasBeenUpdated = false;
                }
            }
        }

        private bool _rowHasBeenUpdated;

        public bool RowHasBeenUpdated
        {
            get => _rowHasBeenUpdated;
            set
            {
                if (_rowHasBeenUpdated == value) return;
                _rowHasBeenUpdated = value;
                OnPropertyChanged(nameof(RowHasBeenUpdated));
            }
        }

        private UcPanelNewDriverViewModel _pnlNewDriverViewModel;

        public UcPanelNewDriverViewModel PnlNewDriverViewModel
        {
            get => _pnlNewDriverViewModel;
            set
            {
                if (Equals(_pnlNewDriverViewModel, value)) return;
                _pnlNewDriverViewModel = value;
                OnPropertyChanged(nameof(PnlNewDriverViewModel));
                // The new value must not be null, because SetMainViewModel is called on it
                // straight after notification.
                _pnlNewDriverViewModel.SetMainViewModel(_mainViewModel);
            }
        }

        private string _exportXmlFilePath;
        public string ExportXmlFilePath
        {
            get => _exportXmlFilePath;
            set
            {
                if (string.Equals(_exportXmlFilePath, value, System.StringComparison.Ordinal)) return;
                _exportXmlFilePath = value;
                OnPropertyChanged(nameof(ExportXmlFilePath));
            }
        }

        /// <summary>
        /// Starts as an empty list rather than null; the import dialog replaces the whole list each
        /// time it runs.
        /// </summary>
        private List<string> _importXmlFilesPath = new List<string>();
        public List<string> ImportXmlFilesPath
        {
            get => _importXmlFilesPath;
            set
            {
                if (Equals(_importXmlFilesPath, value)) return;
                _importXmlFilesPath = value;
                OnPropertyChanged(nameof(ImportXmlFilesPath));
            }
        }

        /// <summary>
        /// Tree loading is done entirely by the main view model.
        /// </summary>
        public void LoadTreeViewData()
        {
            _mainViewModel.LoadTreeViewData();
        }

        public void UpdateDriverListData(RowDriverViewModel newRowData)
        {
            // Rows are matched by IdDriver. An unknown id is ignored and raises no update pulse; a
            // match is updated in place, so the same object stays in the collection.
            var item = MeterDriverSource.FirstOrDefault(lst => lst.IdDriver == newRowData.IdDriver);
            if (item == null) return;
            item.Update(newRowData);

            RowHasBeenUpdated = true;
            RowHasBeenUpdated = false;
        }

        public void SetDriverListSelectedItem(long idDriver)
        {
            // SingleOrDefault throws if two rows share the id. An unknown id clears the selection,
            // which closes both tabs through the setter.
            MeterDriverSelectedItem = MeterDriverSource.SingleOrDefault(lst => lst.IdDriver == idDriver);
        }

        public void DeleteDriverItem(RowDriverViewModel driverSelectedItem)
        {
            // Only the id is passed on; the row itself is not removed here.
            _mainViewModel.DeleteDriverItem(driverSelectedItem.IdDriver);
        }

        public void CopyDriverItem(RowDriverViewModel driverSelectedItem)
        {
            _mainViewModel.CopyDriverItem(driverSelectedItem);
        }

        public void BuildDriverItem()
        {
            _mainViewModel.BuildDriverItemAsync();
        }

        public void EditDriverItem()
        {
            // Acts on this list's selection, which is null when no row is selected.
            _mainViewModel.EditDriverItem(MeterDriverSelectedItem);
        }

        public void ImportXmlFiles()
        {
            // Does nothing for a null or empty path list, for example after a cancelled import
            // dialog.
            if (ImportXmlFilesPath?.Any() ?? false)
            {
                _mainViewModel.ImportXmlDriverItems(ImportXmlFilesPath);
            }
        }

        public void ExportXmlFile()
        {
            // This uses the main view model's SelectedDriver, not this list's selection. Both that
            // driver and a non-blank path are required; a cancelled save dialog leaves the path
            // empty, so nothing is exported.
            if (_mainViewModel.SelectedDriver != null && !string.IsNullOrWhiteSpace(ExportXmlFilePath))
            {
                _mainViewModel.ExportXmlDriverItem(_mainViewModel.SelectedDriver, ExportXmlFilePath);
            }
        }

        public void RollbackDriverItem()
        {
            _mainViewModel.RollbackDriverItem();
        }

        public void OnNewDriverEvent()
        {
            _mainViewModel.OpenNewDriverPanel();
        }

        public void OnImportFiles()
        {
            // Multiselect lets several XML files be chosen at once; all chosen paths replace the
            // previous list.
            var filePaths = new OpenFileDialog
            {
                Filter = "XML files (*.xml)|*.xml|All files (*.*)|*.*",
                Multiselect = true
            };

            // A cancelled dialog clears the list rather than keeping the last choice.
            if (filePaths.ShowDialog() == true)
                ImportXmlFilesPath = filePaths.FileNames.ToList();
            else
                ImportXmlFilesPath = new List<string>();
        }

        public void OnExportFile()
        {
            // Without a selected driver no dialog opens and ExportXmlFilePath keeps its old value.
            if (_mainViewModel.SelectedDriver == null) return;

            DriverItem driver = _mainViewModel.SelectedDriver;
            var saveFileDialog = new SaveFileDialog
            {
                Filter = "XML files (*.xml)|*.xml|All files (*.*)|*.*",
                FileName = _mainViewModel.CalculateXmlFileName(driver)
            };
            // A cancelled dialog stores an empty path, which ExportXmlFile treats as nothing to
            // export.
            ExportXmlFilePath = (saveFileDialog.ShowDialog() == true ? saveFileDialog.FileName : string.Empty);
        }

        internal void TestDriverItem()
        {
            _mainViewModel.SelectDriverTestTab();
        }

        internal void ActivateDriverItem()
        {
            _mainViewModel.ActivateDriverItem();
        }

        /// <summary>
        /// Lets a command set the test tab state after selection logic has set it.
        /// </summary>
        internal void SetTabTestEnabling(bool canExec)
        {
            _mainViewModel.TabDriverTestEnabling = canExec;
        }

    }
}
