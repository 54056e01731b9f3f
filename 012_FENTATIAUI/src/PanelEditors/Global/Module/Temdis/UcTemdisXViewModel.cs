/*
 * Edits the three Temdis X configuration words as a set of display options. LoadOption unpacks the
 * Config0, Config1 and Config2 bit flags into bound bool and choice-index properties, and OnSave
 * packs those properties back into fresh words. OnLoad must run first to capture the TemdisX
 * option, because undo, default and save do nothing while it is null. Undo and default only reload
 * the properties from the stored values or defaults, and nothing reaches the option until OnSave.
 * Changes to CanEditSp or EnableManualSp call UpdateVisibility, and OnUpdateVisibility shows the
 * resolution choice when either is on.
 */
using OptionResolution= FENTATIA.Localization.Keys.Module.Properties.Global.Temdis.Resolution;
using OptionBackLight = FENTATIA.Localization.Keys.Module.Properties.Global.Temdis.BackLight;
using Intensity = FENTATIA.Localization.Keys.Module.Properties.Global.Intensity;
using ShowText = FENTATIA.Localization.Keys.Module.Properties.Global.Temdis.ShowText;
using ShowTaux = FENTATIA.Localization.Keys.Module.Properties.Global.Temdis.ShowTaux;
using Word_2 = FENTATIA.ObjectModel.OptionModels.Modules.Temdis.TemdisX.Word2Enum;
using Word_1 = FENTATIA.ObjectModel.OptionModels.Modules.Temdis.TemdisX.Word1Enum;
using Word_0 = FENTATIA.ObjectModel.OptionModels.Modules.Temdis.TemdisX.Word0Enum;
using System.Collections.Generic;
using System.Windows;
using FENTATIA.ObjectModel.OptionModels.Modules.Temdis;
namespace FENTATIA.UI.PanelEditors.Global.Module.Temdis
{
    public class UcTemdisXViewModel : GlobalPanelBaseSinViewModel
    {
        /// <summary>
        /// Captured in OnLoad; null when the base Option is not a TemdisX.
        /// </summary>
        private TemdisX _opt;

        private bool _CanSelectSp;
        private bool _CanEditSp;
        private bool _EnableManualSp;
        private IDictionary<int, string> _ResolutionList;
        private int _Resolution;
        private Visibility _ResolutionVisibility;
        private bool _GuideLight;
        private IDictionary<int, string> _BackLightList;
        private int _BackLight;
        private IDictionary<int, string> _BrightnessList;
        private int _Brightness;
        private IDictionary<int, string> _ShowAuxList;
        private int _ShowAux;
        private IDictionary<int, string> _ShowExtList;
        private int _ShowExt;

        public UcTemdisXViewModel()
        {
            // Each dictionary maps the index held by the matching property to its localized label,
            // so ResolutionList and ShowExtList offer 0 and 1, and the Aux, BackLight and
            // Brightness lists offer 0 to 2.
            ResolutionList = new Dictionary<int, string>();
            ResolutionList.Add(0, OptionResolution.S0.Localize());
            ResolutionList.Add(1, OptionResolution.S1.Localize());

            ShowExtList = new Dictionary<int, string>();
            ShowExtList.Add(0, ShowText.S0.Localize());
            ShowExtList.Add(1, ShowText.S1.Localize());

            ShowAuxList = new Dictionary<int, string>();
            ShowAuxList.Add(0, ShowTaux.S0.Localize());
            ShowAuxList.Add(1, ShowTaux.S1.Localize());
            ShowAuxList.Add(2, ShowTaux.S2.Localize());

            BackLightList = new Dictionary<int, string>();
            BackLightList.Add(0, OptionBackLight.S0.Localize());
            BackLightList.Add(1, OptionBackLight.S1.Localize());
            BackLightList.Add(2, OptionBackLight.S2.Localize());

            BrightnessList = new Dictionary<int, string>();
            BrightnessList.Add(0, Intensity.S0.Localize());
            BrightnessList.Add(1, Intensity.S1.Localize());
            BrightnessList.Add(2, Intensity.S2.Localize());

        }
        protected override void OnLoad()
        {
            _opt = Option as TemdisX;
        }

        protected override void OnUndo()
        {
            if (_opt == null) return;
            // Reverts to the values last saved in the option without writing anything back.
            LoadOption(_opt.Config0.Value, _opt.Config1.Value, _opt.Config2.Value);
        }

        protected override void OnDefault()
        {
            if(_opt==null) return;
            // Shows the option defaults in the editor; they stay unsaved until OnSave.
            LoadOption(_opt.Config0.Default,_opt.Config1.Default,_opt.Config2.Default);
        }

