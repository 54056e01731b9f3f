/*
 * Editable, bindable copy of one smart-light scene's settings (Level, Lux, Tc, BusOnly, Name),
 * with their labels, ranges and visibilities. The constructor fills the labels and ranges from the
 * SmartLightScene option and the function's dynamic settings. Reload takes each option's
 * CurrentValue and Default takes each option's Default. Save writes the edited values into the
 * options' Value, and IsChanged compares the edits against CurrentValue. Refresh recomputes the Tc
 * limits and which fields are shown from the work-mode flags. Every public method returns without
 * effect when the option is null. The owning EditorScenesViewModel drives these calls.
 */
using System;
using System.Windows;
using FENTATIA.Assets;
using FENTATIA.Model.Core.Functions.v2;
using FENTATIA.Model.Core.Functions.v2.DynamicSettings;
using FENTATIA.ObjectModel.OptionModels.Functions.FnSmartLight;
using FENTATIA.UI.Controls;
using FENTATIA.UI.FunctionManagers.Components.TcCombo;

namespace FENTATIA.UI.FunctionManagers.FxSmartLight.Editors.EditorScenes.Scene
{
    public class SceneViewModel : BaseViewModel
    {
        #region Host

        private EditorScenesViewModel _vm = null;

        private readonly FnSmartLight _fxModel = null;

        private readonly SmartLightScene _opt = null;

        /// <summary>
        /// False for a preset scene. In that case BusOnly and Name are hidden, reset in the
        /// constructor and skipped by Save.
        /// </summary>
        private readonly bool _customScene;

        #endregion


        #region Constructors

        /// <summary>
        /// Either early return leaves the labels, ranges and the Tc combo unset. A null option
        /// makes the whole instance inert. A non-null option needs a non-null fxModel, whose
        /// dynamic settings are read at once.
        /// </summary>
        public SceneViewModel(SmartLightScene opt, FnSmartLight fxModel, EditorScenesViewModel tempZoneVm, bool customScene = true)
            {
            this._fxModel = fxModel;
            this._vm = tempZoneVm;

            this._opt = opt;
            this._customScene = customScene;

            if (this._opt == null)
                {
                return;
                }

            if (this._fxModel.GetDynamicSettings() is not DynamicSettingsSmartLight dynamicSettings)
                {
                return;
                }

            this.Title = this._opt.LocalizationKey.Localize();

            this.LevelTxt = this._opt.Level.GetLabelWithUnit();

            // The level range is fixed at 1 to 100 whatever the option holds; the setters below do
            // not clamp to it.
            this.LevelMin = 1;
            this.LevelMax = 100;

            this.LuxTxt = this._opt.Lux.GetLabelWithUnit();
            // The lux range is likewise fixed, at 100 to 5000.
            this.LuxMin = 100;
            this.LuxMax = 5000;

            this.TcTxt = this._opt.Tc.GetLabelWithUnit();
            // The Tc combo takes its limits from the dynamic settings at construction; Refresh can
            // replace them later.
            this.Tc = new TcComboViewModel(dynamicSettings.TcMin, dynamicSettings.TcMax);

            this.BusOnlyTxt = this._opt.BusOnly.LocalizationKey.Localize();

            this.NameTxt = this._opt.Name.LocalizationKey.Localize();


            // Collapsed also removes the custom fields from layout, not just from sight.
            this.CustomFieldsVisibility = this._customScene ? Visibility.Visible : Visibility.Collapsed;
            if (this._customScene == false)
                {
                //Не предусмотрено для предустановленных сценариев
                this._opt.BusOnly.Value = false;
                // These reset values go into the option's Value directly. Because Save never
                // writes these two fields for preset scenes, the reset values stay in place.
                this._opt.Name.Value = string.Empty;
                }
            }

        #endregion


        #region Properties

        private string _title = null;
        /// <summary>
        /// Localized heading of the scene. The ordinal compare skips notification when the text is
        /// identical.
        /// </summary>
        public string Title
            {
            get => this._title;
            set
                {
                if (string.Equals(this._title, value, StringComparison.Ordinal) == true)
                    {
                    return;
                    }

                this._title = value;
                this.OnPropertyChanged(nameof(this.Title));
                }
            }

        #endregion


        #region Mehtods

        /// <summary>
        /// Tc is loaded through SetValue on the combo rather than by assignment, so the combo keeps
        /// its own instance and limits. Each setter notifies only when its value differs.
        /// </summary>
        public void Reload()
            {
            if (this._opt == null)
                {
                return;
                }

            this.Level = this._opt.Level.CurrentValue;
            this.Lux = this._opt.Lux.CurrentValue;
            this.Tc.SetValue(this._opt.Tc.CurrentValue);
            this.BusOnly = this._opt.BusOnly.CurrentValue;
            this.Name = this._opt.Name.CurrentValue;
            }

