/*
 * Builds the bindable status rows that describe one element: ten 0/1 values, R0 to R9, with their
 * label texts, plus visibility switches for the signal, gateway and data-point parts. The
 * constructor fills the labels from localization keys and copies the signal property's log setting
 * onto the signal. Reload then reads those settings and the signal's used status to set each R
 * value. Both methods end by showing the data-point part only when the workspace tool settings
 * have EnableMaia set.
 */
using System;
using System.Windows;
using FENTATIA.Localization.Keys;
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Core.Signals;
using FENTATIA.Model.WorkSpace;
using FENTATIA.ObjectModel.OptionModels.Signals.SignalProperty;
using FENTATIA.UI.Controls;
using Used = FENTATIA.Localization.Keys.ModuleManager.LogSettings.Used;

namespace FENTATIA.UI.MainPanel.Components.LogStatus
{
    public class LogStatusViewModel : BaseViewModel
    {
        /// <summary>
        /// Each R value is 0 or 1 as written by Reload and is paired with the label in the matching
        /// RnTxt property. It starts at 0.
        /// </summary>
        private int _R0;
        public int R0 { get { return _R0; } set { if (_R0 != value) { _R0 = value; OnPropertyChanged("R0"); } } }
        private int _R1;
        public int R1 { get { return _R1; } set { if (_R1 != value) { _R1 = value; OnPropertyChanged("R1"); } } }
        private int _R2;
        public int R2 { get { return _R2; } set { if (_R2 != value) { _R2 = value; OnPropertyChanged("R2"); } } }
        private int _R3;
        public int R3 { get { return _R3; } set { if (_R3 != value) { _R3 = value; OnPropertyChanged("R3"); } } }
        private int _R4;
        public int R4 { get { return _R4; } set { if (_R4 != value) { _R4 = value; OnPropertyChanged("R4"); } } }
        private int _R5;
        public int R5 { get { return _R5; } set { if (_R5 != value) { _R5 = value; OnPropertyChanged("R5"); } } }
        private int _R6;
        public int R6 { get { return _R6; } set { if (_R6 != value) { _R6 = value; OnPropertyChanged("R6"); } } }
        private int _R7;
        public int R7 { get { return _R7; } set { if (_R7 != value) { _R7 = value; OnPropertyChanged("R7"); } } }
        private int _R8;
        public int R8 { get { return _R8; } set { if (_R8 != value) { _R8 = value; OnPropertyChanged("R8"); } } }
        private int _R9;
        public int R9 { get { return _R9; } set { if (_R9 != value) { _R9 = value; OnPropertyChanged("R9"); } } }

        private string _R0Txt;
        public string R0Txt { get { return _R0Txt; } set { if (_R0Txt != value) { _R0Txt = value; OnPropertyChanged("R0Txt"); } } }
        private string _R1Txt;
        public string R1Txt { get { return _R1Txt; } set { if (_R1Txt != value) { _R1Txt = value; OnPropertyChanged("R1Txt"); } } }
        private string _R2Txt;
        public string R2Txt { get { return _R2Txt; } set { if (_R2Txt != value) { _R2Txt = value; OnPropertyChanged("R2Txt"); } } }
        private string _R3Txt;
        public string R3Txt { get { return _R3Txt; } set { if (_R3Txt != value) { _R3Txt = value; OnPropertyChanged("R3Txt"); } } }
        private string _R4Txt;
        public string R4Txt { get { return _R4Txt; } set { if (_R4Txt != value) { _R4Txt = value; OnPropertyChanged("R4Txt"); } } }
        private string _R5Txt;
        public string R5Txt { get { return _R5Txt; } set { if (_R5Txt != value) { _R5Txt = value; OnPropertyChanged("R5Txt"); } } }
        private string _R6Txt;
        public string R6Txt { get { return _R6Txt; } set { if (_R6Txt != value) { _R6Txt = value; OnPropertyChanged("R6Txt"); } } }
        private string _R7Txt;
        public string R7Txt { get { return _R7Txt; } set { if (_R7Txt != value) { _R7Txt = value; OnPropertyChanged("R7Txt"); } } }
        private string _R8Txt;
        public string R8Txt { get { return _R8Txt; } set { if (_R8Txt != value) { _R8Txt = value; OnPropertyChanged("R8Txt"); } } }
        private string _R9Txt;
        public string R9Txt { get { return _R9Txt; } set { if (_R9Txt != value) { _R9Txt = value; OnPropertyChanged("R9Txt"); } } }

