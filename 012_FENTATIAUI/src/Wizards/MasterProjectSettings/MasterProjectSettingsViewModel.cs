/*
 * Keeps the wizard's editable copy of the master project settings: colour categories keyed by an
 * integer, three controller flags and a tool version. The constructor fills this copy from the
 * shared ConfigurationSettingsModel singleton. Each colour is copied into a new CarParkColor, so
 * pages can change colours without touching the stored entries. StoreToMasterProjectSettings
 * copies the values back and then asks ConfigurationModel to save. Each property setter returns
 * early when the value is unchanged and otherwise raises a change notification by name.
 */
using System.Collections.Generic;
using FENTATIA.ObjectModel.ConfigurationSettings;
using FENTATIA.Localization.Keys;
using FENTATIA.Model.Common;
using FENTATIA.Model.Configurations;
using FENTATIA.Model.Helpers.CarPark;
using FENTATIA.Model.Installation;
using FENTATIA.ObjectModel.CommonReference;
using FENTATIA.UI.Common;
using FENTATIA.UI.Core.Wizards;

namespace FENTATIA.UI.Wizards.MasterProjectSettings
{
    public class MasterProjectSettingsViewModel : BaseWizardViewModel
    {
        /// <summary>
        /// Working copy of the colour categories. Its entries are built by
        /// LoadFromMasterProjectSettings and are separate from the stored CarParkColorInfo objects.
        /// </summary>
        Dictionary<int, CarParkColor> _colorCategory;
        private bool _isSBP2_WEB24_Controller;
        private bool _isSBP2_CPY24_Controller;
        private bool _isSBP2_NOCPY_Controller;
        private UWP3Version _toolVersion;

        public MasterProjectSettingsViewModel()
        {
            ColorCategory = new Dictionary<int,CarParkColor>();
            // This placeholder is replaced by the stored version as soon as
            // LoadFromMasterProjectSettings runs on the next line.
            ToolVersion = new UWP3Version();
            // Must come after the dictionary is created, because loading clears and then fills it.
            LoadFromMasterProjectSettings();
        }

        /// <summary>
        /// Colours are merged by key: keys in both maps are overwritten, new keys are added, and
        /// keys found only in the stored model are kept. The version written is the installation's
        /// current tool version, not the ToolVersion property.
        /// </summary>
        public void StoreToMasterProjectSettings()
        {
            MasterProjectSettingsModel myModel = ConfigurationSettingsModel.Instance.MasterProjectSettings;
            foreach (KeyValuePair <int,CarParkColor> kvp in ColorCategory)
            {
                // A new info object is built for each key, so the stored model never shares
                // objects with the working copy.
                MasterProjectSettingsModel.CarParkColorInfo myInfo = new MasterProjectSettingsModel.CarParkColorInfo()
                {
                    Red = kvp.Value.Red,
                    Green = kvp.Value.Green,
                    Blue = kvp.Value.Blue,
                    CategoryNameLabel = kvp.Value.CategoryNameLabel
                };
                
                if (myModel.CarParkColors.CarParkColorInfos.ContainsKey(kvp.Key))
                {
                    myModel.CarParkColors.CarParkColorInfos[kvp.Key] = myInfo;
                }
                else
                {
                    myModel.CarParkColors.CarParkColorInfos.Add(kvp.Key, myInfo);
                }
            }
            myModel.Uwp3Version.ToolVersion = Installation .GetInstance().CurrentToolVersion;
            myModel.IsSbp2Cpy24Controller.Value = IsSbp2Cpy24Controller;
            myModel.IsSbp2Web24Controller.Value = IsSbp2Web24Controller;
            myModel.IsSbp2NoCpyController.Value = IsSbp2NoCpyController;
            // Saving happens only after every field has been copied into the shared model.
            ConfigurationModel.Instance.SaveMasterProjectSettings();
        }

        /// <summary>
        /// Clear comes first because Dictionary.Add throws on a duplicate key; without it,
        /// reloading into a filled dictionary would fail on the first key.
        /// </summary>
        private void LoadFromMasterProjectSettings()
        {
            MasterProjectSettingsModel myModel = ConfigurationSettingsModel.Instance.MasterProjectSettings;
            ColorCategory.Clear();
            foreach (KeyValuePair<int, MasterProjectSettingsModel.CarParkColorInfo> kvp in myModel.CarParkColors.CarParkColorInfos)
            {
                CarParkColor myColor = new CarParkColor()
                {
                    Red = kvp.Value.Red,
                    Green = kvp.Value.Green,
                    Blue = kvp.Value.Blue,
                    CategoryNameLabel = kvp.Value.CategoryNameLabel
                };
                ColorCategory.Add(kvp.Key, myColor);
            }
            ToolVersion = myModel.Uwp3Version.ToolVersion;
            IsSbp2Cpy24Controller = myModel.IsSbp2Cpy24Controller.Value;
            IsSbp2Web24Controller = myModel.IsSbp2Web24Controller.Value;
            IsSbp2NoCpyController = myModel.IsSbp2NoCpyController.Value;
        }

        public Dictionary <int, CarParkColor> ColorCategory
        {
            get { return _colorCategory; }
            set
            {
                // Equals on a dictionary compares references. Changing entries inside the
                // dictionary therefore never raises this notification, and only assigning a
                // different instance does.
                if (Equals(_colorCategory, value)) return;
                _colorCategory = value;
                OnPropertyChanged("ColorCategory");
            }
        }

        public bool IsSbp2Web24Controller
        {
            get { return _isSBP2_WEB24_Controller; }
            set
            {
                if (_isSBP2_WEB24_Controller == value) return;
                _isSBP2_WEB24_Controller = value;
                OnPropertyChanged("IsSbp2Web24Controller");
            }
        }

        public bool IsSbp2Cpy24Controller
        {
            get { return _isSBP2_CPY24_Controller; }
            set
            {
                if (_isSBP2_CPY24_Controller == value) return;
                _isSBP2_CPY24_Controller = value;
                OnPropertyChanged("IsSbp2Cpy24Controller");
            }
        }

        public bool IsSbp2NoCpyController
        {
            get { return _isSBP2_NOCPY_Controller; }
            set
            {
                if (_isSBP2_NOCPY_Controller == value) return;
                _isSBP2_NOCPY_Controller = value;
                OnPropertyChanged("IsSbp2NoCpyController");
            }
        }

        public UWP3Version ToolVersion
        {
            get { return _toolVersion; }
            set
            {
                if (_toolVersion == value) return;
                _toolVersion = value;
                OnPropertyChanged("ToolVersion");
            }
        }

    }
}
