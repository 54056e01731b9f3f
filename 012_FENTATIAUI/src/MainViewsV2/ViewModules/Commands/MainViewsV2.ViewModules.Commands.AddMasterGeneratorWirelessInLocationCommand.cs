/*
 * Enables and runs the context-menu action that starts the wizard for adding a wireless master
 * generator module to the location last selected in the modules pane. UcModuleViewModel builds it
 * with itself as the argument. Each check reads the selection from that view model's shared
 * Context and reads the installation singleton. The command listens to the view model's
 * PropertyChanged, so a change of SelectedItem or IsLiveDataEnabled raises CanExecuteChanged on
 * the UI dispatcher. DeregisterEvents removes the subscription made in the constructor.
 */
namespace FENTATIA.UI.MainViewsV2.ViewModules.Commands
{
    #region

    using FENTATIA.UI.Extensions;
    using System;
    using System.ComponentModel;
    using System.Windows;
    using System.Windows.Input;
    using System.Windows.Threading;
    using FENTATIA.Model.Extensions;
    using FENTATIA.Model.Installation;
    using FENTATIA.UI.Controls;
    using FENTATIA.UI.Interfaces;
    using FENTATIA.UI.Wizards;

    #endregion

    public class AddMasterGeneratorWirelessInLocationCommand : ICommand
    {
        #region Fields

        /// <summary>
        /// View model whose Context supplies the target location and whose property changes drive
        /// re-evaluation of CanExecute.
        /// </summary>
        private readonly UcModuleViewModel _ucModuleViewModel;

        private readonly Dispatcher _dispatcher;

        #endregion Fields

        #region itemsViewModel

        /// <summary>
        /// Raised only by the property-change handler below, so bound controls query CanExecute
        /// again only after SelectedItem or IsLiveDataEnabled changes on the view model.
        /// </summary>
        public event EventHandler CanExecuteChanged;

        #endregion Constructors and Destructors

        #region Properties

        protected Dispatcher Dispatcher
        {
            get
            {
                return this._dispatcher;
            }
        }

        #endregion Properties

        #region ICommand

        public bool CanExecute(object parameter)
        {
            if (this._ucModuleViewModel == null)
            {
                return false;
            }

            // All five conditions must hold. No live data session is running and no task is in
            // progress. The WiDupline network family is available, the Dupline network check
            // passes, and the last selected location is not a line location.
            return CurrInstallation.IsLiveDataEnabled == false &&
                   CurrInstallation.IsTaskInProgress == false && 
                   CurrInstallation.NetRepos.IsAvailableNetwork(FENTATIA.Model.Common.NetworkFamilies.WiDupline) &&
                CurrInstallation.NetRepos.IsAvailableDuplineNetwork() &&
                !this._ucModuleViewModel.Context.LastSelectedLocation.IsLineLocation();
        }

        #endregion ICommand

        #region ICommands

        public AddMasterGeneratorWirelessInLocationCommand(UcModuleViewModel ucModuleViewModel)
        {
            // Uses the application's dispatcher when a WPF application exists, otherwise the
            // dispatcher of the thread constructing the command.
            this._dispatcher = System.Windows.Application.Current != null ? System.Windows.Application.Current.Dispatcher : Dispatcher.CurrentDispatcher;
            this._ucModuleViewModel = ucModuleViewModel;
            // Paired with DeregisterEvents. Until that is called, the view model keeps raising
            // into this handler.
            this._ucModuleViewModel.PropertyChanged += this._ucModuleViewModel_PropertyChanged;
        }

        public void DeregisterEvents()
        {
            this._ucModuleViewModel.PropertyChanged -= this._ucModuleViewModel_PropertyChanged;
        }

        private void _ucModuleViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Other property names are ignored. PropertyChanged can arrive on any thread, so the
            // raise goes through InvokeIfRequired on the stored dispatcher.
            if (e.PropertyName.Equals("SelectedItem") || e.PropertyName.Equals("IsLiveDataEnabled"))
            {
                this.Dispatcher.InvokeIfRequired(
                    () =>
                        {
                            if (this.CanExecuteChanged != null)
                            {
                                this.CanExecuteChanged(this, new EventArgs());
                            }
                        });
            }
        }

        private static Model.Installation.Installation CurrInstallation
        {
            get
            {
                // Fetched on every read, so each check uses whatever installation instance is
                // current at that moment.
                return Model.Installation.Installation.GetInstance();
            }
        }


        public void Execute(object parameter)
        {
            // CanExecute is not checked again here. The wizard receives the location as it stands
            // when the command runs.
            WizardHelper.AddModuleSubMasterGeneratorWireless(this._ucModuleViewModel.Context.LastSelectedLocation);
        }

        #endregion
    }
}
