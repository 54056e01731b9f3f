/*
 * Holds the master board's status for display: firmware text, bus error counters, supply voltages
 * as strings, and pin and termination flags, each paired with a fixed English caption property.
 * UpdateContent copies a CtrlDataGroupMaster snapshot into the value properties. Setters notify
 * only on an actual change, so repeated polling with unchanged data raises no events. Captions
 * start from field initializers and change only when something assigns them.
 */
using System;
using FENTATIA.Assets;
using FENTATIA.Model.CtrlManager.CtrlData;
using FENTATIA.Model.WorkSpace;

namespace FENTATIA.UI.MainPanel.DetailSystem
{
    public class MasterInfo : FENTATIA.UI.Controls.BaseViewModel
    {
        /// <summary>
        /// Firmware text, copied verbatim from the snapshot.
        /// </summary>
        string _fw;
        int _timeUtcSdsOn;
        int _timeUtcSdsOff;
        int _timeUtcConfigOn;
        /// <summary>
        /// Bus error counters shown as integers.
        /// </summary>
        int _errSdsBusRx;
        int _errSdsBus;
        /// <summary>
        /// Voltages are kept as the strings the snapshot delivers, so no unit conversion or number
        /// formatting happens in this class.
        /// </summary>
        string _volt24;
        string _volt5;
        string _voltRs485A;
        string _voltRs485B;
        /// <summary>
        /// Pin levels and the termination jumper state, taken as booleans from the snapshot.
        /// </summary>
        bool _auxPin8;
        bool _auxPin9;
        bool _hsBusTermination;

        public void UpdateContent(CtrlDataGroupMaster m)
        {
            // A null snapshot leaves every property as it was, so the view keeps showing the last
            // known state.
            if (m == null) return;

            Fw = m.Fw;
            // The snapshot's ErrBus count goes into ErrSdsBusRx, whose caption is the HSBUS
            // receive error text.
            ErrSdsBusRx = m.ErrBus;
            Volt24 = m.Volt24;
            Volt5 = m.Volt5;
            VoltRs485A = m.VoltRs485A;
            VoltRs485B = m.VoltRs485B;
            // Each assignment notifies separately, so a snapshot that changes three flags raises
            // three notifications.
            AuxPin8 = m.AuxPin8;
            AuxPin9 = m.AuxPin9;
            HsBusTermination = m.HsBusTermination;
        }

        public string Fw
        {
            get { return _fw; }
            set
            {
                // The comparison is ordinal and case-sensitive, so a change such as v1.0 to V1.0
                // still notifies.
                if (string.Equals(_fw, value, StringComparison.Ordinal)) return;
                _fw = value;
                OnPropertyChanged("Fw");
            }
        }

        /// <summary>
        /// Time values are plain integers; any conversion to a readable time happens outside this
        /// class.
        /// </summary>
        public int TimeUtcSdsOn
        {
            get { return _timeUtcSdsOn; }
            set
            {
                if (_timeUtcSdsOn == value) return;
                _timeUtcSdsOn = value;
                OnPropertyChanged("TimeUtcSdsOn");
            }
        }

        public int TimeUtcSdsOff
        {
            get { return _timeUtcSdsOff; }
            set
            {
                if (_timeUtcSdsOff == value) return;
                _timeUtcSdsOff = value;
                OnPropertyChanged("TimeUtcSdsOff");
            }
        }

        public int TimeUtcConfigOn
        {
            get { return _timeUtcConfigOn; }
            set
            {
                if (_timeUtcConfigOn == value) return;
                _timeUtcConfigOn = value;
                OnPropertyChanged("TimeUtcConfigOn");
            }
        }

        /// <summary>
        /// For ints, the equality guard means a counter stuck at 5 across polls raises no
        /// notification after the first.
        /// </summary>
        public int ErrSdsBusRx
        {
            get { return _errSdsBusRx; }
            set
            {
                if (_errSdsBusRx == value) return;
                _errSdsBusRx = value;
                OnPropertyChanged("ErrSdsBusRx");
            }
        }

        public int ErrSdsBus
        {
            get { return _errSdsBus; }
            set
            {
                if (_errSdsBus == value) return;
                _errSdsBus = value;
                OnPropertyChanged("ErrSdsBus");
            }
        }

        public string Volt24
        {
            get { return _volt24; }
            set
            {
                if (string.Equals(_volt24, value, StringComparison.Ordinal)) return;
                _volt24 = value;
                OnPropertyChanged("Volt24");
            }
        }

        public string Volt5
        {
            get { return _volt5; }
            set
            {
                if (string.Equals(_volt5, value, StringComparison.Ordinal)) return;
                _volt5 = value;
                OnPropertyChanged("Volt5");
            }
        }

        public string VoltRs485A
        {
            get { return _voltRs485A; }
            set
            {
                if (string.Equals(_voltRs485A, value, StringComparison.Ordinal)) return;
                _voltRs485A = value;
                OnPropertyChanged("VoltRs485A");
            }
        }

        public string VoltRs485B
        {
            get { return _voltRs485B; }
            set
            {
                if (string.Equals(_voltRs485B, value, StringComparison.Ordinal)) return;
                _voltRs485B = value;
                OnPropertyChanged("VoltRs485B");
            }
        }

        /// <summary>
        /// Bools notify only on a flip, for example from false to true when the pin level changes.
        /// </summary>
        public bool AuxPin8
        {
            get { return _auxPin8; }
            set
            {
                if (_auxPin8 == value) return;
                _auxPin8 = value;
                OnPropertyChanged("AuxPin8");
            }
        }

        public bool AuxPin9
        {
            get { return _auxPin9; }
            set
            {
                if (_auxPin9 == value) return;
                _auxPin9 = value;
                OnPropertyChanged("AuxPin9");
            }
        }

