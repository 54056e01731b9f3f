/*
 * Edits the frequency of a UwpM option. OnLoad caches the option and gets the frequency map,
 * caption and tooltip text from UwpM's static helpers. OnUndo copies the stored frequency into
 * Frequency, and OnSave writes it back to the option.
 */
using System.Collections.Generic;
using System.Windows;
using FENTATIA.Assets;
using FENTATIA.ObjectModel.OptionModels.Modules.Lora.UwpM;

namespace FENTATIA.UI.PanelEditors.Global.Module.Lora
{
    public class UwpmViewModel : GlobalPanelBaseSinViewModel
    {
        private UwpM _opt;

        private IDictionary<int, string> _frequencyMap;
        private int _frequency;
        private string _frequencyTxt;
        private string _tooltipTxt;
        public IDictionary<int, string> FrequencyMap { get => _frequencyMap; set => SetClassField(ref _frequencyMap, value, nameof(FrequencyMap)); }
        /// <summary>
        /// Frequency is an int, so it uses SetStructField, while the reference-typed properties use
        /// SetClassField.
        /// </summary>
        public int Frequency { get => _frequency; set => SetStructField(ref _frequency, value, nameof(Frequency)); }
        public string FrequencyTxt { get => _frequencyTxt; set => SetClassField(ref _frequencyTxt, value, nameof(FrequencyTxt)); }
        public string TooltipTxt { get => _tooltipTxt; set => SetClassField(ref _tooltipTxt, value, nameof(TooltipTxt)); }




        protected override void OnLoad()
        {
            _opt = Option as UwpM;
            // If the option is not a UwpM, the map, caption and tooltip stay unset and OnUndo
            // leaves Frequency unchanged.
            if (_opt == null) return;

            FrequencyMap = UwpM.GetFrequencyMap(_opt);
            FrequencyTxt = _opt.Frequency.LocalizationKey.Localize(null);
            TooltipTxt=UwpM.GetFrequencyMessage(_opt);
            

        }
        protected override void OnUndo()
        {
            if (_opt == null) return;
            Frequency = _opt.Frequency.Value;
        }

        protected override void OnDefault()
        {
        }

        protected override void OnCopyFrom(IGlobalEditorPanel gp)
        {
        }

        protected override void OnSave()
        {
            _opt.Frequency.Value = Frequency;

        }
    }
}
