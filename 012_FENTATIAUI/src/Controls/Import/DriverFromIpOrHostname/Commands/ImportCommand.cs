/*
 * Imports a driver for the device named in the view model's IpOrHostname by building its device
 * info through InfoDeviceHelper and opening the Modbus import view. The command is enabled only
 * when host text is present and no work runs. It re-raises CanExecuteChanged when IsWorking or
 * IpOrHostname changes. Execute brackets the work with IsWorking and then ends the dialog with a
 * positive result.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using FENTATIA.Model.Helpers;
using FENTATIA.UI.Common;
using FENTATIA.UI.Helpers;
using FENTATIA.UI.Extensions;

namespace FENTATIA.UI.Controls.Import.DriverFromIpOrHostname.Commands
{
    public class ImportCommand : ICommand
    {
        #region Fields

        private readonly ImportManagerViewModel _importManagerViewModel;
        private readonly System.Windows.Threading.Dispatcher              _dispatcher;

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
            // No format check is done here; any non-empty text enables the command and is passed
            // to the helper unchanged.
            if(string.IsNullOrEmpty(_importManagerViewModel.IpOrHostname))
            {
                return false;
            }

            return !_importManagerViewModel.IsWorking;
        }

        #endregion

        #region Constructor

        public ImportCommand(ImportManagerViewModel importManagerViewModel)
        {
            _dispatcher = Application.Current != null ? Application.Current.Dispatcher : System.Windows.Threading.Dispatcher.CurrentDispatcher;

            _importManagerViewModel                  =  importManagerViewModel;
            _importManagerViewModel.PropertyChanged += importManagerViewModel_PropertyChanged;
        }

        private void importManagerViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // IpOrHostname is watched because CanExecute depends on it. The raise goes through
            // InvokeIfRequired on the stored dispatcher.
            if(e.PropertyName.Equals("IsWorking") || e.PropertyName.Equals("IpOrHostname"))
            {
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
            // Setting IsWorking to true makes this and the cancel command raise CanExecuteChanged,
            // and both CanExecute methods now return false.
            _importManagerViewModel.IsWorking = true;
            // If either call throws, the lines below do not run, so IsWorking stays true and
            // IsDone stays false.
            ViewCommandHelper.ShowImportModbus(InfoDeviceHelper.GetInfoDeviceFromIpOrHostName(_importManagerViewModel.IpOrHostname));
            _importManagerViewModel.IsWorking    = false;
            // DialogResult precedes IsDone, so a listener on IsDone reads the positive result.
            _importManagerViewModel.DialogResult = true;
            _importManagerViewModel.IsDone       = true;
        }

        #endregion
    }
}