        private bool _DataPoint;
        public bool DataPoint { get { return _DataPoint; } set { if (_DataPoint != value) { _DataPoint = value; OnPropertyChanged("DataPoint"); } } }
        private string _DataPointTxt;
        public string DataPointTxt { get { return _DataPointTxt; } set { if (_DataPointTxt != value) { _DataPointTxt = value; OnPropertyChanged("DataPointTxt"); } } }

        private Visibility _SignalVisibility = Visibility.Hidden;
        public Visibility SignalVisibility { get { return _SignalVisibility; } set { if (_SignalVisibility != value) { _SignalVisibility = value; OnPropertyChanged("SignalVisibility"); } } }
        private Visibility _GatewayVisibility = Visibility.Hidden;
        public Visibility GatewayVisibility { get { return _GatewayVisibility; } set { if (_GatewayVisibility != value) { _GatewayVisibility = value; OnPropertyChanged("GatewayVisibility"); } } }
        private Visibility _DataPointVisibility = Visibility.Hidden;
        public Visibility DataPointVisibility { get { return _DataPointVisibility; } set { if (_DataPointVisibility != value) { _DataPointVisibility = value; OnPropertyChanged("DataPointVisibility"); } } }

        private static WorkSpace WorkSpace { get { return WorkSpace.Instance; } }

        public LogStatusViewModel(IElement iEle)
        {
            // A non-signal element skips the labels, so every RnTxt stays null and
            // SignalVisibility stays Hidden. It still gets the data-point text and visibility
            // below.
            ISignal signal = iEle as ISignal;
            if (signal != null)
            {
                var prop = signal.GetSignalProperty();
                // Returning here also skips the data-point setup at the end. A signal without a
                // property keeps DataPointTxt null and DataPointVisibility Hidden.
                if (prop == null)
                    return;

                // This writes the property's log setting onto the signal itself. Reload reads
                // signal.LogSettings, so its flags reflect the property only after this copy has
                // run.
                signal.LogSettings = prop.LogSetting.Value;
                SignalVisibility = Visibility.Visible;

                // Each label comes from a localization key turned into text by an explicit cast,
                // one per R slot, in the order Reload assigns the slots.
                this.R0Txt = (string)Used.RealTime;
                this.R1Txt = (string)Used.AnalogAvg;
                this.R2Txt = (string)Used.AnalogMax;
                this.R3Txt = (string)Used.AnalogMin;
                this.R4Txt = (string)Used.CounterAvg;
                this.R5Txt = (string)Used.Event;
                this.R6Txt = (string)Used.Linked;
                this.R7Txt = (string)Used.Modbus;
                this.R8Txt = (string)Used.Bacnet;
                this.R9Txt = (string)Used.OnlyRead;
            }

            this.DataPointTxt = "Select to create MAIA data point";
            this.DataPointVisibility = WorkSpace.GetToolSettings().EnableMaia ? Visibility.Visible : Visibility.Hidden;
        }

