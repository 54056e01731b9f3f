/*
 * Lets the user pick a zip file and hands its path to the replace-adapter view model for import.
 * Before the import, the view model's log is reset. The command is enabled only while the view
 * model is not working. CanExecuteChanged is raised on the captured dispatcher's thread when
 * "IsWorking" changes, and that dispatcher is the Application's or else the current thread's.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using FENTATIA.UI.Extensions;
using Microsoft.Win32;

namespace FENTATIA.UI.Controls.LoRa.ReplaceAdapterLoRa.Commands
{
    public class ImportFileCommand : ICommand
    {
        private readonly ReplaceAdapterLoRaViewModel _replaceAdapterLoRaViewModel;
        private System.Windows.Threading.Dispatcher _dispatcher { get; }

        public event EventHandler CanExecuteChanged;

        public ImportFileCommand(ReplaceAdapterLoRaViewModel replaceAdapterLoRaViewModel)
        {
            _dispatcher = Application.Current != null ? Application.Current.Dispatcher : System.Windows.Threading.Dispatcher.CurrentDispatcher;
            _replaceAdapterLoRaViewModel = replaceAdapterLoRaViewModel;
            _replaceAdapterLoRaViewModel.PropertyChanged += _importModuleSignalViewModel_PropertyChanged;
        }

        private void _importModuleSignalViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("IsWorking"))
                _dispatcher.InvokeIfRequired(() => { CanExecuteChanged?.Invoke(this, new EventArgs()); }, DispatcherPriority.Normal);
        }

        public bool CanExecute(object parameter)
        {
            // Unlike the sibling commands, this one has no null check, so it reads IsWorking
            // directly.
            return !_replaceAdapterLoRaViewModel.IsWorking;
        }

        public void Execute(object parameter)
        {         
            // Both filter entries match *.zip, and DefaultExt adds "zip" when the user types a
            // name without an extension.
            var openFileDialog = new OpenFileDialog { Filter = "File UCS (*.zip)|*.zip|File Zip (*.zip)|*.zip", DefaultExt = "zip" };
            // ShowDialog returns a nullable bool. Comparing with true treats both false and null
            // as a cancel, which leaves the log and the view model untouched.
            if(openFileDialog.ShowDialog() == true)
            {
                // The log is reset before the import starts, so the panel shows only this import's
                // entries.
                _replaceAdapterLoRaViewModel.LogViewModel.Reset();
                _replaceAdapterLoRaViewModel.ProcessImportFile(openFileDialog.FileName);
            }                
        }
    }
}
