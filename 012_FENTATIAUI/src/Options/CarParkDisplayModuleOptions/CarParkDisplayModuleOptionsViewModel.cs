/*
 * Edits the display type of a car park display module option. Bind accepts only a
 * CarParkDisplayModuleOptions, rebuilds the list of key and label pairs the view picks from, and
 * copies the option's AvailableDisplay value into SelectedDisplayTypes and its localized text into
 * DisplayType. While the view is open, only SelectedDisplayTypes changes. RestoreEditableValues
 * writes it back to AvailableDisplay.Value. UnBind drops the option, so RestoreEditableValues has
 * to run before UnBind, or it writes nothing.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using FENTATIA.Assets;
using FENTATIA.Extensions;
using FENTATIA.ObjectModel.Interfaces;
using FENTATIA.ObjectModel.OptionModels.CarParkModels;
using FENTATIA.UI.Common;
using FENTATIA.UI.Controls;
using FENTATIA.UI.Interfaces;
using FENTATIA.UI.Extensions;
using FENTATIA.Model.Installation;

namespace FENTATIA.UI.Options.CarParkDisplayModuleOptions
{
    public class CarParkDisplayModuleOptionsViewModel : BaseViewModel, IEditableViewModel
    {
        #region Private Members
        /// <summary>
        /// The option being edited. It is null before Bind, after UnBind, or when Bind was given
        /// any other type; in each of those cases RestoreEditableValues leaves the model untouched.
        /// </summary>
        private FENTATIA.ObjectModel.OptionModels.CarParkModels.CarParkDisplayModuleOptions _currentBoundOption;
        /// <summary>
        /// Pairs of a stored key and a localized label, rebuilt from scratch on every successful
        /// Bind.
        /// </summary>
        private ObservableCollection<KeyValuePair<string, string>> _displayTypes;
        /// <summary>
        /// Localized text of the bound value. It is filled once in Bind and never copied back to
        /// the option.
        /// </summary>
        private string _diplayType;
        /// <summary>
        /// The key of the chosen display type, such as "CP2", not its label; it is the only value
        /// RestoreEditableValues writes back.
        /// </summary>
        private string _selectedDisplayTypes;
        #endregion

        #region Public Members
        public string DisplayType
        {
            get { return _diplayType; }
            set
            {
                // Change notification fires only when the text really differs, so setting the same
                // text again raises nothing.
                if (_diplayType != value)
                {
                    _diplayType = value;
                    OnPropertyChanged("DisplayType");
                }
            }
        }

        public string SelectedDisplayTypes
        {
            get { return _selectedDisplayTypes; }
            set
            {
                // As with DisplayType, setting the same key again raises no PropertyChanged.
                if (_selectedDisplayTypes != value)
                {
                    _selectedDisplayTypes = value;
                    OnPropertyChanged("SelectedDisplayTypes");
                }
            }
        }

        public ObservableCollection<KeyValuePair<string, string>> DisplayTypes
        {
            get => _displayTypes;
            set
            {
                // ObservableCollection keeps reference equality, so assigning a new instance
                // always notifies, even when its contents match the old one.
                if (Equals(_displayTypes, value))
                {
                    return;
                }
                _displayTypes = value;
                OnPropertyChanged("DisplayTypes");
            }
        }
        #endregion
        #region Public Methods
        /// <summary>
        /// When elemToEdit is null or of another type, the cast yields null and DisplayTypes,
        /// SelectedDisplayTypes and DisplayType keep whatever an earlier Bind left in them.
        /// </summary>
        public void Bind(IEditable elemToEdit)
        {
            _currentBoundOption = elemToEdit as FENTATIA.ObjectModel.OptionModels.CarParkModels.CarParkDisplayModuleOptions;
            if (_currentBoundOption != null)
            {
                // The list is built before the selected key is set, so the chosen key already has
                // an entry when its change notification reaches the view.
                UpdateDisplayList(_currentBoundOption);
                SelectedDisplayTypes = _currentBoundOption.AvailableDisplay.Value;
                DisplayType = _currentBoundOption.AvailableDisplay.Localize();
            }
        }

        /// <summary>
        /// Update display type list for bind with control
        /// </summary>
        private void UpdateDisplayList(FENTATIA.ObjectModel.OptionModels.CarParkModels.CarParkDisplayModuleOptions currentboundOpt)
        {
            // A fresh collection is assigned through the property setter, so the view is notified
            // of the new list. The 31 fixed entries follow in a set order, with the key stored and
            // the label localized at build time.
            DisplayTypes = new ObservableCollection<KeyValuePair<string, string>>();
            DisplayTypes.Add(new KeyValuePair<string, string>("CP2", UILabels.CP2.Localize()));
            DisplayTypes.Add(new KeyValuePair<string, string>("SBPDISA", UILabels.SBPDISA.Localize()));
            DisplayTypes.Add(new KeyValuePair<string, string>("SBPDISAT", UILabels.SBPDISAT.Localize()));
            DisplayTypes.Add(new KeyValuePair<string, string>("SBPDISALH", UILabels.SBPDISALH.Localize()));
            DisplayTypes.Add(new KeyValuePair<string, string>("SBPDISALHT", UILabels.SBPDISALHT.Localize()));
            DisplayTypes.Add(new KeyValuePair<string, string>("SBPDISARH", UILabels.SBPDISARH.Localize()));
            DisplayTypes.Add(new KeyValuePair<string, string>("SBPDISARHT", UILabels.SBPDISARHT.Localize()));
            DisplayTypes.Add(new KeyValuePair<string, string>("SBPDIS2", UILabels.SBPDIS2.Localize()));
            DisplayTypes.Add(new KeyValuePair<string, string>("SBPDIS2T", UILabels.SBPDIS2T.Localize()));
            DisplayTypes.Add(new KeyValuePair<string, string>("SBPDIS2AL", UILabels.SBPDIS2AL.Localize()));
            DisplayTypes.Add(new KeyValuePair<string, string>("SBPDIS2ALT", UILabels.SBPDIS2ALT.Localize()));
            DisplayTypes.Add(new KeyValuePair<string, string>("SBPDIS2AR", UILabels.SBPDIS2AR.Localize()));
            DisplayTypes.Add(new KeyValuePair<string, string>("SBPDIS2ARH", UILabels.SBPDIS2ARH.Localize()));
            DisplayTypes.Add(new KeyValuePair<string, string>("SBPDIS2ART", UILabels.SBPDIS2ART.Localize()));
            DisplayTypes.Add(new KeyValuePair<string, string>("SBPDIS3", UILabels.SBPDIS3.Localize()));
            DisplayTypes.Add(new KeyValuePair<string, string>("SBPDIS3T", UILabels.SBPDIS3T.Localize()));
            DisplayTypes.Add(new KeyValuePair<string, string>("SBPDIS3AL", UILabels.SBPDIS3AL.Localize()));
            DisplayTypes.Add(new KeyValuePair<string, string>("SBPDIS3ALT", UILabels.SBPDIS3ALT.Localize()));
            DisplayTypes.Add(new KeyValuePair<string, string>("SBPDIS3AR", UILabels.SBPDIS3AR.Localize()));
            DisplayTypes.Add(new KeyValuePair<string, string>("SBPDIS3ART", UILabels.SBPDIS3ART.Localize()));
            DisplayTypes.Add(new KeyValuePair<string, string>("SBPDIS1ARH", UILabels.SBPDIS1ARH.Localize()));
            DisplayTypes.Add(new KeyValuePair<string, string>("SBPDIS1ARHT", UILabels.SBPDIS1ARHT.Localize()));
            DisplayTypes.Add(new KeyValuePair<string, string>("SBPDIS1ALH", UILabels.SBPDIS1ALH.Localize()));
            DisplayTypes.Add(new KeyValuePair<string, string>("SBPDIS1ALHT", UILabels.SBPDIS1ALHT.Localize()));
            DisplayTypes.Add(new KeyValuePair<string, string>("SBPDIS4", UILabels.SBPDIS4.Localize()));
            DisplayTypes.Add(new KeyValuePair<string, string>("SBPDIS4T", UILabels.SBPDIS4T.Localize()));
            DisplayTypes.Add(new KeyValuePair<string, string>("SBPDIS9", UILabels.SBPDIS9.Localize()));
            DisplayTypes.Add(new KeyValuePair<string, string>("SBPDIS9T", UILabels.SBPDIS9T.Localize()));
            DisplayTypes.Add(new KeyValuePair<string, string>("DISARSE", UILabels.DISARSE.Localize()));
            DisplayTypes.Add(new KeyValuePair<string, string>("DISBRSE", UILabels.DISBRSE.Localize()));
            DisplayTypes.Add(new KeyValuePair<string, string>("DISCRSE", UILabels.DISCRSE.Localize()));
            // PARKHELP is appended last, as the 32nd entry, only when both the installation and
            // the bound option allow it. An option whose value is "PARKHELP" without those flags
            // gets no matching entry in the list.
            if (Installation.GetInstance().IsParkHelp && currentboundOpt != null && currentboundOpt.IsParkhelpAvailable)
            {
                DisplayTypes.Add(new KeyValuePair<string, string>("PARKHELP", UILabels.PARKHELP.Localize()));
            }
        }

        /// <summary>
        /// Only the reference is cleared. The list and the selection stay as they were until the
        /// next Bind.
        /// </summary>
        public void UnBind()
        {
            if (_currentBoundOption != null)
            {
                _currentBoundOption = null;
            }
        }

        public void RestoreEditableValues()
        {
            if (_currentBoundOption != null)
            {
                // Only the selected key is copied to the model; DisplayType plays no part in
                // saving.
                _currentBoundOption.AvailableDisplay.Value = SelectedDisplayTypes;
            }
        }
        #endregion
    }
}