        /// <summary>
        /// Changes only the editable fields; the option model is untouched until Save.
        /// </summary>
        public void Default()
            {
            if (this._opt == null)
                {
                return;
                }

            this.Level = this._opt.Level.Default;
            this.Lux = this._opt.Lux.Default;
            this.Tc.SetValue(this._opt.Tc.Default);
            this.BusOnly = this._opt.BusOnly.Default;
            this.Name = this._opt.Name.Default;
            }

        /// <summary>
        /// WorkMode is treated as a set of CfgFlagEnum flags, each of which switches one field on
        /// its own. For example, a mode with BlocksRoomLight set but not BlocksColorTempOption
        /// shows Lux and collapses Tc.
        /// </summary>
        public void Refresh()
            {
            if (this._opt == null)
                {
                return;
                }

            if (this._fxModel.GetDynamicSettings() is not DynamicSettingsSmartLight dynamicSettings)
                {
                return;
                }

            var workMode = (SmartLightEnum.CfgFlagEnum)dynamicSettings.WorkMode;

            // The limits are reapplied on each refresh, so changed dynamic settings reach the
            // combo without rebuilding it.
            this.Tc.RefreshLimit(dynamicSettings.TcMin, dynamicSettings.TcMax);

            this.LuxVisibility = workMode.HasFlag(SmartLightEnum.CfgFlagEnum.BlocksRoomLight) ? Visibility.Visible : Visibility.Collapsed;
            this.TcVisibility = workMode.HasFlag(SmartLightEnum.CfgFlagEnum.BlocksColorTempOption) ? Visibility.Visible : Visibility.Collapsed;
            }

        /// <summary>
        /// Writes without clamping, so an out-of-range Level or Lux is stored as is. Tc is taken
        /// from the combo's PValue.
        /// </summary>
        public void Save()
            {
            if (this._opt == null)
                {
                return;
                }

            this._opt.Level.Value = this.Level;
            this._opt.Lux.Value = this.Lux;
            this._opt.Tc.Value = this.Tc.PValue;

            // Preset scenes skip these fields, so their values stay as the constructor set them.
            if (this._customScene == true)
                {//Не предусмотрено для предустановленных сценариев
                this._opt.BusOnly.Value = this.BusOnly;
                this._opt.Name.Value = this.Name;
                }
            }

        /// <summary>
        /// Each field is compared to its option's CurrentValue. BusOnly and Name are compared even
        /// for preset scenes, and string inequality here is ordinal. For example, a Level of 50
        /// against a CurrentValue of 40 gives true.
        /// </summary>
        public bool IsChanged()
            {
            if (this._opt == null)
                {
                return false;
                }

            bool isChanged = false;

            isChanged |= this.Level != this._opt.Level.CurrentValue;
            isChanged |= this.Lux != this._opt.Lux.CurrentValue;
            isChanged |= this.Tc.PValue != this._opt.Tc.CurrentValue;
            isChanged |= this.BusOnly != this._opt.BusOnly.CurrentValue;
            isChanged |= this.Name != this._opt.Name.CurrentValue;

            return isChanged;
            }

        #endregion


        #region Level


        private int _level = default;
        /// <summary>
        /// Edited brightness level, bound to the view; LevelMin and LevelMax only describe its
        /// range.
        /// </summary>
        public int Level
            {
            get => this._level;
            set
                    {
                if (this._level == value)
                    {
                    return;
                    }

                this._level = value;
                this.OnPropertyChanged(nameof(this.Level));
                }
        }

        private int _levelMin = default;
        public int LevelMin
            {
            get => this._levelMin;
            set
                    {
                if (this._levelMin == value)
                    {
                    return;
                    }

                this._levelMin = value;
                this.OnPropertyChanged(nameof(this.LevelMin));
                }
        }

        private int _levelMax = default;
        public int LevelMax
            {
            get => this._levelMax;
            set
                    {
                if (this._levelMax == value)
                    {
                    return;
                    }

                this._levelMax = value;
                this.OnPropertyChanged(nameof(this.LevelMax));
                }
        }

        private string _levelTxt = null;
        public string LevelTxt
            {
            get => this._levelTxt;
            set
                {
                if (string.Equals(this._levelTxt, value, StringComparison.Ordinal) == true)
                    {
                    return;
                    }

                this._levelTxt = value;
                this.OnPropertyChanged(nameof(this.LevelTxt));
                }
            }


        #endregion


        #region Lux


        private int _lux = default;
        /// <summary>
        /// Edited lux target, bound to the view; it is shown only while Refresh finds
        /// BlocksRoomLight in the work mode.
        /// </summary>
        public int Lux
            {
            get => this._lux;
            set
                    {
                if (this._lux == value)
                    {
                    return;
                    }

                this._lux = value;
                this.OnPropertyChanged(nameof(this.Lux));
                }
        }