        public bool HsBusTermination
        {
            get { return _hsBusTermination; }
            set
            {
                if (_hsBusTermination == value) return;
                _hsBusTermination = value;
                OnPropertyChanged("HsBusTermination");
            }
        }

        /// <summary>
        /// Caption properties have setters so the text can be replaced at run time, with a
        /// notification on each change.
        /// </summary>
        public string FwTxt
        {
            get { return _fwTxt; }
            set
            {
                if (string.Equals(_fwTxt, value, StringComparison.Ordinal)) return;
                _fwTxt = value;
                OnPropertyChanged("FwTxt");
            }
        }

        public string TimeUtcOnTxt
        {
            get { return _timeUtcOnTxt; }
            set
            {
                if (string.Equals(_timeUtcOnTxt, value, StringComparison.Ordinal)) return;
                _timeUtcOnTxt = value;
                OnPropertyChanged("TimeUtcOnTxt");
            }
        }

        public string TimeUtcShutDownTxt
        {
            get { return _timeUtcShutDownTxt; }
            set
            {
                if (string.Equals(_timeUtcShutDownTxt, value, StringComparison.Ordinal)) return;
                _timeUtcShutDownTxt = value;
                OnPropertyChanged("TimeUtcShutDownTxt");
            }
        }

        /// <summary>
        /// These fields are declared after their properties, but field initializers all run at
        /// construction regardless of position. The captions are therefore set before any binding
        /// reads them.
        /// </summary>
        string _fwTxt = "Master Firmware Version";
        string _timeUtcOnTxt = "Last Power ON Time";
        string _timeUtcShutDownTxt = "Last Power OFF Time";

        /// <summary>
        /// Captions for the error counters, the voltages and the flags follow the same pattern,
        /// with their initial text in the fields at the end of the class.
        /// </summary>
        public string ErrSdsBusRxTxt
        {
            get { return _errSdsBusRxTxt; }
            set
            {
                if (string.Equals(_errSdsBusRxTxt, value, StringComparison.Ordinal)) return;
                _errSdsBusRxTxt = value;
                OnPropertyChanged("ErrSdsBusRxTxt");
            }
        }

        public string ErrSdsBusTxt
        {
            get { return _errSdsBusTxt; }
            set
            {
                if (string.Equals(_errSdsBusTxt, value, StringComparison.Ordinal)) return;
                _errSdsBusTxt = value;
                OnPropertyChanged("ErrSdsBusTxt");
            }
        }

        /// <summary>
        /// The caption text states the nominal rail, while the reading itself is in Volt24.
        /// </summary>
        public string Volt24Txt
        {
            get { return _volt24Txt; }
            set
            {
                if (string.Equals(_volt24Txt, value, StringComparison.Ordinal)) return;
                _volt24Txt = value;
                OnPropertyChanged("Volt24Txt");
            }
        }

        public string Volt5Txt
        {
            get { return _volt5Txt; }
            set
            {
                if (string.Equals(_volt5Txt, value, StringComparison.Ordinal)) return;
                _volt5Txt = value;
                OnPropertyChanged("Volt5Txt");
            }
        }

        public string VoltRs485ATxt
        {
            get { return _voltRs485ATxt; }
            set
            {
                if (string.Equals(_voltRs485ATxt, value, StringComparison.Ordinal)) return;
                _voltRs485ATxt = value;
                OnPropertyChanged("VoltRs485ATxt");
            }
        }

        public string VoltRs485BTxt
        {
            get { return _voltRs485BTxt; }
            set
            {
                if (string.Equals(_voltRs485BTxt, value, StringComparison.Ordinal)) return;
                _voltRs485BTxt = value;
                OnPropertyChanged("VoltRs485BTxt");
            }
        }

        /// <summary>
        /// Captions for the two pins describe control levels, matching the boolean values in
        /// AuxPin8 and AuxPin9.
        /// </summary>
        public string AuxPin8Txt
        {
            get { return _auxPin8Txt; }
            set
            {
                if (string.Equals(_auxPin8Txt, value, StringComparison.Ordinal)) return;
                _auxPin8Txt = value;
                OnPropertyChanged("AuxPin8Txt");
            }
        }

        public string AuxPin9Txt
        {
            get { return _auxPin9Txt; }
            set
            {
                if (string.Equals(_auxPin9Txt, value, StringComparison.Ordinal)) return;
                _auxPin9Txt = value;
                OnPropertyChanged("AuxPin9Txt");
            }
        }

        /// <summary>
        /// This caption is worded as a statement, so the bound HsBusTermination value reads as a
        /// yes or no answer to it.
        /// </summary>
        public string HsBusTerminationTxt
        {
            get { return _hsBusTerminationTxt; }
            set
            {
                if (string.Equals(_hsBusTerminationTxt, value, StringComparison.Ordinal)) return;
                _hsBusTerminationTxt = value;
                OnPropertyChanged("HsBusTerminationTxt");
            }
        }

        /// <summary>
        /// Initial English captions, applied at construction before the constructor body runs.
        /// </summary>
        string _errSdsBusRxTxt = "Master HSBUS Rx Error";
        string _errSdsBusTxt = "Master Internal Bus Error";
        string _volt24Txt = "24V Input Power Supply";
        string _volt5Txt = "5V Internal Power Supply";
        string _voltRs485ATxt = "HSBUS A- Voltage Level";
        string _voltRs485BTxt = "HSBUS B+ Voltage Level";
        string _auxPin8Txt = "Power Supply USB Bus Pin Control Level";
        string _auxPin9Txt = "Reset USB Bus Pin Control Level";
        string _hsBusTerminationTxt = "HSBUS jumper is connected";
    }
}
