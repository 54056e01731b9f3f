/*
 * Lets a view edit the module settings of an FnSmartLight function. The constructor fills three
 * lookup tables that map integer setting codes to localized labels. It wraps the numeric settings
 * of fun.ModuleInfo in MinMaxViewModel objects, localizes each setting's caption, and then copies
 * the current codes and flags into the bindable properties. Each setter raises a change
 * notification only when the value differs, and LoadType also recomputes LoadModeVisibility. Edits
 * stay in this object until Save copies them back into a function's ModuleInfo.
 */
using System.Collections.Generic;
using System.Windows;
using FENTATIA.Localization;
using FENTATIA.Model.Core.Functions.v2;
using FENTATIA.UI.FunctionManagers.FxSmartLight.Pages.LinkOutputs.ModuleData.Components;
using FENTATIA.UI.Controls;
using Keys = FENTATIA.Localization.Keys.Function.SmartLight.Module.Dimmer;

namespace FENTATIA.UI.FunctionManagers.FxSmartLight.Pages.LinkOutputs.ModuleData.Widup
{
    public class ModuleDataWidupViewModel : BaseViewModel
    {
        private MinMaxViewModel levelMin;
        private MinMaxViewModel levelMax;
        private int _loadType;
        private string loadTypeTxt;
        private int loadMode;
        private string loadModeTxt;
        private int failState;
        private string failStateTxt;
        private MinMaxViewModel failStateTimeout;
        private MinMaxViewModel rampTime;
        private MinMaxViewModel softStart;
        private MinMaxViewModel softStop;
        private bool protectionHw;
        private string protectionHwTxt;
        private bool protectionSw;
        private string protectionSwTxt;
        /// <summary>
        /// Starts Collapsed to match the initial _loadType of 0. When the module's load type is 0,
        /// the LoadType setter returns early and never touches visibility, so this default is what
        /// the view shows.
        /// </summary>
        private Visibility loadModeVisibility = Visibility.Collapsed;

        public ModuleDataWidupViewModel(FnSmartLight fun)
        {
            #region Combo Box Items

            // Keys 0 to 14 are the codes stored in ModuleInfo.LoadType and bound to the combo box.
            // Codes 6 and above, the Range entries, are the ones that make LoadModeVisibility
            // Visible. Dictionary.Add throws on a repeated key, so each code can be added only
            // once.
            LoadTypeList = new Dictionary<int, string>();
            LoadTypeList.Add(0, (string)Keys.LoadWidup.Rlc);
            LoadTypeList.Add(1, (string)Keys.LoadWidup.Led1);
            LoadTypeList.Add(2, (string)Keys.LoadWidup.Led2);
            LoadTypeList.Add(3, (string)Keys.LoadWidup.Led3);
            LoadTypeList.Add(4, (string)Keys.LoadWidup.Led4);
            LoadTypeList.Add(5, (string)Keys.LoadWidup.Led5);
            LoadTypeList.Add(6, (string)Keys.LoadWidup.Range0);
            LoadTypeList.Add(7, (string)Keys.LoadWidup.Range1);
            LoadTypeList.Add(8, (string)Keys.LoadWidup.Range2);
            LoadTypeList.Add(9, (string)Keys.LoadWidup.Range3);
            LoadTypeList.Add(10, (string)Keys.LoadWidup.Range4);
            LoadTypeList.Add(11, (string)Keys.LoadWidup.Range5);
            LoadTypeList.Add(12, (string)Keys.LoadWidup.Range6);
            LoadTypeList.Add(13, (string)Keys.LoadWidup.Range7);
            LoadTypeList.Add(14, (string)Keys.LoadWidup.Range8);

            // LoadMode codes 0 to 2; this selector only appears when LoadModeVisibility is
            // Visible.
            LoadModeList = new Dictionary<int, string>();
            LoadModeList.Add(0, (string)Keys.LoadMode.Auto);
            LoadModeList.Add(1, (string)Keys.LoadMode.Trailing);
            LoadModeList.Add(2, (string)Keys.LoadMode.Leading);

            // FailState codes 0 to 2 reuse the shared panel combo-box labels rather than
            // module-specific keys.
            FailStateList = new Dictionary<int, string>();
            FailStateList.Add(0, (string)Localization.Keys.PanelComboBox.AlwaysOff);
            FailStateList.Add(1, (string)Localization.Keys.PanelComboBox.AlwaysOn);
            FailStateList.Add(2, (string)Localization.Keys.PanelComboBox.MantainStatus);
            #endregion

            #region MinMaxViewModel
            // Each MinMaxViewModel is built from one ModuleInfo setting, and Save later reads its
            // Val back into that same setting.
            LevelMin = new MinMaxViewModel(fun.ModuleInfo.LevelMin);
            LevelMax = new MinMaxViewModel(fun.ModuleInfo.LevelMax);
            #endregion

            #region Components Str
            // Captions are produced by localizing each setting's LocalizationKey. They are
            // display-only, and Save never writes them back.
            LoadTypeTxt = fun.ModuleInfo.LoadType.LocalizationKey.Localize();
            LoadModeTxt = fun.ModuleInfo.LoadMode.LocalizationKey.Localize();
            FailStateTxt = fun.ModuleInfo.FailState.LocalizationKey.Localize();
            FailStateTimeout = new MinMaxViewModel(fun.ModuleInfo.FailStateTimeout);
            RampTime = new MinMaxViewModel(fun.ModuleInfo.RampTime);
            SoftStart = new MinMaxViewModel(fun.ModuleInfo.SoftStart);
            SoftStop = new MinMaxViewModel(fun.ModuleInfo.SoftStop);
            ProtectionHwTxt = fun.ModuleInfo.ProtectionHw.LocalizationKey.Localize();
            ProtectionSwTxt = fun.ModuleInfo.ProtectionSw.LocalizationKey.Localize();
            #endregion

            #region Val
            // The values are assigned through the property setters after the lists and captions
            // exist, so notifications fire and the LoadType setter computes LoadModeVisibility.
            // For example, a stored load type of 7 makes the load-mode selector Visible, while 3
            // leaves it Collapsed.
            LoadType = fun.ModuleInfo.LoadType.Value;
            LoadMode = fun.ModuleInfo.LoadMode.Value;
            FailState = fun.ModuleInfo.FailState.Value;
            ProtectionHw = fun.ModuleInfo.ProtectionHw.Value;
            ProtectionSw = fun.ModuleInfo.ProtectionSw.Value;
            #endregion
        }