        protected override void OnCopyFrom(IGlobalEditorPanel gp)
        {
            // Copies only from another Temdis X panel; any other panel type is ignored.
            var vm =gp.GetViewModel() as UcTemdisXViewModel;
            if(vm==null)return;
            // Properties are copied directly rather than through the config words, and the
            // CanEditSp and EnableManualSp setters refresh ResolutionVisibility when their values
            // change.
            CanSelectSp = vm.CanSelectSp;
            CanEditSp = vm.CanEditSp;
            EnableManualSp = vm.EnableManualSp;
            Resolution = vm.Resolution;
            GuideLight = vm.GuideLight;
            BackLight = vm.BackLight;
            Brightness=vm.Brightness;
            ShowAux = vm.ShowAux;
            ShowExt = vm.ShowExt;
        }

        private void LoadOption(int c0, int c1, int c2)
        {
            // The ints are cast to the flag enums without range checks, and bits not tested below
            // leave the properties untouched.
            var w0 = (Word_0)c0;
            var w1 = (Word_1)c1;
            var w2 = (Word_2)c2;
            CanSelectSp = w2.HasFlag(Word_2.ShowSp);
            CanEditSp = w1.HasFlag(Word_1.UseDisp);
            EnableManualSp = w1.HasFlag(Word_1.ModeManual);
            // Either resolution bit maps to index 1, so a word saved with Resolution 2, which sets
            // both bits, reads back as 1.
            Resolution = w1.HasFlag(Word_1.ResolutSquare) || w1.HasFlag(Word_1.ResolutHigh) ? 1 : 0;
            // GuideLight and BackLight share the BackLightAuto bit: with BackLightAuto and
            // BackLight both set, GuideLight is true and BackLight is 2; with BackLightAuto alone,
            // BackLight is 1; without it, GuideLight is false and BackLight is 0.
            GuideLight = w1.HasFlag(Word_1.BackLightAuto);
            BackLight = w1.HasFlag(Word_1.BackLightAuto) ? (w1.HasFlag(Word_1.BackLight) ? 2 : 1) : 0;
            // Intensity2 counts only alongside Intensity1: both give 2, Intensity1 alone gives 1,
            // and Intensity2 alone gives 0.
            Brightness = w0.HasFlag(Word_0.Intensity1) ? (w0.HasFlag(Word_0.Intensity2) ? 2:1) : 0;
            // AutoSpScreen in word 2 raises ShowAux to 2 only when ShowExtended is set in word 1;
            // by itself it gives 0.
            ShowAux = w1.HasFlag(Word_1.ShowExtended) ? (w2.HasFlag(Word_2.AutoSpScreen) ? 2 : 1) : 0;
            ShowExt = w1.HasFlag(Word_1.ShowStandard) ? 1 : 0;
        }

        protected override void OnSave()
        {
            if (_opt == null) return;
            // All three words are rebuilt from zero, so any bit not produced by these properties
            // is cleared on save.
            Word_0 w0 = 0;
            Word_1 w1 = 0;
            Word_2 w2 = 0;
            w2 |= CanSelectSp ? Word_2.ShowSp : 0;
            w1 |= CanEditSp ? Word_1.UseDisp : 0;
            w1 |= EnableManualSp ? Word_1.ModeManual : 0;
            // Index values outside the listed cases fall through every switch and add no bits.
            switch (Resolution)
            {
                case 0:
                    break;
                case 1:
                    w1 |= Word_1.ResolutSquare;
                    break;
                case 2:
                    w1 |= Word_1.ResolutSquare;
                    w1 |= Word_1.ResolutHigh;
                    break;
            }

            // GuideLight true sets BackLightAuto even when BackLight is 0, so that pair reloads as
            // BackLight 1.
            w1 |= GuideLight ? Word_1.BackLightAuto : 0;

            switch (BackLight)
            {
                case 0:
                    break;
                case 1:
                    w1 |= Word_1.BackLightAuto;
                    break;
                case 2:
                    w1 |= Word_1.BackLightAuto;
                    w1 |= Word_1.BackLight;
                    break;
            }

            switch (Brightness)
            {
                case 0:
                    break;
                case 1:
                    w0 |= Word_0.Intensity1;
                    break;
                case 2:
                    w0 |= Word_0.Intensity1;
                    w0 |= Word_0.Intensity2;
                    break;
            }
            // ShowAux 2 sets bits in two words: ShowExtended in word 1 and AutoSpScreen in word 2.
            switch (ShowAux)
            {
                case 0:
                    break;
                case 1:
                    w1 |= Word_1.ShowExtended;
                    break;
                case 2:
                    w1 |= Word_1.ShowExtended;
                    w2 |= Word_2.AutoSpScreen;
                    break;
            }

            switch (ShowExt)
            {
                case 0:
                    break;
                case 1:
                    w1 |= Word_1.ShowStandard;
                    break;
            }

            // This is the only place the editor writes to the option, and it writes all three
            // words together.
            _opt.Config0.Value = (int)w0;
            _opt.Config1.Value = (int)w1;
            _opt.Config2.Value = (int)w2;
        }

