using FENTATIA.UI.Controls;

namespace FENTATIA.UI.Wizards.SharedSteps.CurrentLocationV2
{
    /// <summary>
    /// Represents a row in the master datagrid.
    /// </summary>
    /// <seealso cref="UWP.UI.Controls.BaseViewModel" />
    public class RowCurrentLocationViewModel : BaseViewModel
    {
        #region INIT

        private CurrentLocationViewModel _cLocationViewModel;
        /// <summary>
        /// Gets or sets the CS location page view model.
        /// </summary>
        /// <value>
        /// The CS location page view model.
        /// </value>
        public CurrentLocationViewModel CLocationViewModel
        {
            get { return this._cLocationViewModel; }
            private set
            {
                if (Equals(this._cLocationViewModel, value))
                {
                    return;
                }

                this._cLocationViewModel = value;
                this.OnPropertyChanged(nameof(this.CLocationViewModel));
            }
        }

        /// <summary>
        /// Each row keeps a reference to the view model that owns the list it belongs to.
        /// </summary>
        public RowCurrentLocationViewModel(CurrentLocationViewModel currentLocationViewModel)
        {
            this.CLocationViewModel = currentLocationViewModel;
        }
        #endregion INIT

        #region PROPERTIES

        /// <summary>
        /// Matches the tree's KeyFieldName "Id". Ids must be unique, or the tree and SetLocation
        /// will both go wrong.
        /// </summary>
        private int _id;
        /// <summary>
        /// Gets or sets the identifier.
        /// </summary>
        /// <value>
        /// The identifier.
        /// </value>
        public int Id
        {
            get
            {
                return this._id;
            }
            set
            {
                if (this._id == value)
                {
                    return;
                }

                this._id = value;
                this.OnPropertyChanged(nameof(this.Id));
            }
        }

        /// <summary>
        /// Matches the tree's ParentFieldName. The value -1 marks a top-level row.
        /// </summary>
        private int _parentId;
        /// <summary>
        /// Gets or sets the identifier of the parent.
        /// </summary>
        /// <value>
        /// The identifier of the parent.
        /// </value>
        public int ParentId
        {
            get
            {
                return this._parentId;
            }
            set
            {
                if (this._parentId == value)
                {
                    return;
                }

                this._parentId = value;
                this.OnPropertyChanged(nameof(this.ParentId));
            }
        }

        private string _imagePath;
        /// <summary>
        /// Gets or sets the image path.
        /// </summary>
        /// <value>
        /// The image path.
        /// </value>
        public string ImagePath
        {
            get
            {
                return this._imagePath;
            }
            set
            {
                // This is an ordinal comparison. Setting null over null, or equal text, raises no
                // change notification.
                if (string.Equals(this._imagePath, value))
                {
                    return;
                }

                this._imagePath = value;
                this.OnPropertyChanged(nameof(this.ImagePath));
            }
        }

        private string _name;
        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>
        /// The name.
        /// </value>
        public string Name
        {
            get
            {
                return this._name;
            }
            set
            {
                if (string.Equals(this._name, value))
                {
                    return;
                }

                this._name = value;
                this.OnPropertyChanged(nameof(this.Name));
            }
        }

        #endregion PROPERTIES
    }
}
