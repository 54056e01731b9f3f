/*
 * Lets the user pick a driver XML file and writes its full path into the shared view model's
 * FileName. Because the import command of this dialog watches FileName, a confirmed choice also
 * makes that command query its enabled state again. This command itself re-raises
 * CanExecuteChanged only when IsWorking changes, and is disabled while work runs.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using Microsoft.Win32;
using FENTATIA.UI.Common;
using FENTATIA.UI.Extensions;

namespace FENTATIA.UI.Controls.Import.DriverFromFileSystem.Commands
{
    public class ChooseFileCommand : ICommand
    {
        #region Fields

        private readonly ImportManagerViewModel _importManagerViewModel;
        private readonly System.Windows.Threading.Dispatcher             _dispatcher;

        #endregion

        #region Events

        public event EventHandler CanExecuteChanged;

        #endregion

        #region Properties

        /// <summary>
        /// Gets the dispatcher for the current thread
        /// </summary>
        protected System.Windows.Threading.Dispatcher Dispatcher
        {
            get { return _dispatcher; }
        }

        #endregion

        #region Methods

        public bool CanExecute(object parameter)
        {
            if(_importManagerViewModel == null)
            {
                return false;
            }
            return !_importManagerViewModel.IsWorking;
        }

        #endregion

        #region Constructor

        public ChooseFileCommand(ImportManagerViewModel importManagerViewModel)
        {
            // Falls back to the constructing thread's dispatcher when no WPF Application exists,
            // as in a designer.
            _dispatcher = Application.Current != null ? Application.Current.Dispatcher : System.Windows.Threading.Dispatcher.CurrentDispatcher;

            _importManagerViewModel                  =  importManagerViewModel;
            _importManagerViewModel.PropertyChanged += importManagerViewModel_PropertyChanged;
        }

        private void importManagerViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if(e.PropertyName.Equals("IsWorking"))
            {
                // Only IsWorking feeds CanExecute. The event is raised through InvokeIfRequired on
                // the stored dispatcher, whose thread owns the bound controls.
                Dispatcher.InvokeIfRequired(() =>
                                            {
                                                if(CanExecuteChanged != null)
                                                {
                                                    CanExecuteChanged(this, new EventArgs());
                                                }
                                            });
            }
        }

        #endregion

        #region Interface Implementations

        public void Execute(object parameter)
        {
            // The filter offers only *.xml files, and DefaultExt adds the extension when a typed
            // name has none.
            OpenFileDialog dialog = new OpenFileDialog
                {
                    Filter = "Driver XML (*.xml)|*.xml",
                    DefaultExt = "xml"
                };

            // GetValueOrDefault maps a null dialog result to false, so only a confirmed choice
            // replaces FileName and cancelling keeps the earlier path.
            if(dialog.ShowDialog().GetValueOrDefault())
            {
                _importManagerViewModel.FileName = dialog.FileName;
            }
        }

        #endregion
    }
}
