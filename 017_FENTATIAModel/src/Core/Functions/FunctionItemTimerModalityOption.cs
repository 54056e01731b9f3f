using System;
using FENTATIA.Model.Common;
using FENTATIA.Model.Options;

namespace FENTATIA.Model.Core.Functions
{
    /// <summary>
    /// How a timer function works: as a delay (on or off), an interval or an oscillator
    /// (recycler), which input event starts it (on, off or every change), and whether an
    /// oscillator starts with its output on or off. The tab labels are the ones the timer's editor
    /// shows for the chosen way.
    /// </summary>
    [Serializable]
    public class FunctionItemTimerModalityOption : FunctionItemValued
    {
        public FunctionItemTimerModalityOption(Interfaces.IFunction fun, int ordinalCounter, string name)
            : base(fun, ordinalCounter, name)
        {
            DelayOnDelayOff = new OptionSingleValued<bool>(fun, OptionFamilies.SingleValuedBool);
            Interval = new OptionSingleValued<bool>(fun, OptionFamilies.SingleValuedBool);
            Recycler = new OptionSingleValued<bool>(fun, OptionFamilies.SingleValuedBool);
            EOnOption = new OptionSingleValued<bool>(fun, OptionFamilies.SingleValuedBool);
            EOffOption = new OptionSingleValued<bool>(fun, OptionFamilies.SingleValuedBool);
            EOffOnOption = new OptionSingleValued<bool>(fun, OptionFamilies.SingleValuedBool);
            StartWithOn = new OptionSingleValued<bool>(fun, OptionFamilies.SingleValuedBool);
            StartWithOff = new OptionSingleValued<bool>(fun, OptionFamilies.SingleValuedBool);
        }

        public OptionSingleValued<bool> DelayOnDelayOff { get; private set; }
        public OptionSingleValued<bool> Interval { get; private set; }
        public OptionSingleValued<bool> Recycler { get; private set; }
        public OptionSingleValued<bool> EOnOption { get; private set; }
        public OptionSingleValued<bool> EOffOption { get; private set; }
        public OptionSingleValued<bool> EOffOnOption { get; private set; }
        public OptionSingleValued<bool> StartWithOn { get; private set; }
        public OptionSingleValued<bool> StartWithOff { get; private set; }

        public string DelayTypeTab1Label { get; set; }
        public string DelayTypeTab2Label { get; set; }
        public string IntervalTypeTab1Label { get; set; }
        public string IntervalTypeTab3Label { get; set; }
        public string OscillatorTypeTab1Label { get; set; }
        public string OscillatorTypeTab2Label { get; set; }
        public string OscillatorTypeTab3Label { get; set; }

        public override void Reset()
        {
            base.Reset();
            DelayOnDelayOff.Reset();
            Interval.Reset();
            Recycler.Reset();
            EOnOption.Reset();
            EOffOption.Reset();
            EOffOnOption.Reset();
            StartWithOn.Reset();
            StartWithOff.Reset();
        }

        public override void UpdateErrors()
        {
        }
    }
}
