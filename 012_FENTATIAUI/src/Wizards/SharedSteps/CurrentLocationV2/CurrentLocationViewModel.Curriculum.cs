using System.Linq;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Interfaces;
using FENTATIA.UI.Common;
using FENTATIA.UI.Controls;
using FENTATIA.UI.Helpers;

namespace FENTATIA.UI.Wizards.SharedSteps.CurrentLocationV2
{
    /// <summary>
    /// Represents the wizard step view <see cref="UcCurrentLocation"/> data context
    /// </summary>
    /// <seealso cref="UWP.UI.Controls.BaseViewModel" />
    public class CurrentLocationViewModel : BaseViewModel
    {
        #region Protected data members

        /// <summary>
        /// Field for <see cref="InstallationLocationListViewSource"/>
        /// </summary>
        private System.Windows.Data.ListCollectionView _installationLocationListViewSource;

        #endregion Protected data members


        #region INIT

        /// <summary>
        /// Initializes a new instance of the <see cref="CurrentLocationViewModel"/> class.
        /// </summary>
        public CurrentLocationViewModel()
        {
            this.InstallationLocationList = new AsyncObservableCollection<RowCurrentLocationViewModel>();
            this.InstallationLocationListViewSource = new System.Windows.Data.ListCollectionView(this._installationLocationList);
        }

        #endregion INIT


        #region PROPERTIES

        /// <summary>
        /// Gets or sets the installation location list static view.
        /// </summary>
        /// <value>
        /// The installation location list static view.
        /// </value>
        public System.Windows.Data.ListCollectionView InstallationLocationListViewSource
        {
            get
            {
                return this._installationLocationListViewSource;
            }
            set
            {
                if (Equals(this._installationLocationListViewSource, value))
                {
                    return;
                }

                this._installationLocationListViewSource = value;
                this.OnPropertyChanged(nameof(this.InstallationLocationListViewSource));
            }
        }

        private AsyncObservableCollection<RowCurrentLocationViewModel> _installationLocationList;
        /// <summary>
        /// Gets or sets the installation location list.
        /// </summary>
        /// <value>
        /// The installation location list.
        /// </value>
        public AsyncObservableCollection<RowCurrentLocationViewModel> InstallationLocationList
        {
            get { return this._installationLocationList; }
            set
            {
                if (this._installationLocationList != value)
                {
                    this._installationLocationList = value;
                    this.OnPropertyChanged(nameof(this.InstallationLocationList));
                }
            }
        }



        #endregion PROPERTIES



        #region METHODS

        /// <summary>
        /// Rebuilds the flat row list from every installation location. The tree control nests the
        /// rows itself by matching ParentId to Id.
        /// </summary>
        public void PopolateTreeView()
        {
            // The list is cleared first so that showing the step again does not add duplicate
            // rows.
            this.InstallationLocationList.Clear();

            foreach (ILocation loc in this.CurrInstallation.AllLocations)
            {
                //Create a new instance of the RowCurrentLocationViewModel class
                RowCurrentLocationViewModel locationRowViewModel = new RowCurrentLocationViewModel(this);

                //Update the view model properties using the model
                locationRowViewModel.Id = loc.UId;
                // A location with no parent gets ParentId -1, which puts it at the top level of
                // the tree. This assumes no location has UId -1.
                locationRowViewModel.ParentId = loc.Parent == null ? -1 : loc.Parent.UId;
                locationRowViewModel.Name = loc.Name;

                //Add the location family images
                locationRowViewModel.ImagePath = ImageLoaderHelper.GetImageFileInfo(loc.Family, false);

                this.InstallationLocationList.Add(locationRowViewModel);
            }
        }

        /// <summary>
        /// SingleOrDefault throws if two rows share an Id. If no row matches, the current selection
        /// stays unchanged.
        /// </summary>
        public void SetLocation(int idLocation)
        {
            RowCurrentLocationViewModel locationToSelect = this.InstallationLocationList.SingleOrDefault(p => p.Id == idLocation);

            if (locationToSelect != null)
            {
                this.CurrentSelectedLocation = locationToSelect;
            }
        }

        /// <summary>
        /// With nothing selected, this falls back to the installation root, so it always returns an
        /// id.
        /// </summary>
        public int GetSelectedLocation()
        {
            if (this.CurrentSelectedLocation != null)
                return this.CurrentSelectedLocation.Id;
            else
                return this.CurrInstallation.RootLocation.UId;
        }
        #endregion  METHODS

        #region Member Fields

        private RowCurrentLocationViewModel _currentSelectedLocation;

        #endregion

        /// <summary>
        /// Gets or sets the current selected location.
        /// </summary>
        /// <value>
        /// The CS current selected location.
        /// </value>
        public RowCurrentLocationViewModel CurrentSelectedLocation
        {
            get { return this._currentSelectedLocation; }
            set
            {
                if (Equals(this._currentSelectedLocation, value))
                {
                    return;
                }

                this._currentSelectedLocation = value;
                this.OnPropertyChanged(nameof(this.CurrentSelectedLocation));
            }
        }

        #region Private properties

        /// <summary>
        /// Gets the CS Installation instance.
        /// </summary>
        /// <value>
        /// The CS Installation instance.
        /// </value>
        private Installation CurrInstallation
        {
            // This is read on every access, so it always reflects the current installation
            // singleton.
            get { return Installation.GetInstance(); }
        }
        #endregion  Private properties
    }
}