        #region View Variables

        public MinMaxViewModel LevelMin
        {
            get { return levelMin; }
            set
            {
                if (Equals(levelMin, value)) return;
                levelMin = value;
                OnPropertyChanged("LevelMin");
            }
        }

        public MinMaxViewModel LevelMax
        {
            get { return levelMax; }
            set
            {
                if (Equals(levelMax, value)) return;
                levelMax = value;
                OnPropertyChanged("LevelMax");
            }
        }

        /// <summary>
        /// Assigned only in the constructor; the view binds to it as the source of the load-type
        /// choices.
        /// </summary>
        public Dictionary<int, string> LoadTypeList { get; private set; }

        public int LoadType
        {
            get { return _loadType; }
            set
            {
                if (_loadType != value)
                {
                    _loadType = value;
                    OnPropertyChanged("LoadType");
                    // Runs only when the code actually changes. A code of 5 gives Collapsed and 6
                    // gives Visible, because 6 is the first Range entry in LoadTypeList.
                    LoadModeVisibility = LoadType >= 6 ? Visibility.Visible : Visibility.Collapsed;
                }
            }
        }

        public string LoadTypeTxt
        {
            get { return loadTypeTxt; }
            set
            {
                // The ordinal comparison treats two nulls as equal, so clearing an already-null
                // caption raises no notification.
                if (string.Equals(loadTypeTxt, value, System.StringComparison.Ordinal)) return;
                loadTypeTxt = value;
                OnPropertyChanged("LoadTypeTxt");
            }
        }

        /// <summary>
        /// Like LoadTypeList, assigned only in the constructor and used as the source of the
        /// load-mode choices.
        /// </summary>
        public Dictionary<int, string> LoadModeList { get; private set; }

        public int LoadMode
        {
            get { return loadMode; }
            set
            {
                if (loadMode == value) return;
                loadMode = value;
                OnPropertyChanged("LoadMode");
            }
        }

        public string LoadModeTxt
        {
            get { return loadModeTxt; }
            set
            {
                if (string.Equals(loadModeTxt, value, System.StringComparison.Ordinal)) return;
                loadModeTxt = value;
                OnPropertyChanged("LoadModeTxt");
            }
        }

