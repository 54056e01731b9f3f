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
    /// Adds a lane under the selected location together with its first line, so a new lane is never
    /// left without a line.
    /// </summary>
    public class AddLaneCommand : ICommand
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

            // Enabled only for an idle view model and a location row whose family is neither
            // CarParkLlpElement nor Location. Location rows get AddLineCommand instead.
            return this._moduleMatchViewModel.IsNotWorking
                   && this._moduleMatchViewModel.SelectedLocationsModulesItem != null
                   && this._moduleMatchViewModel.SelectedLocationsModulesItem.IsLocation
                   && this._moduleMatchViewModel.SelectedLocationsModulesItem.Family != ElementFamilies.Location__Line
                   && this._moduleMatchViewModel.SelectedLocationsModulesItem.Family != ElementFamilies.Location;
        }

        public AddLaneCommand(UcModuleMatchViewModel moduleMatchViewModel)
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
                // Create, attach to parent, insert into the installation: the same three steps are
                // repeated for the line below.
                var lane = this.CurrInstallation.InsertLocationLane(currElement);
                currElement.AddLeafLocation(lane);
                this.CurrInstallation.Insert(lane);

                // The line's parent is the new lane, not the selected element, giving location,
                // then lane, then line.
                var line = this.CurrInstallation.InsertLocationLine(lane);
                lane.AddLeafLocation(line);
                this.CurrInstallation.Insert(line);
            }
        }
        #endregion
    }
}
