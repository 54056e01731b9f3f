namespace FENTATIA.UI.Controls.ModuleMatch.Commands
{
    using System;
    using System.ComponentModel;
    using System.Windows.Input;
    using System.Windows.Threading;
    using FENTATIA.Model.Common;
    using FENTATIA.Model.Installation;

using FENTATIA.UI.Extensions;
using ILocation = FENTATIA.Model.Interfaces.ILocation;
    /// <summary>
    /// Adds one line directly under the selected Location, with no dialog.
    /// </summary>
    public class AddLineCommand : ICommand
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

            // Only the Location family qualifies here, while AddLaneCommand requires any family
            // other than Location. For any single row, at most one of the two commands is enabled.
            return this._moduleMatchViewModel.IsNotWorking
                   && this._moduleMatchViewModel.SelectedLocationsModulesItem != null
                   && this._moduleMatchViewModel.SelectedLocationsModulesItem.Family == ElementFamilies.Location;
        }

        public AddLineCommand(UcModuleMatchViewModel moduleMatchViewModel)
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
        /// Gets the current installation.
        /// </summary>
        /// <value>
        /// The current installation.
        /// </value>
        private Installation CurrInstallation => Installation.GetInstance();

        /// <summary>
        /// Change state.
        /// </summary>
        /// <param name="parameter">
        /// The parameter.
        /// </param>
        public void Execute(object parameter)
        {
            // The row Id is resolved against the installation. A non-location element fails the
            // cast and nothing is added.
            var currElement = Installation.GetInstance()[this._moduleMatchViewModel.SelectedLocationsModulesItem.Id] as ILocation;
            if (currElement != null)
            {
                // The line is created, attached to its parent and inserted into the installation
                // as three separate calls. AddLaneCommand uses the same sequence for each new
                // child.
                var line = this.CurrInstallation.InsertLocationLine(currElement);
                currElement.AddLeafLocation(line);
                this.CurrInstallation.Insert(line);
            }
        }
        #endregion
    }
}