        /// <summary>
        /// Assigned only in the constructor and used as the source of the fail-state choices.
        /// </summary>
        public Dictionary<int, string> FailStateList { get; private set; }

        public int FailState
        {
            get { return failState; }
            set
            {
                if (failState == value) return;
                failState = value;
                OnPropertyChanged("FailState");
            }
        }

        public string FailStateTxt
        {
            get { return failStateTxt; }
            set
            {
                if (string.Equals(failStateTxt, value, System.StringComparison.Ordinal)) return;
                failStateTxt = value;
                OnPropertyChanged("FailStateTxt");
            }
        }

        public MinMaxViewModel FailStateTimeout
        {
            get { return failStateTimeout; }
            set
            {
                if (Equals(failStateTimeout, value)) return;
                failStateTimeout = value;
                OnPropertyChanged("FailStateTimeout");
            }
        }

        public MinMaxViewModel RampTime
        {
            get { return rampTime; }
            set
            {
                if (Equals(rampTime, value)) return;
                rampTime = value;
                OnPropertyChanged("RampTime");
            }
        }

        public MinMaxViewModel SoftStart
        {
            get { return softStart; }
            set
            {
                if (Equals(softStart, value)) return;
                softStart = value;
                OnPropertyChanged("SoftStart");
            }
        }

        public MinMaxViewModel SoftStop
        {
            get { return softStop; }
            set
            {
                if (Equals(softStop, value)) return;
                softStop = value;
                OnPropertyChanged("SoftStop");
            }
        }

        public bool ProtectionHw
        {
            get { return protectionHw; }
            set
            {
                if (protectionHw == value) return;
                protectionHw = value;
                OnPropertyChanged("ProtectionHw");
            }
        }

        public string ProtectionHwTxt
        {
            get { return protectionHwTxt; }
            set
            {
                if (string.Equals(protectionHwTxt, value, System.StringComparison.Ordinal)) return;
                protectionHwTxt = value;
                OnPropertyChanged("ProtectionHwTxt");
            }
        }

        public bool ProtectionSw
        {
            get { return protectionSw; }
            set
            {
                if (protectionSw == value) return;
                protectionSw = value;
                OnPropertyChanged("ProtectionSw");
            }
        }

        public string ProtectionSwTxt
        {
            get { return protectionSwTxt; }
            set
            {
                if (string.Equals(protectionSwTxt, value, System.StringComparison.Ordinal)) return;
                protectionSwTxt = value;
                OnPropertyChanged("ProtectionSwTxt");
            }
        }

        /// <summary>
        /// Salvataggio delle variabili della vista.
        /// </summary>
        /// <param name="fun"></param>
        public void Save(FnSmartLight fun)
        {
            // A null function makes Save a no-op. Otherwise Save needs all six MinMaxViewModel
            // properties to be non-null, because it reads Val from each of them.
            if (fun == null) return;

            // Writes to whichever function is passed in, which does not have to be the one given
            // to the constructor. Codes go back as stored integers, not as their localized labels.
            fun.ModuleInfo.LoadType.Value = LoadType;
            fun.ModuleInfo.LoadMode.Value = LoadMode;
            fun.ModuleInfo.FailState.Value = FailState;

            // FailStateTimeout is shown and edited and is written back here with the other values.
            fun.ModuleInfo.FailStateTimeout.Value = FailStateTimeout.Val;
            // The min/max wrappers hand back their edited Val, and each value goes to the
            // ModuleInfo setting it was built from.
            fun.ModuleInfo.LevelMin.Value = LevelMin.Val;
            fun.ModuleInfo.LevelMax.Value = LevelMax.Val;
            fun.ModuleInfo.RampTime.Value = RampTime.Val;
            fun.ModuleInfo.SoftStart.Value = SoftStart.Val;
            fun.ModuleInfo.SoftStop.Value = SoftStop.Val;
            fun.ModuleInfo.ProtectionHw.Value = ProtectionHw;
            fun.ModuleInfo.ProtectionSw.Value = ProtectionSw;
        }

        /// <summary>
        /// Driven by the LoadType setter, which sets it to Visible for codes 6 and above; the
        /// setter raises a notification only on a change.
        /// </summary>
        public Visibility LoadModeVisibility
        {
            get { return loadModeVisibility; }
            set
            {
                if (loadModeVisibility == value) return;
                loadModeVisibility = value;
                OnPropertyChanged("LoadModeVisibility");
            }
        }
        #endregion
    }
}
