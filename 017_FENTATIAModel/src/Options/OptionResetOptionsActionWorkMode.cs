using System;
using System.Collections.Generic;
using System.Globalization;
using FENTATIA.Model.Common;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Interfaces;

namespace FENTATIA.Model.Options
{
    /// <summary>
    /// What a reset input of an analogue output does on its rising and falling edge: nothing, reset
    /// to 0 (minimum) or reset to 100 (maximum). Both edges start at NoAction. InitData fills the
    /// choices the editor lists.
    /// </summary>
    [Serializable]
    public class OptionResetOptionsActionWorkMode : Option
    {
        private ResetOptions _rising = ResetOptions.NoAction;
        private ResetOptions _falling = ResetOptions.NoAction;

        public OptionResetOptionsActionWorkMode() : base(OptionFamilies.Signal_ResetOptionsActionWorkMode) { }

        public OptionResetOptionsActionWorkMode(IElement owner) : base(OptionFamilies.Signal_ResetOptionsActionWorkMode, owner) { }

        /// <summary>
        /// The rising edge actions with their display texts; empty until InitData.
        /// </summary>
        public Dictionary<ResetOptions, string> DicRisingEdgeOptions { get; } = new Dictionary<ResetOptions, string>();

        /// <summary>
        /// The falling edge actions with their display texts; empty until InitData.
        /// </summary>
        public Dictionary<ResetOptions, string> DicFallingEdgeOptions { get; } = new Dictionary<ResetOptions, string>();

        public ResetOptions SelectedRisingEdgeOptions
        {
            get { return _rising; }
            set { if (_rising == value) return; _rising = value; OnPropertyChanged(nameof(SelectedRisingEdgeOptions)); }
        }

        public ResetOptions SelectedFallingEdgeOptions
        {
            get { return _falling; }
            set { if (_falling == value) return; _falling = value; OnPropertyChanged(nameof(SelectedFallingEdgeOptions)); }
        }

        /// <summary>
        /// (Re)builds the choices in the current language. The selections are kept.
        /// </summary>
        public void InitData()
        {
            foreach (var choices in new[] { DicRisingEdgeOptions, DicFallingEdgeOptions })
            {
                choices.Clear();
                choices.Add(ResetOptions.NoAction, ModelLabels.NoAction.Localize());
                choices.Add(ResetOptions.Reset0, ModelLabels.Reset0.Localize());
                choices.Add(ResetOptions.Reset100, ModelLabels.Reset100.Localize());
            }
        }

        public override void Reset()
        {
            SelectedRisingEdgeOptions = ResetOptions.NoAction;
            SelectedFallingEdgeOptions = ResetOptions.NoAction;
        }

        public override string GetAsTag()
        {
            return InternalSerializationHelper.GetAsTag(OptionFamily,
                ((int)SelectedRisingEdgeOptions).ToString(CultureInfo.InvariantCulture) + "," +
                ((int)SelectedFallingEdgeOptions).ToString(CultureInfo.InvariantCulture));
        }
    }
}
