/*
 * Imports a driver XML file named in the import manager view model and, on success, marks the
 * import finished through the view model's result flags. The command is enabled only while a file
 * name is set, that file exists on disk and no work is running. Whenever the view model reports a
 * change to IsWorking or FileName, it raises CanExecuteChanged through the dispatcher so bound
 * controls re-query it on the UI thread.
 */
using System;
using System.IO;
using System.Windows.Input;
using System.Windows.Threading;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Management.Import.ModBus.Instruments.Tokens.Response;
using FENTATIA.UI.Extensions;

namespace FENTATIA.UI.Controls.Import.DriverDctFromFileSystem.Commands
{
    public class ImportCommand : ICommand
    {
        #region Constructor(s)

        private readonly ImportManagerViewModel _importManagerViewModel;
        private readonly System.Windows.Threading.Dispatcher _dispatcher;
        
        public ImportCommand(ImportManagerViewModel importManagerViewModel)
        {
            // Uses the running WPF Application's dispatcher, or the current thread's dispatcher
            // when no Application object exists.
            _dispatcher = System.Windows.Application.Current != null
                          ? System.Windows.Application.Current.Dispatcher
                          : System.Windows.Threading.Dispatcher.CurrentDispatcher;
            _importManagerViewModel = importManagerViewModel;
            _importManagerViewModel.PropertyChanged += ImportManagerViewModel_PropertyChanged;
        }

        #endregion

        #region Event(s) Handler(s)

        public event EventHandler CanExecuteChanged;

        private void ImportManagerViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("IsWorking") || e.PropertyName.Equals("FileName"))
            {
                Dispatcher.InvokeIfRequired(() => { CanExecuteChanged?.Invoke(this, new EventArgs()); });
            }
        }

        protected System.Windows.Threading.Dispatcher Dispatcher => _dispatcher;

        #endregion

        #region Methods

        public bool CanExecute(object parameter)
        {
            if (_importManagerViewModel == null)
            {
                return false;
            }
            
            if (string.IsNullOrEmpty(_importManagerViewModel.FileName))
            {
                return false;
            }
            
            // The disk is checked on every query, so a file removed after it was chosen disables
            // the command the next time CanExecute is asked.
            if (!File.Exists(_importManagerViewModel.FileName))
            {
                return false;
            }

            if (_importManagerViewModel.IsWorking)
            {
                return false;
            }

            return true;
        }

        public void Execute(object parameter)
        {
            ImportDriverXmlHelper.ImportMessage importMessage = ImportDriverXmlHelper.ImportDriverXml(_importManagerViewModel.FileName);
            // A null message ends the command without touching the view model.
            if (importMessage == null)
                return;

            // A warning dialog is shown only when the message is an error and carries an error
            // value; in that case the view model flags stay unchanged.
            if (importMessage.IsError && importMessage.DriverDctManagerError != null)
            {
                ImportErrorValue errorValue = importMessage.DriverDctManagerError;
                FENTATIA.Model.Configurations.ConfigurationModel.DialogHelper.ShowDialogWarning(errorValue.Text);
                return;
            }

            // DialogResult is set before IsDone, so anything reacting to IsDone already sees the
            // successful result.
            _importManagerViewModel.DialogResult = true;
            _importManagerViewModel.IsDone = true;
        }

        #endregion
    }
}
