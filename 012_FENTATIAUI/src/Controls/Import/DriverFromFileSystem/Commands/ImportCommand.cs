/*
 * Imports a driver from an XML file on disk for a device given by host name or IPv4 address.
 * CanExecute enables the command only when a path and a host are entered, the file exists and no
 * work is running. CanExecuteChanged is re-raised whenever IsWorking, FileName or IpOrHostname
 * changes on the shared view model. Execute classifies the host text and asks FactoryInfoDevice
 * for device info built from the selected family and the file. It then opens the Modbus import
 * view and ends the dialog with a positive result.
 */
using System;
using System.IO;
using System.Net;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using FENTATIA.Model.Factories;
using FENTATIA.Model.Management.Common.Device;
using FENTATIA.Model.WorkSpace.Device;

using FENTATIA.UI.Common;
using FENTATIA.UI.Helpers;
using FENTATIA.UI.Extensions;

namespace FENTATIA.UI.Controls.Import.DriverFromFileSystem.Commands
{
    public class ImportCommand : ICommand
    {
        #region Fields

        private readonly ImportManagerViewModel _importManagerViewModel;
        private readonly System.Windows.Threading.Dispatcher            _dispatcher;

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
            // Null or empty text in either field disables the command.
            if(string.IsNullOrEmpty(_importManagerViewModel.FileName) || string.IsNullOrEmpty(_importManagerViewModel.IpOrHostname))
            {
                return false;
            }
            // The disk is checked each time CanExecute runs, but re-queries are triggered only by
            // the three watched properties. A file removed or created later is therefore noticed
            // at the next change of one of them.
            if(!File.Exists(_importManagerViewModel.FileName))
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
            // FileName and IpOrHostname are watched here because this CanExecute depends on them.
            // The raise goes through InvokeIfRequired on the stored dispatcher.
            if(e.PropertyName.Equals("IsWorking") || e.PropertyName.Equals("FileName") || e.PropertyName.Equals("IpOrHostname"))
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
            // The factory takes the folder and the file name separately; the driver is read from that file, so
            // no protocol (None) is given: the factory builds file-based device info only for None.
            string directory = Path.GetDirectoryName(_importManagerViewModel.FileName);
            string fileName = Path.GetFileName(_importManagerViewModel.FileName);

            // Stays null when the host text matches neither pattern or when the factory returns
            // nothing.
            InfoDevice infoDevice = null;

            if(Regex.IsMatch(_importManagerViewModel.IpOrHostname, @"^(([a-zA-Z]|[a-zA-Z][a-zA-Z0-9\-]*[a-zA-Z0-9])\.)*([A-Za-z]|[A-Za-z][A-Za-z0-9\-]*[A-Za-z0-9])$"))
            {
                infoDevice = FactoryInfoDevice.GetInfoDevice(_importManagerViewModel.SelectedFamily, _importManagerViewModel.IpOrHostname, CommunicationProtocol.None, directory, fileName);
                if(infoDevice == null)
                {
                    return;
                }
                
            }
            else if(Regex.IsMatch(_importManagerViewModel.IpOrHostname,
                                  @"^(([0-9]|[1-9][0-9]|1[0-9]{2}|2[0-4][0-9]|25[0-5])\.){3}([0-9]|[1-9][0-9]|1[0-9]{2}|2[0-4][0-9]|25[0-5])$"))
            {
                IPAddress ip = IPAddress.Parse(_importManagerViewModel.IpOrHostname);
                infoDevice = FactoryInfoDevice.GetInfoDevice(_importManagerViewModel.SelectedFamily, ip, CommunicationProtocol.None, directory, fileName);
                if(infoDevice == null)
                {
                    return;
                }
            }

            // Covers text that matched neither pattern. Returning leaves DialogResult and IsDone
            // untouched, so the user can correct the input.
            if(infoDevice == null)
            {
                return;
            }

            // The import view is shown before the flags are set, and DialogResult precedes IsDone
            // so a listener on IsDone reads true.
            ViewCommandHelper.ShowImportModbus(infoDevice);
            _importManagerViewModel.DialogResult = true;
            _importManagerViewModel.IsDone       = true;
        }

        #endregion
    }
}
