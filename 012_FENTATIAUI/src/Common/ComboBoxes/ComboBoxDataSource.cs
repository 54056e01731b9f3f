using System.Collections.Generic;
using FENTATIA.Localization.Interfaces;
using FENTATIA.UI.Controls;

namespace FENTATIA.UI.Common.ComboBoxes
{
    /// <summary>
    /// Classe per popolare una combobox
    /// di tipo enum, flag o intero.
    /// </summary>
    /// <typeparam name="T">Di tipo intero</typeparam>
    public abstract class ComboBoxDataSource<T> : BaseViewModel
    {
        #region Fields

        /// <summary>
        /// Null until a derived class fills it in InitComboDataSource. ComboDataSource exposes this
        /// same list, not a copy.
        /// </summary>
        protected IList<ComboBoxItem<T>> _dataSource;
        private ComboBoxItem<T> _selectedItem;
        #endregion Fields

        #region Properties

        public abstract void InitComboDataSource();
        public IList<ComboBoxItem<T>> ComboDataSource => _dataSource;
        public ComboBoxItem<T> SelectedItem
        {
            get => _selectedItem;
            set
            {
                // ComboBoxItem does not override Equals, so this compares references. A new item
                // with the same Value still raises a change.
                if (Equals(_selectedItem, value) == true)
                {
                    return;
                }

                _selectedItem = value;
                OnPropertyChanged("SelectedItem");
            }
        }
        #endregion Properties

        #region Methods

        /// <summary>
        /// Ottiene l'elemento per la combobox.
        /// </summary>
        /// <param name="content">Il contenuto.</param>
        /// <param name="localizationKey">La localizzazione.</param>
        /// <returns>L'elemento.</returns>
        protected ComboBoxItem<T> GetComboBoxItem(T content, ILocalizationKey localizationKey = null) => new ComboBoxItem<T>(localizationKey, content);
        #endregion Methods

    }
}
