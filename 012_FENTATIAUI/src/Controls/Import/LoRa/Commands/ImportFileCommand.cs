/*
 * Lets the user pick a zip archive and hands its path to the view model for import. The command is
 * enabled whenever the view model is not working, and it re-raises CanExecuteChanged on the
 * captured dispatcher only when IsWorking changes.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using FENTATIA.UI.Extensions;
using System.ComponentModel;
using Microsoft.Win32;

namespace FENTATIA.UI.Controls.Import.LoRa.Commands
{
    public class ImportFileCommand : ICommand
    {
        private readonly ImportModuleLoRaSignalViewModel _viewModel;

        public event EventHandler CanExecuteChanged;

        private System.Windows.Threading.Dispatcher _dispatcher { get; }

        public ImportFileCommand(ImportModuleLoRaSignalViewModel viewModel)
        {
            _dispatcher = (Application.Current != null ? Application.Current.Dispatcher : System.Windows.Threading.Dispatcher.CurrentDispatcher);
            _viewModel = viewModel;
            _viewModel.PropertyChanged += _importModuleSignalViewModel_PropertyChanged;
        }

        private void _importModuleSignalViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch(e.PropertyName)
            {
                case nameof(ImportModuleLoRaSignalViewModel.IsWorking):
                    _dispatcher.InvokeIfRequired(() => { CanExecuteChanged?.Invoke(this, new EventArgs()); }, DispatcherPriority.Normal);
                    break;
            }
        }

        public bool CanExecute(object parameter)
        {
            // There is no null check here because the constructor already dereferences the view
            // model, so it cannot be null at this point.
            return !_viewModel.IsWorking;
        }

        public void Execute(object parameter)
        {
            var dialog = new OpenFileDialog
                             {
                                 Filter = "File UCS (*.zip)|*.zip|File Zip (*.zip)|*.zip",
                                 DefaultExt = "zip"
                             };

            // ShowDialog returns a nullable bool, and only an explicit true starts the import, so
            // dismissing the dialog leaves the log untouched.
            if (dialog.ShowDialog() == true)
            {
                // The log is cleared before the import starts, so it holds only entries produced
                // after this file was chosen.
                _viewModel.LogViewModel.Reset();
                _viewModel.ProcessImportFile(dialog.FileName);
            }            
        }
    }
}
