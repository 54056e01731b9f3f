namespace FENTATIA.UI.Controls.ModuleMatch.Commands
{
    using System;
    using System.ComponentModel;
    using System.Windows.Input;
    using System.Windows.Threading;
    using FENTATIA.Model.Common;
    using FENTATIA.Model.Helpers;
    using FENTATIA.Model.Installation;
    using FENTATIA.UI.Wizards;

using FENTATIA.UI.Extensions;
using ILocation = FENTATIA.Model.Interfaces.ILocation;
    /// <summary>
    /// Opens the add-location wizard for the location row selected in the grid.
    /// </summary>
    public class AddLocationCommand : ICommand
    {
        #region Fields

        /// <summary>
        /// The module match view model.
        /// </summary>
        private readonly UcModuleMatchViewModel _moduleMatchViewModel;

        /// <summary>
        /// The dispatcher.
        /// </summary>
        private readonly System.Windows.Threading.Dispatcher _dispatcher;

        #endregion

        #region Public Events

        /// <summary>
        /// The can execute changed.
        /// </summary>
        public event EventHandler CanExecuteChanged;

        #endregion

        #region Properties

        /// <summary>
        /// Gets the _dispatcher.
        /// </summary>
        protected System.Windows.Threading.Dispatcher Dispatcher => this._dispatcher;

        #endregion

        #region ICommand implementation.
        /// <summary>
        /// Defines the method that determines whether the command can execute in its current state.
        /// </summary>
        /// <param name="parameter">
        /// Data used by the command.  If the command does not require data to be passed, this object can be set to null.
        /// </param>
        /// <returns>
        /// true if this command can be executed; otherwise, false.
        /// </returns>
        public bool CanExecute(object parameter)
        {
            if (this._moduleMatchViewModel == null)
            {
                return false;
            }

            // Enabled only when the view model is idle and the selected row is a location whose
            // family is not CarParkLlpElement.
            return this._moduleMatchViewModel.IsNotWorking
                   && this._moduleMatchViewModel.SelectedLocationsModulesItem != null
                   && this._moduleMatchViewModel.SelectedLocationsModulesItem.IsLocation
                   && this._moduleMatchViewModel.SelectedLocationsModulesItem.Family != ElementFamilies.Location__Line;
        }

        public AddLocationCommand(UcModuleMatchViewModel moduleMatchViewModel)
        {
            // Uses the application dispatcher when a WPF application exists, otherwise the
            // dispatcher of the constructing thread.
            this._dispatcher = System.Windows.Application.Current != null ? System.Windows.Application.Current.Dispatcher : System.Windows.Threading.Dispatcher.CurrentDispatcher;

            this._moduleMatchViewModel = moduleMatchViewModel;

            this._moduleMatchViewModel.PropertyChanged += this._moduleDiscoveryViewModel_PropertyChanged;
        }

        /// <summary>
        /// Handles the PropertyChanged event of the _moduleDiscoveryViewModel control.
        /// </summary>
        /// <param name="sender">
        /// The source of the event.
        /// </param>
        /// <param name="e">
        /// The <see cref="PropertyChangedEventArgs"/> instance containing the event data.
        /// </param>
        private void _moduleDiscoveryViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Property names are compared as plain strings, so a renamed property silently stops
            // the re-query.
            if (e.PropertyName.Equals("IsWorking") || e.PropertyName.Equals("SelectedLocationsModulesItem"))
            {
                this.Dispatcher.InvokeIfRequired(() =>
                {
                    if (this.CanExecuteChanged != null)
                    {
                        this.CanExecuteChanged(this, new EventArgs());
                    }
                },
                               DispatcherPriority.Normal);
            }
        }

        /// <summary>
        /// Change state.
        /// </summary>
        /// <param name="parameter">
        /// The parameter.
        /// </param>
        public void Execute(object parameter)
        {
            // The row Id is resolved against the installation. Anything that is not an ILocation
            // is ignored without any message.
            var currElement = Installation.GetInstance()[this._moduleMatchViewModel.SelectedLocationsModulesItem.Id] as ILocation;
            if (currElement != null)
            {
                // Set before the wizard starts, so anything the wizard reads from ContextHelper
                // already points at this element.
                ContextHelper.GetInstance().CurrentLocation = currElement;
                WizardHelper.AddLocation(currElement);
            }
        }
        #endregion
    }
}
