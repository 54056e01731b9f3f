using System;
using System.Collections.Generic;
using System.Globalization;
using FENTATIA.Model.Common;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Interfaces;

namespace FENTATIA.Model.Options
{
    /// <summary>
    /// The kinds of output a PID function can drive. Default is the only kind the files name.
    /// </summary>
    public enum AvailablesOutput
    {
        Default
    }

    /// <summary>
    /// The connected output type of a PID output signal (FnMathAnalogue001 adds it to its analogue
    /// and motor outputs): one choice of AvailablesOutput, Default for a new option.
    /// </summary>
    [Serializable]
    public class OptionConnectedOutputTypePid : Option
    {
        private AvailablesOutput _selectedOption = AvailablesOutput.Default;

        public OptionConnectedOutputTypePid() : base(OptionFamilies.Signal_ConnectedOutputTypePidWorkMode) { }

        public OptionConnectedOutputTypePid(IElement owner) : base(OptionFamilies.Signal_ConnectedOutputTypePidWorkMode, owner) { }

        /// <summary>
        /// The choices with their display texts.
        /// </summary>
        public Dictionary<AvailablesOutput, string> DicOptions { get; } = new Dictionary<AvailablesOutput, string>
        {
            { AvailablesOutput.Default, AvailablesOutput.Default.ToString() }
        };

        public AvailablesOutput SelectedOption
        {
            get { return _selectedOption; }
            set
            {
                if (_selectedOption == value)
                    return;
                _selectedOption = value;
                OnPropertyChanged(nameof(SelectedOption));
            }
        }

        public override void Reset()
        {
            SelectedOption = AvailablesOutput.Default;
        }

        public override string GetAsTag()
        {
            return InternalSerializationHelper.GetAsTag(OptionFamily,
                ((int)SelectedOption).ToString(CultureInfo.InvariantCulture));
        }
    }
}
