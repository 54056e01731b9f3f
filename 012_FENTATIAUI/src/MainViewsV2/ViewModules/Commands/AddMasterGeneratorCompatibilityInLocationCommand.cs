/*
 * Provides a WPF command that starts the helper flow for adding a SimpleDupline sub-master
 * generator module under the context's last selected location. Changes to the view model's
 * SelectedItem and IsLiveDataEnabled re-raise CanExecuteChanged through the dispatcher. CanExecute
 * reads the Installation singleton on each call. DeregisterEvents removes the handler added in the
 * constructor.
 */
using FENTATIA.UI.Extensions;
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Installation;
using FENTATIA.UI.Controls;
using ICommand = System.Windows.Input.ICommand;

namespace FENTATIA.UI.MainViewsV2.ViewModules.Commands
{
    /// <summary>
    ///  Command to AddMasterGeneratorCompatibility In Location
    /// </summary>
    public class AddMasterGeneratorCompatibilityInLocationCommand : ICommand
    {
        readonly UcModuleViewModel _ucModuleViewModel;
        private readonly System.Windows.Threading.Dispatcher _dispatcher = Application.Current != null ? Application.Current.Dispatcher : System.Windows.Threading.Dispatcher.CurrentDispatcher;
        
        protected System.Windows.Threading.Dispatcher Dispatcher => _dispatcher;

        #region ICommand Members

        public event EventHandler CanExecuteChanged;

        public bool CanExecute(object parameter)
        {
            if (_ucModuleViewModel == null) return false;
            // Stricter than the car-park command: besides live data off, no task in progress and a
            // non-line location, it needs the SimpleDupline network family, a Dupline network and
            // the document's compatibility mode all enabled; any one false disables the command.
            return !CurrInstallation.IsLiveDataEnabled
                   && !CurrInstallation.IsTaskInProgress
				   && CurrInstallation.NetRepos.IsAvailableNetwork(Model.Common.NetworkFamilies.SimpleDupline)
				   && CurrInstallation.NetRepos.IsAvailableDuplineNetwork()
				   && CurrInstallation.Document.EnableCompatibilityMode
				   && !_ucModuleViewModel.Context.LastSelectedLocation.IsLineLocation();
        }

        public AddMasterGeneratorCompatibilityInLocationCommand(UcModuleViewModel ucModuleViewModel)
        {
            _ucModuleViewModel = ucModuleViewModel;
            _ucModuleViewModel.PropertyChanged += _ucModuleViewModel_PropertyChanged;
        }

        /// <summary>
        /// Deregistrazione eventi
        /// </summary>
        public void DeregisterEvents()
        {
            _ucModuleViewModel.PropertyChanged -= _ucModuleViewModel_PropertyChanged;
        }

        private void _ucModuleViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("SelectedItem") || e.PropertyName.Equals("IsLiveDataEnabled"))
            {
                // The event is raised through the dispatcher at Normal priority, so listeners get
                // it on the dispatcher's thread even when the property changed elsewhere.
                Dispatcher.InvokeIfRequired(() =>
                {
                    CanExecuteChanged?.Invoke(this, new EventArgs());
                }, DispatcherPriority.Normal);
            }
        }

        private static Installation CurrInstallation => Installation.GetInstance();

        public void Execute(object parameter)
        {
            // The parameter is ignored; the wizard targets LastSelectedLocation.
            Wizards.WizardHelper.AddModuleSubMasterGeneratorSimpleDupline(_ucModuleViewModel.Context.LastSelectedLocation);
        }

        #endregion ICommand Members
    }
}
