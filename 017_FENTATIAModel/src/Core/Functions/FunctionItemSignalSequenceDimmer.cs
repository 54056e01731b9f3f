using System;
using System.Collections.Generic;
using System.ComponentModel;
using FENTATIA.Model.Common;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Factories;
using FENTATIA.Model.Options;

namespace FENTATIA.Model.Core.Functions
{
    /// <summary>
    /// The dimmers a sequence drives and its steps: each step sets a level after a delay, with an
    /// optional condition on the first dimmer (SequenceDimmerActionOptions). The bounds given to a
    /// new step come from this item.
    /// </summary>
    [Serializable]
    public class FunctionItemSignalSequenceDimmer : FunctionItemSignal
    {
        public FunctionItemSignalSequenceDimmer(Interfaces.IFunction owner, int index, string name)
            : base(owner, index, name)
        {
            Actions = new List<SequenceDimmerAction>();
            SequenceRecycle = new OptionSingleValued<bool>(owner, OptionFamilies.SingleValuedBool);
            EnableIntelligentSequence = new OptionSingleValued<bool>(owner, OptionFamilies.SingleValuedBool);
            RecycleTimer = new OptionRangeValued<int>(owner, OptionFamilies.SingleRangeInt);
        }

        public override void Reset()
        {
            base.Reset();
            Actions.Clear();
            SequenceRecycle.Reset();
            EnableIntelligentSequence.Reset();
            RecycleTimer.Reset();
        }

        /// <summary>
        /// The steps of the sequence, in their Order.
        /// </summary>
        public List<SequenceDimmerAction> Actions { get; private set; }

        /// <summary>
        /// The sequence starts again from the first step once the last one is done.
        /// </summary>
        public OptionSingleValued<bool> SequenceRecycle { get; private set; }

        public OptionSingleValued<bool> EnableIntelligentSequence { get; private set; }

        /// <summary>
        /// Delay before the sequence starts again.
        /// </summary>
        public OptionRangeValued<int> RecycleTimer { get; private set; }

        public int MinDelay { get; set; }
        public int MaxDelay { get; set; }
        public int MinDelayMin { get; set; }
        public int MaxDelayMin { get; set; }
        public int MinSetPercentage { get; set; }
        public int MaxSetPercentage { get; set; }

        /// <summary>
        /// The "NONE" placeholder is replaced with the owner's part number, as for the DALI
        /// sequence; an action already in the list is not added twice.
        /// </summary>
        public void AddSequenceAction(SequenceDimmerAction sda)
        {
            if (sda.LabelGeneratorPartNumber == "NONE")
            {
                sda.LabelGeneratorPartNumber = OwnerFunction.PartNumber;
            }

            if (!Actions.Contains(sda))
            {
                Actions.Add(sda);
            }
        }

        /// <summary>
        /// One step of the sequence.
        /// </summary>
        [Serializable]
        public class SequenceDimmerAction : INotifyPropertyChanged
        {
            private int _order;
            private int _setPercentage;
            private int _delay;
            private int _delayMin;
            private int _selectedOption = (int)SequenceDimmerActionOptions.None;
            private string _sequenceSelectedActionLabel;
            private string _labelGeneratorPartNumber = "NONE";

            public SequenceDimmerAction()
            {
                AvailableOptions = new Dictionary<int, string>();
            }

            /// <summary>
            /// Part number of the function whose state labels name the step's level.
            /// </summary>
            public string LabelGeneratorPartNumber
            {
                get { return _labelGeneratorPartNumber; }
                set
                {
                    if (_labelGeneratorPartNumber == value) return;
                    _labelGeneratorPartNumber = value;
                    UpdateLabel();
                }
            }

            /// <summary>
            /// 1-based position of the step in its sequence.
            /// </summary>
            public int Order
            {
                get { return _order; }
                set { if (_order != value) { _order = value; OnPropertyChanged(nameof(Order)); } }
            }

            /// <summary>
            /// Level of the step in percent.
            /// </summary>
            public int SetPercentage
            {
                get { return _setPercentage; }
                set
                {
                    if (_setPercentage == value) return;
                    _setPercentage = value;
                    OnPropertyChanged(nameof(SetPercentage));
                    UpdateLabel();
                }
            }

            public int MinSetPercentage { get; set; }
            public int MaxSetPercentage { get; set; }

            /// <summary>
            /// Delay before the step, seconds part.
            /// </summary>
            public int Delay
            {
                get { return _delay; }
                set { if (_delay != value) { _delay = value; OnPropertyChanged(nameof(Delay)); } }
            }

            /// <summary>
            /// Delay before the step, minutes part.
            /// </summary>
            public int DelayMin
            {
                get { return _delayMin; }
                set { if (_delayMin != value) { _delayMin = value; OnPropertyChanged(nameof(DelayMin)); } }
            }

            /// <summary>
            /// A SequenceDimmerActionOptions value; -1 (None) when the step has no condition.
            /// </summary>
            public int SelectedOption
            {
                get { return _selectedOption; }
                set { if (_selectedOption != value) { _selectedOption = value; OnPropertyChanged(nameof(SelectedOption)); } }
            }

            public string SequenceSelectedActionLabel
            {
                get { return _sequenceSelectedActionLabel; }
                set
                {
                    if (_sequenceSelectedActionLabel == value) return;
                    _sequenceSelectedActionLabel = value;
                    OnPropertyChanged(nameof(SequenceSelectedActionLabel));
                }
            }

            /// <summary>
            /// The conditions a step can take, by value, with their texts.
            /// </summary>
            public IDictionary<int, string> AvailableOptions { get; private set; }

            public void AddAvailablesOptions()
            {
                AvailableOptions.Clear();
                foreach (SequenceDimmerActionOptions opt in Enum.GetValues(typeof(SequenceDimmerActionOptions)))
                {
                    AvailableOptions[(int)opt] = opt.Localize();
                }
            }

            private void UpdateLabel()
            {
                if (_labelGeneratorPartNumber == "NONE")
                    return;
                SequenceSelectedActionLabel = FactoryFunction.GetFunctionStateLabelGenerator(_labelGeneratorPartNumber).GetEventLabel(_setPercentage);
            }

            public event PropertyChangedEventHandler PropertyChanged;

            protected virtual void OnPropertyChanged(string propertyName)
            {
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