        private int _luxMin = default;
        public int LuxMin
            {
            get => this._luxMin;
            set
                    {
                if (this._luxMin == value)
                    {
                    return;
                    }

                this._luxMin = value;
                this.OnPropertyChanged(nameof(this.LuxMin));
                }
        }

        private int _luxMax = default;
        public int LuxMax
            {
            get => this._luxMax;
            set
                    {
                if (this._luxMax == value)
                    {
                    return;
                    }

                this._luxMax = value;
                this.OnPropertyChanged(nameof(this.LuxMax));
                }
        }

        private string _luxTxt = null;
        public string LuxTxt
            {
            get => this._luxTxt;
            set
                {
                if (string.Equals(this._luxTxt, value, StringComparison.Ordinal) == true)
                    {
                    return;
                    }

                this._luxTxt = value;
                this.OnPropertyChanged(nameof(this.LuxTxt));
                }
            }


        #endregion


        #region Tc


        private TcComboViewModel _tc = null;
        /// <summary>
        /// Created once in the constructor and never reassigned by this class; values and limits
        /// change through SetValue and RefreshLimit.
        /// </summary>
        public TcComboViewModel Tc
            {
            get => this._tc;
            set
                    {
                if (object.Equals(this._tc, value) == true)
                    {
                    return;
                    }

                this._tc = value;
                this.OnPropertyChanged(nameof(this.Tc));
                }
        }

        private string _tcTxt = null;
        public string TcTxt
            {
            get => this._tcTxt;
            set
                {
                if (string.Equals(this._tcTxt, value, StringComparison.Ordinal) == true)
                    {
                    return;
                    }

                this._tcTxt = value;
                this.OnPropertyChanged(nameof(this.TcTxt));
                }
            }


        #endregion


        #region BusOnly


        private bool _busOnly = default;
        /// <summary>
        /// Editable only for custom scenes; Save ignores it when the scene is a preset.
        /// </summary>
        public bool BusOnly
            {
            get => this._busOnly;
            set
            {
                if (this._busOnly == value)
                {
                    return;
                }

                this._busOnly = value;
                this.OnPropertyChanged(nameof(this.BusOnly));
            }
        }

        private string _busOnlyTxt = null;
        public string BusOnlyTxt
            {
            get => this._busOnlyTxt;
            set
                {
                if (string.Equals(this._busOnlyTxt, value, StringComparison.Ordinal) == true)
                    {
                    return;
                    }

                this._busOnlyTxt = value;
                this.OnPropertyChanged(nameof(this.BusOnlyTxt));
                }
            }


        #endregion


        #region Name


        private string _name = null;
        /// <summary>
        /// Scene name for custom scenes, compared and notified ordinally; null until Reload or
        /// Default runs.
        /// </summary>
        public string Name
            {
            get => this._name;
            set
                {
                if (string.Equals(this._name, value, StringComparison.Ordinal) == true)
                    {
                    return;
                    }

                this._name = value;
                this.OnPropertyChanged(nameof(this.Name));
                }
            }

        private string _nameTxt = null;
        public string NameTxt
            {
            get => this._nameTxt;
            set
                {
                if (string.Equals(this._nameTxt, value, StringComparison.Ordinal) == true)
                    {
                    return;
                    }

                this._nameTxt = value;
                this.OnPropertyChanged(nameof(this.NameTxt));
                }
            }


        #endregion


        #region LuxVisibility


        private Visibility _luxVisibility = default;
        /// <summary>
        /// The default enum value is Visibility.Visible, so the lux field shows until the first
        /// Refresh decides otherwise.
        /// </summary>
        public Visibility LuxVisibility
            {
            get => this._luxVisibility;
            set
                    {
                if (this._luxVisibility == value)
                    {
                    return;
                    }

                this._luxVisibility = value;
                this.OnPropertyChanged(nameof(this.LuxVisibility));
                }
        }

        #endregion


        #region TcVisibility


        private Visibility _tcVisibility = default;
        /// <summary>
        /// Also starts as Visible until Refresh applies the BlocksColorTempOption flag.
        /// </summary>
        public Visibility TcVisibility
            {
            get => this._tcVisibility;
            set
                    {
                if (this._tcVisibility == value)
                    {
                    return;
                    }

                this._tcVisibility = value;
                this.OnPropertyChanged(nameof(this.TcVisibility));
                }
        }

        #endregion


        #region CustomFieldsVisibility


        private Visibility _customFieldsVisibility = default;
        /// <summary>
        /// Set only in the constructor from the custom-scene flag; it governs the BusOnly and Name
        /// inputs.
        /// </summary>
        public Visibility CustomFieldsVisibility
            {
            get => this._customFieldsVisibility;
            set
                    {
                if (this._customFieldsVisibility == value)
                    {
                    return;
                    }

                this._customFieldsVisibility = value;
                this.OnPropertyChanged(nameof(this.CustomFieldsVisibility));
                }
        }


        #endregion


    }
}
