using DevExpress.Mvvm;

namespace FENTATIA.UI.MainViewsV2.ViewFunctions
{
    /// <summary>
    /// Definisce la classe base ViewModel per le funzioni secondarie di riga.
    /// </summary>
    public abstract class SubRowFunctionBaseViewModel
                         : RowFunctionBaseViewModel
    {
        #region CTOR

        /// <summary>
        /// Inizializza una nuova istanza della classe <see cref="SubRowFunctionBaseViewModel"/> class.
        /// </summary>
        public SubRowFunctionBaseViewModel()
        {
        }
        #endregion

        #region PROPERTIES

        /// <summary>
        /// A second reference to the owning row, separate from OwnerFunction in the parameter
        /// subclass; the two are not kept in sync here.
        /// </summary>
        private RowFunctionViewModel _ownerFunctionRowViewModel;
        /// <summary>
        /// Ottiene il RowFunctionViewModel.
        /// </summary>
        public RowFunctionViewModel OwnerFunctionRowViewModel
        {
            get { return _ownerFunctionRowViewModel; }
            set
            {
                // Reference comparison; assigning the same row again raises no notification.
                if (_ownerFunctionRowViewModel == value)
                {
                    return;
                }

                _ownerFunctionRowViewModel = value;
                OnPropertyChanged(nameof(OwnerFunctionRowViewModel));
            }
        }
        #endregion
    }

}
