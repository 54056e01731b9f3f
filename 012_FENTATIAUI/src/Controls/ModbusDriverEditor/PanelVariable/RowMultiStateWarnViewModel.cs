/*
 * Holds one warning row of a multi-state variable, plus an equality comparer that treats rows with
 * the same state value and language as one warning, whatever their text. The rows notify bindings
 * only on real changes, and the comparer lets LINQ's Distinct or a HashSet keep one row per state
 * and language.
 */
using System;
using System.Collections.Generic;
using FENTATIA.ObjectModel.ModbusDriverEditor.Common;
using FENTATIA.ObjectModel.ModbusDriverEditor.Models;

namespace FENTATIA.UI.Controls.ModbusDriverEditor.PanelVariable
{
    /// <summary>
    /// One row of a multi-state variable's warnings: the state value and its text in one language.
    /// </summary>
    public class RowMultiStateWarnViewModel : BaseViewModel
    {
        private readonly UcPanelVariableMultiStateViewModel _vm;

        public RowMultiStateWarnViewModel(UcPanelVariableMultiStateViewModel vm, DriverVar drvVar)
        {
            _vm = vm;
            DrvVar = drvVar;
        }

        public DriverVar DrvVar { get; }

        private int _multiStateValue;
        public int MultiStateValue
        {
            get => _multiStateValue;
            set
            {
                if (_multiStateValue == value) return;
                _multiStateValue = value;
                OnPropertyChanged(nameof(MultiStateValue));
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
                // The comparison is ordinal, so a change of letter case alone still counts as a
                // new description and notifies.
                if (string.Equals(_alarmDescription, value, StringComparison.Ordinal)) return;
                _alarmDescription = value;
                OnPropertyChanged(nameof(AlarmDescription));
            }
        }
    }

    /// <summary>
    /// Two rows are the same warning when they have the same state value and language; the first
    /// one wins when the rows are written back.
    /// </summary>
    public class RowMultiStateWarnEqualityComparer : IEqualityComparer<RowMultiStateWarnViewModel>
    {
        public bool Equals(RowMultiStateWarnViewModel x, RowMultiStateWarnViewModel y)
        {
            // Two nulls count as equal through the reference check, and one null against a row is
            // unequal. AlarmDescription is left out, so two rows for state 2 in the same language
            // but with different texts are duplicates.
            if (ReferenceEquals(x, y)) return true;
            if (x == null || y == null) return false;
            return x.MultiStateValue == y.MultiStateValue && x.DriverLanguage == y.DriverLanguage;
        }

        public int GetHashCode(RowMultiStateWarnViewModel obj)
        {
            // The hash is built only from the two fields that Equals compares, so equal rows
            // always hash alike. XOR can make different pairs collide, which costs lookup speed
            // but not correctness. A null row throws here.
            return obj.MultiStateValue.GetHashCode() ^ obj.DriverLanguage.GetHashCode();
        }
    }
}