        public void Reload(IElement iEle)
        {
            ISignal signal = iEle as ISignal;
            if (signal != null)
            {
                var prop = signal.GetSignalProperty();
                // As in the constructor, a missing property ends Reload early. Every R value, both
                // visibilities and DataPointVisibility keep whatever the previous call left.
                if (prop == null)
                    return;

                // Signals whose class is 13 always show 0 here. Any other signal shows 1 when
                // GetUsedStatus returns any flag, meaning a value above zero.
                if (prop.SigClass.Value == 13)
                    this.R0 = 0;
                else
                    this.R0 = signal.GetUsedStatus() > 0 ? 1 : 0;

                // Analog or Complex is tested first, so a signal that also carries Counter takes
                // this branch. Each branch writes only its own slots, and the rest keep what an
                // earlier Reload set. For example, LogSettings with EnableLogAvg and EnableEvent
                // gives R1 = 1, R2 = 0, R3 = 0 and R5 = 1.
                if (prop.TypeFlag.Value.HasFlag(SignalProperty.SignalTypeEnum.Analog) ||
                    prop.TypeFlag.Value.HasFlag(SignalProperty.SignalTypeEnum.Complex))
                {
                    this.R1 = signal.LogSettings.HasFlag(FENTATIA.Common.LogSignal.LogSignalSettings.EnableLogAvg) ? 1 : 0;
                    this.R2 = signal.LogSettings.HasFlag(FENTATIA.Common.LogSignal.LogSignalSettings.EnableLogMax) ? 1 : 0;
                    this.R3 = signal.LogSettings.HasFlag(FENTATIA.Common.LogSignal.LogSignalSettings.EnableLogMin) ? 1 : 0;
                    this.R5 = signal.LogSettings.HasFlag(FENTATIA.Common.LogSignal.LogSignalSettings.EnableEvent) ? 1 : 0;
                }
                else if (prop.TypeFlag.Value.HasFlag(SignalProperty.SignalTypeEnum.Counter))
                {
                    // Counters take R4 from the EnableLogAvg flag, the same flag Analog uses for R1.
                    this.R4 = signal.LogSettings.HasFlag(FENTATIA.Common.LogSignal.LogSignalSettings.EnableLogAvg) ? 1 : 0;
                    this.R5 = signal.LogSettings.HasFlag(FENTATIA.Common.LogSignal.LogSignalSettings.EnableEvent) ? 1 : 0;
                }
                else if (prop.TypeFlag.Value.HasFlag(SignalProperty.SignalTypeEnum.String))
                {
                    // String signals show R4 as 1 without reading any log flag. R0 is forced back
                    // to 0 here, overriding the used-status result above.
                    this.R4 = 1;
                    this.R0 = 0;
                }
                else
                {
                    // Any other signal type shows only the event flag.
                    this.R5 = signal.LogSettings.HasFlag(FENTATIA.Common.LogSignal.LogSignalSettings.EnableEvent) ? 1 : 0;
                }

                // R6 to R9 are set for every signal type from one used-status read, with each slot
                // testing a single flag.
                var usedStatus = signal.GetUsedStatus();
                this.R6 = usedStatus.HasFlag(FENTATIA.Common.Used.UsedEnum.Linked) ? 1 : 0;
                this.R7 = usedStatus.HasFlag(FENTATIA.Common.Used.UsedEnum.Modbus) ? 1 : 0;
                this.R8 = usedStatus.HasFlag(FENTATIA.Common.Used.UsedEnum.Bacnet) ? 1 : 0;
                this.R9 = usedStatus.HasFlag(FENTATIA.Common.Used.UsedEnum.INTERNALUSED) ? 1 : 0;
                SignalVisibility = Visibility.Visible;
                // A signal whose Provider is an IFunction collapses the gateway part so it takes
                // no layout space. Hidden, set in the branch below, keeps the space.
                GatewayVisibility = (signal.Provider is IFunction) ? Visibility.Collapsed : Visibility.Visible;
            }
            else
            {
                // For a non-signal only these two visibilities change; the R values and labels
                // stay as they were.
                SignalVisibility = Visibility.Hidden;
                GatewayVisibility = Visibility.Hidden;
            }

            // The tool setting is read again on each Reload, so a change to EnableMaia shows on
            // the next call.
            this.DataPointVisibility = WorkSpace.GetToolSettings().EnableMaia ? Visibility.Visible : Visibility.Hidden;
        }
    }
}
