/*
 * Holds one editable warning row for a bit of a digital variable and turns it into a DriverLabel
 * for the model; each setter raises a change notification only when the value really changes.
 */
using System;
using FENTATIA.Extensions;
using FENTATIA.ObjectModel.ModbusDriverEditor.Common;
using FENTATIA.ObjectModel.ModbusDriverEditor.Models;

namespace FENTATIA.UI.Controls.ModbusDriverEditor.PanelVariable
{
    /// <summary>
    /// One translation row of a digital variable's warning: the bit it belongs to (DrvVar,
    /// DigitPos, AlarmLabel) and the warning text in one language.
    /// </summary>
    public class RowDigitalWarnViewModel : BaseViewModel
    {
        private readonly UcPanelVariableDigitalViewModel _vm;

        public RowDigitalWarnViewModel(UcPanelVariableDigitalViewModel vm, DriverVar drvVar)
        {
            _vm = vm;
            DrvVar = drvVar;
        }

        public DriverVar DrvVar { get; }

        private string _alarmLabel;
        public string AlarmLabel
        {
            get => _alarmLabel;
            set
            {
                // The comparison is ordinal and case-sensitive, so changing "Alarm" to "alarm"
                // counts as a change and notifies, while assigning the same text again raises
                // nothing.
                if (string.Equals(_alarmLabel, value, StringComparison.Ordinal)) return;
                _alarmLabel = value;
                OnPropertyChanged(nameof(AlarmLabel));
            }
        }

        private int _digitPos;
        public int DigitPos
        {
            get => _digitPos;
            set
            {
                if (_digitPos == value) return;
                _digitPos = value;
                OnPropertyChanged(nameof(DigitPos));
            }
        }

        private FentatiaDriverLanguageType _driverLanguage;
        public FentatiaDriverLanguageType DriverLanguage
        {
            get => _driverLanguage;
            set
            {
                if (_driverLanguage == value) return;
                _driverLanguage = value;
                OnPropertyChanged(nameof(DriverLanguage));
            }
        }

        private string _alarmDescription;
        public string AlarmDescription
        {
            get => _alarmDescription;
            set
            {
                if (string.Equals(_alarmDescription, value, StringComparison.Ordinal)) return;
                _alarmDescription = value;
                OnPropertyChanged(nameof(AlarmDescription));
            }
        }

        /// <summary>
        /// The row as the model's warning label: its language and text at the bit position.
        /// </summary>
        public DriverLabel GetDriverWarnLabel()
        {
            // Each call builds a new DriverLabel from the current values, so later edits to the
            // row do not reach a label already returned. Lang holds the string that GetDescription
            // gives for the enum value, not the member name, and DigitPos is passed through with
            // no range check.
            return new DriverLabel(DigitPos, AlarmDescription) { Lang = DriverLanguage.GetDescription() };
        }
    }
}
