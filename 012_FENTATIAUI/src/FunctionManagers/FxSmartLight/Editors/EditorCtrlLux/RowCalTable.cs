/*
 * Holds one row of a lux calibration table: a reference value, a measured value and a level, plus
 * check and calibration state. Edits report back to the owning EditorCtrlLuxViewModel. Changing
 * Level or Reference calls SendCalCmd with this row, and changing Checked calls CheckChecked.
 * CalOn switches the row between a calibration view and a set view through two visibility
 * properties, and it saves and restores the measured value in LuxRoom.
 */
namespace FENTATIA.UI.FunctionManagers.FxSmartLight.Editors.EditorCtrlLux
{
    using System.Windows;

    public class RowCalTable : Controls.BaseViewModel
    {
        /// <summary>
        /// The owning editor may be null. In that case property changes only raise notifications
        /// and nothing is sent.
        /// </summary>
        private EditorCtrlLuxViewModel _vm;

        private int _index;

        private int _level;

        private int _measure;

        private int _reference;

        /// <summary>
        /// _vm is assigned first, so the Reference and Level setters in the constructor already
        /// call SendCalCmd whenever a value differs from 0. For example, reference 100, measure 40
        /// and level 0 give one call, from Reference, because Level equals its default and
        /// Measure's setter never calls the editor.
        /// </summary>
        public RowCalTable(int reference, int measure, int level, EditorCtrlLuxViewModel vm)
        {
            _vm = vm;
            Reference = reference;
            Measure = measure;
            Level = level;
        }

        /// <summary>
        /// The constructor does not set Index, so it stays 0 until someone assigns it.
        /// </summary>
        public int Index
        {
            get => _index;
            set
            {
                if (_index == value) return;
                _index = value;
                OnPropertyChanged(nameof(Index));
            }
        }

        public int Level
        {
            get => _level;
            set
            {
                if (_level != value)
                {
                    _level = value;
                    OnPropertyChanged(nameof(Level));
                    _vm?.SendCalCmd(this);
                }
            }
        }

        public int Measure
        {
            get => _measure;
            set
            {
                if (_measure == value) return;
                _measure = value;
                OnPropertyChanged(nameof(Measure));
            }
        }

        public int Reference
        {
            get => _reference;
            set
            {
                if (_reference != value)
                {
                    _reference = value;
                    OnPropertyChanged(nameof(Reference));
                    _vm?.SendCalCmd(this);
                }
            }
        }

        private bool _checked;
        public bool Checked
        {
            get => _checked;
            set
            {
                if (_checked != value)
                {
                    _checked = value;
                    OnPropertyChanged(nameof(Checked));
                    _vm?.CheckChecked(this);
                }
            }
        }

        private bool _calOn;
        public bool CalOn
        {
            get => _calOn;
            set
            {
                if (_calOn != value)
                {
                    _calOn = value;
                    // CalOff is computed from CalOn, so its change has to be raised explicitly
                    // here.
                    OnPropertyChanged(nameof(CalOff));
                    OnPropertyChanged(nameof(CalOn));
                    // The two visibilities are always opposite: calibration controls show while
                    // CalOn is true, and set controls show otherwise.
                    CalVisibility = CalOn ? Visibility.Visible : Visibility.Collapsed;
                    SetVisibility = !CalOn ? Visibility.Visible : Visibility.Collapsed;

                    // Turning calibration on stores Measure in LuxRoom, and turning it off
                    // restores Measure from LuxRoom. For example, if Measure is 250 when CalOn is
                    // set and is later changed to 300, switching off brings it back to 250.
                    if (CalOn)
                    {
                        // save lux value read from room
                        LuxRoom = Measure;
                    }
                    else
                    {
                        // reset lux value with room read
                        Measure = LuxRoom;
                    }
                }
            }
        }

        public bool CalOff => !CalOn;


        private int _luxRoom;
        public int LuxRoom
        {
            get => _luxRoom;
            set
            {
                if (_luxRoom == value) return;
                _luxRoom = value;
                OnPropertyChanged(nameof(LuxRoom));
            }
        }

        /// <summary>
        /// The starting values of the two visibilities match CalOn being false.
        /// </summary>
        private Visibility _calVisibility = Visibility.Collapsed;
        public Visibility CalVisibility
        {
            get => _calVisibility;
            set
            {
                if (_calVisibility == value) return;
                _calVisibility = value;
                OnPropertyChanged(nameof(CalVisibility));
            }
        }

        private Visibility _setVisibility = Visibility.Visible;
        public Visibility SetVisibility
        {
            get => _setVisibility;
            set
            {
                if (_setVisibility == value) return;
                _setVisibility = value;
                OnPropertyChanged(nameof(SetVisibility));
            }
        }
    }
}
