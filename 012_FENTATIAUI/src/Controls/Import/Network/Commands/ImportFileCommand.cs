/*
 * Lets the user pick an Excel workbook and hands its path to the view model for import. It is
 * enabled when a sub-master module is selected and no work is running, and it re-checks whenever
 * IsWorking or SelectedSubMaster changes. After the user confirms the dialog, the log is reset
 * first and the import runs afterwards.
 */
using System;
using Microsoft.Win32;
using System.ComponentModel;
using System.Windows.Input;
using System.Windows.Threading;
using FENTATIA.Model.Helpers;
using FENTATIA.UI.Extensions;

namespace FENTATIA.UI.Controls.Import.Network.Commands
{
    public class ImportFileCommand : ICommand
    {
        #region Constructor(s)

        private readonly ImportModuleSignalViewModel _importModuleSignalViewModel;
        
        public ImportFileCommand(ImportModuleSignalViewModel importModuleSignalViewModel)
        {
            _dispatcher = System.Windows.Application.Current != null
                          ? System.Windows.Application.Current.Dispatcher
                          : System.Windows.Threading.Dispatcher.CurrentDispatcher;
            _importModuleSignalViewModel = importModuleSignalViewModel;
            _importModuleSignalViewModel.PropertyChanged += _importModuleSignalViewModel_PropertyChanged;
        }

        private void _importModuleSignalViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("IsWorking") || e.PropertyName.Equals("SelectedSubMaster"))
            {
                _dispatcher.InvokeIfRequired(() => { CanExecuteChanged?.Invoke(this, new EventArgs()); });
            }
        }

        #endregion

        #region Event(s) Handler(s)

        public event EventHandler CanExecuteChanged;
        private System.Windows.Threading.Dispatcher _dispatcher { get; }
        #endregion

        #region Methods

        public bool CanExecute(object parameter)
        {
            if (_importModuleSignalViewModel.SelectedSubMaster == null)
            {
                return false;
            }

            if (_importModuleSignalViewModel.IsWorking)
            {
                return false;
            }

            return true;
        }

        public void Execute(object parameter)
        {
            // The filter has two entries: .xlsm is listed first and is the default extension, and
            // .xlsx can be chosen in the dialog.
            OpenFileDialog openFileDialog = new OpenFileDialog()
            {
                Filter = "Excel macro (*.xlsm)|*.xlsm|Excel (*.xlsx)|*.xlsx",
                DefaultExt = "xlsm"
            };

            // ShowDialog returns a nullable bool; GetValueOrDefault turns null into false, so a
            // cancelled dialog does nothing.
            if (openFileDialog.ShowDialog().GetValueOrDefault())
            {
                // The log is reset before the import, so the reset comes before any entries the
                // import writes.
                _importModuleSignalViewModel.LogViewModel.Reset();
                _importModuleSignalViewModel.ProcessImportFile(openFileDialog.FileName);
            }
        }

        #endregion
    }
}