        /// <summary>
        /// Reports manual mode to the base class straight from the ModeManual flag property.
        /// </summary>
        protected override bool OnGetManual()
        {
            return EnableManualSp;
        }

        protected override void OnUpdateVisibility()
        {
            // The resolution choice is visible when CanEditSp or EnableManualSp is on, and
            // collapsed otherwise.
            ResolutionVisibility = CanEditSp ||EnableManualSp ? Visibility.Visible : Visibility.Collapsed;
        }


        public bool CanSelectSp
        {
            get => _CanSelectSp;
            set
            {
                if (_CanSelectSp == value) return;
                _CanSelectSp = value;
                OnPropertyChanged(nameof(CanSelectSp));
            }
        }

        public bool CanEditSp
        {
            get => _CanEditSp;
            set
            {
                if (_CanEditSp == value) return;
                _CanEditSp = value;
                OnPropertyChanged(nameof(CanEditSp));
                // Only a real change reaches this refresh, because an unchanged value returns
                // early.
                UpdateVisibility();
            }
        }

        public bool EnableManualSp
        {
            get => _EnableManualSp;
            set
            {
                if (_EnableManualSp == value) return;
                _EnableManualSp = value;
                OnPropertyChanged(nameof(EnableManualSp));
                UpdateVisibility();

            }
        }

        public IDictionary<int, string> ResolutionList
        {
            get => _ResolutionList;
            set
            {
                // Dictionaries compare by reference here, so assigning a new dictionary with the
                // same entries still raises PropertyChanged.
                if (Equals(_ResolutionList, value)) return;
                _ResolutionList = value;
                OnPropertyChanged(nameof(ResolutionList));
            }
        }

        public int Resolution
        {
            get => _Resolution;
            set
            {
                // Any int is stored without a range check and is later handled by the switch in
                // OnSave.
                if (_Resolution == value) return;
                _Resolution = value;
                OnPropertyChanged(nameof(Resolution));
            }
        }

        public Visibility ResolutionVisibility
        {
            get => _ResolutionVisibility;
            set
            {
                if (_ResolutionVisibility == value) return;
                _ResolutionVisibility = value;
                OnPropertyChanged(nameof(ResolutionVisibility));
            }
        }

        public bool GuideLight
        {
            get => _GuideLight;
            set
            {
                if (_GuideLight == value) return;
                _GuideLight = value;
                OnPropertyChanged(nameof(GuideLight));
            }
        }

        public IDictionary<int, string> BackLightList
        {
            get => _BackLightList;
            set
            {
                if (Equals(_BackLightList, value)) return;
                _BackLightList = value;
                OnPropertyChanged(nameof(BackLightList));
            }
        }

        public int BackLight
        {
            get => _BackLight;
            set
            {
                if (_BackLight == value) return;
                _BackLight = value;
                OnPropertyChanged(nameof(BackLight));
            }
        }

        public IDictionary<int, string> BrightnessList
        {
            get => _BrightnessList;
            set
            {
                if (Equals(_BrightnessList, value)) return;
                _BrightnessList = value;
                OnPropertyChanged(nameof(BrightnessList));
            }
        }

        public int Brightness
        {
            get => _Brightness;
            set
            {
                if (_Brightness == value) return;
                _Brightness = value;
                OnPropertyChanged(nameof(Brightness));
            }
        }

        public IDictionary<int, string> ShowAuxList
        {
            get => _ShowAuxList;
            set
            {
                if (Equals(_ShowAuxList, value)) return;
                _ShowAuxList = value;
                OnPropertyChanged(nameof(ShowAuxList));
            }
        }

        public int ShowAux
        {
            get => _ShowAux;
            set
            {
                if (_ShowAux == value) return;
                _ShowAux = value;
                OnPropertyChanged(nameof(ShowAux));
            }
        }

        public IDictionary<int, string> ShowExtList
        {
            get => _ShowExtList;
            set
            {
                if (Equals(_ShowExtList, value)) return;
                _ShowExtList = value;
                OnPropertyChanged(nameof(ShowExtList));
            }
        }

        public int ShowExt
        {
            get => _ShowExt;
            set
            {
                if (_ShowExt == value) return;
                _ShowExt = value;
                OnPropertyChanged(nameof(ShowExt));
            }
        }
    }
}
