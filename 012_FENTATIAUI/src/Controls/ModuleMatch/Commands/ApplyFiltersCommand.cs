namespace FENTATIA.UI.Controls.ModuleMatch.Commands
{
    using System;
    using System.Collections.Specialized;
    using System.Linq;
    using System.Windows.Input;

    /// <summary>
    /// Filters the grid view by free text and by the show-locations and show-modules check boxes.
    /// </summary>
    public class ApplyFiltersCommand : ICommand
    {
        #region Fields

        /// <summary>
        /// The module match view model.
        /// </summary>
        private readonly UcModuleMatchViewModel _moduleMatchViewModel;

        /// <summary>
        /// The filter text.
        /// </summary>
        private string _filterText = string.Empty;

        #endregion

        #region Public Events

        /// <summary>
        /// The can execute changed.
        /// </summary>
        public event EventHandler CanExecuteChanged;

        #endregion

        #region Constructors and Destructors

        public ApplyFiltersCommand(UcModuleMatchViewModel moduleDiscoveryViewModel)
        {
            this._moduleMatchViewModel = moduleDiscoveryViewModel;
            // Enabling follows only the item collection, so the command turns off whenever the
            // list becomes empty.
            this._moduleMatchViewModel.LocationsModulesItems.CollectionChanged += this.OnBacnetObjectListCollectionChanged;
        }

        #endregion

        #region Command Region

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
            // An empty item list disables filtering even when filter text is present.
            return this._moduleMatchViewModel != null && this._moduleMatchViewModel.LocationsModulesItems.Any();
        }

        /// <summary>
        /// Called when [info list collection changed].
        /// </summary>
        /// <param name="sender">
        /// The source of the event.
        /// </param>
        /// <param name="e">
        /// The <see cref="NotifyCollectionChangedEventArgs"/> instance containing the event data.
        /// </param>
        private void OnBacnetObjectListCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (this.CanExecuteChanged != null)
            {
                this.CanExecuteChanged(this, new EventArgs());
            }
        }

        public void Execute(object parameter)
        {
            // The text is upper-cased once here so RowFilter can compare without case and without
            // converting it again for each row. Null stays null and means no text filter.
            this._filterText = this._moduleMatchViewModel.FilterObjectText == null ? null : this._moduleMatchViewModel.FilterObjectText.ToUpperInvariant();
            this._moduleMatchViewModel.IsWorking = true;
            // RowFilter reads _filterText each time it runs, so any later refresh of the view uses
            // the text captured by the last Execute.
            this._moduleMatchViewModel.LocationsModulesItemsViewSource.Filter = this.RowFilter;
            this._moduleMatchViewModel.IsWorking = false;
        }

        /// <summary>
        /// Determines whether the specified item matches the filter.
        /// </summary>
        /// <param name="item">
        /// The item.
        /// </param>
        /// <returns>
        /// <c>true</c> if the specified item matches the filter; otherwise, <c>false</c>.
        /// </returns>
        private bool RowFilter(object item)
        {
            var locationsModulesViewModel = item as LocationsModulesViewModel;
            if (locationsModulesViewModel == null)
            {
                return false;
            }

            // Null or empty text matches every row. Otherwise a row matches if its SIN address,
            // part number or name contains the text, and a null field never matches. Example: "ab"
            // becomes "AB" and matches the name "Lab 1".
            var result = !string.IsNullOrEmpty(this._filterText)
                             ? (locationsModulesViewModel.SinAddress != null
                                && locationsModulesViewModel.SinAddress.ToUpperInvariant().Contains(this._filterText)) || (locationsModulesViewModel.PartNumber != null
                                && locationsModulesViewModel.PartNumber.ToUpperInvariant().Contains(this._filterText)) || (locationsModulesViewModel.Name != null
                                && locationsModulesViewModel.Name.ToUpperInvariant().Contains(this._filterText))
                             : true;

            if (result)
            {
                // Rows that pass the text test are then filtered by kind: locations need
                // IsShowLocationsChecked and modules need IsShowModulesChecked.
                result = locationsModulesViewModel.IsLocation ? this._moduleMatchViewModel.IsShowLocationsChecked : this._moduleMatchViewModel.IsShowModulesChecked;
            }

            return result;
        }
        #endregion
    }
}
