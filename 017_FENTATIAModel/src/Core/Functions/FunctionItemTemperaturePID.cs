using System;
using FENTATIA.Model.Common;
using FENTATIA.Model.Options;

namespace FENTATIA.Model.Core.Functions
{
    /// <summary>
    /// The regulation of one side (heating or cooling) of a temperature zone: hysteresis and band
    /// of the on/off and PID regulation, the band of the analogue PID and whether it is used, and
    /// the direction the output works in.
    /// </summary>
    [Serializable]
    public class FunctionItemTemperaturePID : FunctionItemValued
    {
        private PidWorkMode _pidWorkMode;

        protected override void OnUpdateFrom(FunctionItem fi)
        {
        }

        public FunctionItemTemperaturePID(Interfaces.IFunction fun, int ordinalCounter, string name) : base(fun, ordinalCounter, name)
        {
            Hysteresis = new OptionRangeValued<double>(fun, OptionFamilies.SingleRangeDouble);
            Band = new OptionRangeValued<double>(fun, OptionFamilies.SingleRangeDouble);
            BandAnaloguePid = new OptionRangeValued<double>(fun, OptionFamilies.SingleRangeDouble);
            AnaloguePidEnabled = new OptionSingleValued<bool>(fun, OptionFamilies.SingleValuedBool);
            PidEnabled = new OptionSingleValued<bool>(fun, OptionFamilies.SingleValuedBool);
            ComparatorModeEnabled = new OptionSingleValued<bool>(fun, OptionFamilies.SingleValuedBool);
        }

        public OptionRangeValued<double> Hysteresis { get; private set; }
        public OptionRangeValued<double> Band { get; private set; }
        public OptionRangeValued<double> BandAnaloguePid { get; private set; }
        public OptionSingleValued<bool> AnaloguePidEnabled { get; private set; }
        /// <summary>
        /// Whether the side regulates by the digital PID or by the comparator; with either, the
        /// zone drives no on/off outputs of its own (the zone wizard then hides their page).
        /// </summary>
        public OptionSingleValued<bool> PidEnabled { get; private set; }
        public OptionSingleValued<bool> ComparatorModeEnabled { get; private set; }

        public PidWorkMode PidWorkMode
        {
            get { return _pidWorkMode; }
            set
            {
                if (_pidWorkMode != value)
                {
                    _pidWorkMode = value;
                    OnPropertyChanged(nameof(PidWorkMode));
                }
            }
        }

        public override void Reset()
        {
            base.Reset();
            Hysteresis.Reset();
            Band.Reset();
            BandAnaloguePid.Reset();
            AnaloguePidEnabled.Reset();
            PidEnabled.Reset();
            ComparatorModeEnabled.Reset();
        }

        public override void UpdateErrors()
        {
        }
    }
}
