/*
 * Wraps one CalculationFrame as a bindable row for a row-group panel. The constructor copies the
 * frame's name, priority, start address, length, frame type, phase id and variable string into the
 * row's own fields, and keeps the frame itself in FrameData. Each setter stores a value and raises
 * PropertyChanged only when it differs from the current one, with strings compared ordinally, so
 * setting the same value twice notifies once. These setters change only the row's copies; nothing
 * shown writes them back into FrameData.
 */
using FENTATIA.UI.Controls;
using FENTATIA.ObjectModel.ModbusDriverEditor.Models;

namespace FENTATIA.UI.ModuleManager.DriverEditor.Panels.RowGroup
{
    public class FrameRow : BaseViewModel
    {
        private PanelRowGroupViewModel _vm;
        private string _Name;
        private int _Priority;
        private int _StartAddress;
        private int _Length;
        private int _FrameType;
        private int _PhaseId;
        private string _VarString;
        private CalculationFrame _FrameData;

        /// <summary>
        /// The copies go through the public setters, so each value that differs from the field's
        /// default raises PropertyChanged during construction. The frame is read with no null
        /// check, so a null frame throws NullReferenceException.
        /// </summary>
        public FrameRow(CalculationFrame frame, PanelRowGroupViewModel vm)
        {
            _vm = vm;
            Name = frame.Name;
            Priority = frame.Priority;
            StartAddress = frame.StartAddress;
            Length = frame.Length;
            FrameType = frame.FrameType;
            PhaseId = frame.PhaseId;
            VarString = frame.VarsStr;
            FrameData = frame;
        }

        public string Name
        {
            get { return _Name; }
            set
            {
                // The comparison is ordinal, so a change in case alone, such as "Frame" to
                // "frame", counts as a change and notifies.
                if (string.Equals(_Name, value, System.StringComparison.Ordinal)) { return; }
                _Name = value;
                OnPropertyChanged("Name");
            }
        }

        public int Priority
        {
            get { return _Priority; }
            set
            {
                if (_Priority == value) { return; }
                _Priority = value;
                OnPropertyChanged("Priority");
            }
        }

        public int StartAddress
        {
            get { return _StartAddress; }
            set
            {
                if (_StartAddress == value) { return; }
                _StartAddress = value;
                OnPropertyChanged("StartAddress");
            }
        }

        public int Length
        {
            get { return _Length; }
            set
            {
                if (_Length == value) { return; }
                _Length = value;
                OnPropertyChanged("Length");
            }
        }
        public int FrameType
        {
            get { return _FrameType; }
            set
            {
                if (_FrameType == value) { return; }
                _FrameType = value;
                OnPropertyChanged("FrameType");
            }
        }

        public int PhaseId
        {
            get { return _PhaseId; }
            set
            {
                if (_PhaseId == value) { return; }
                _PhaseId = value;
                OnPropertyChanged("PhaseId");
            }
        }

        public string VarString
        {
            get { return _VarString; }
            set
            {
                if (string.Equals(_VarString, value, System.StringComparison.Ordinal)) { return; }
                _VarString = value;
                OnPropertyChanged("VarString");
            }
        }

        /// <summary>
        /// Holds the source frame by reference. Within this class only the constructor assigns it,
        /// through the private setter, and Equals skips the notification if the same frame is set
        /// again.
        /// </summary>
        public CalculationFrame FrameData
        {
            get { return _FrameData; }
            private set
            {
                if (Equals(_FrameData, value)) { return; }
                _FrameData = value;
                OnPropertyChanged("FrameData");
            }
        }
    }
}
