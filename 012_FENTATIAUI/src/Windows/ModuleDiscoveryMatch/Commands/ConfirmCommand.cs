/*
 * Provides the command behind the match dialog's confirm button. It is enabled only while the view
 * model has a selected row, and it raises CanExecuteChanged on the UI dispatcher when IsWorking or
 * SelectedModule changes. Running it copies the selected row's three SIN parts into ModuleToFind.
 * For modules that are not submasters it also switches ModuleToFind to the row's firmware
 * revision. It then updates the installation with that module, clears the found list and sets
 * IsDone.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Installation;
using FENTATIA.UI.Controls;
using FENTATIA.UI.Extensions;

namespace FENTATIA.UI.Windows.ModuleDiscoveryMatch.Commands
{
    public class ConfirmCommand : ICommand
    {
        #region Fields
        private readonly ModuleDiscoveryMatchViewModel _moduleDiscoveryMatchViewModel;
        private readonly System.Windows.Threading.Dispatcher _dispatcher;
        #endregion

        #region ICommand Members

        public event EventHandler CanExecuteChanged;

        protected System.Windows.Threading.Dispatcher Dispatcher
        {
            get { return _dispatcher; }
        }

        /// <summary>
        /// Returns false without a view model, and otherwise only when a row is selected.
        /// </summary>
        public bool CanExecute(object parameter)
        {
            if (_moduleDiscoveryMatchViewModel == null) return false;
            return _moduleDiscoveryMatchViewModel.SelectedModule != null;
        }


        public ConfirmCommand(ModuleDiscoveryMatchViewModel moduleDiscoveryMatchViewModel)
        {
            _dispatcher = Application.Current != null ? Application.Current.Dispatcher : System.Windows.Threading.Dispatcher.CurrentDispatcher;
            _moduleDiscoveryMatchViewModel = moduleDiscoveryMatchViewModel;
            _moduleDiscoveryMatchViewModel.PropertyChanged += new PropertyChangedEventHandler(CarParkDiagnosticManagerViewModel_PropertyChanged);
        }
        void CarParkDiagnosticManagerViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // SelectedModule is included here because CanExecute reads it; without this, the
            // button would not enable after the user picks a row.
            if (e.PropertyName.Equals("IsWorking") || e.PropertyName.Equals("SelectedModule"))
                this.Dispatcher.InvokeIfRequired(() =>
                {
                    if (CanExecuteChanged != null)
                        CanExecuteChanged(this, new EventArgs());
                }, DispatcherPriority.Normal);
        }

        public void Execute(object parameter)
        {
            // When the list or the selection is missing, nothing is written to the installation
            // and the dialog still closes through the steps below.
            if (_moduleDiscoveryMatchViewModel.ModulesSource != null && _moduleDiscoveryMatchViewModel.SelectedModule != null)
            {
                //this is a Sin (labeled as Sin) we should parse it into sinHigh and SinMed and SinLow 
                _moduleDiscoveryMatchViewModel.ModuleToFind.SinHigh = Convert.ToByte(_moduleDiscoveryMatchViewModel.SelectedModule.SinHigh);
                // The row stores each SIN part as an int; Convert.ToByte throws OverflowException
                // for values outside 0..255, so each part must fit in a byte, for example 12
                // becomes (byte)12.
                _moduleDiscoveryMatchViewModel.ModuleToFind.SinMed = Convert.ToByte(_moduleDiscoveryMatchViewModel.SelectedModule.SinMed);
                _moduleDiscoveryMatchViewModel.ModuleToFind.SinLow = Convert.ToByte(_moduleDiscoveryMatchViewModel.SelectedModule.SinLow);
                //if the module is not a submaster we should set also the fw revision
                if (!_moduleDiscoveryMatchViewModel.SelectedModule.PartNumber.IsSubmasterModule())
                {
                    // Rows built for non-submaster modules carry FwRevision from discovery; a null
                    // revision turns into 0 through GetValueOrDefault.
                    _moduleDiscoveryMatchViewModel.ModuleToFind.SwitchToRevision(_moduleDiscoveryMatchViewModel.SelectedModule.FwRevision.GetValueOrDefault());
                }
                // ModuleToFind was changed in place above, so this Update call hands the
                // installation the module with its new SIN and revision.
                Installation.GetInstance().Update(_moduleDiscoveryMatchViewModel.ModuleToFind);
            }
            //reset the found modules
            _moduleDiscoveryMatchViewModel.ModulesSource = null;
            //close the windows
            _moduleDiscoveryMatchViewModel.IsDone = true;
            
        }
        #endregion
    }
}
