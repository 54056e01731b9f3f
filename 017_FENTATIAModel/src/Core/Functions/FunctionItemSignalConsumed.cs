using System;
using System.Collections.Generic;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Management.ConsumedSignalsLinker.ConsumedSignal;
using FENTATIA.Model.Options;

namespace FENTATIA.Model.Core.Functions
{
    /// <summary>
    /// A signal linked to a function item, with the options configured for it and its place in
    /// a sequence (ordinal, requested state and delay).
    /// </summary>
    [Serializable]
    public class FunctionItemSignalConsumed
    {
        public FunctionItemSignalConsumed(FunctionItemSignal owner, ISignal signal)
        {
            Owner = owner;
            Signal = signal;
            ConfiguredOptions = new List<Option>();
            SequenceRequestedState = -1;
        }

        public FunctionItemSignal Owner { get; private set; }

        public ISignal Signal { get; private set; }

        public IList<Option> ConfiguredOptions { get; private set; }

        public int Ordinal { get; set; }

        public double SequenceRequestedState { get; set; }

        public int SequenceDelaySeconds { get; set; }

        private bool _isChanged;

        /// <summary>
        /// Set when this link was made outside the linker (a paste): the owner item then hands it
        /// to the linker at its ordinal, with its options, as a link read from a file is.
        /// </summary>
        public bool IsChanged
        {
            get { return _isChanged; }
            set
            {
                _isChanged = value;
                if (value)
                    Owner.RestoreConsumedSignal(Signal.UId, ConfiguredOptions, Ordinal, SequenceRequestedState, SequenceDelaySeconds);
            }
        }

        /// <summary>
        /// Takes the ordinal and the sequence state and delay of another link.
        /// </summary>
        public void UpdateFrom(ConsumedSignalObject source)
        {
            Ordinal = source.Ordinal;
            SequenceRequestedState = source.SequenceRequestedState;
            SequenceDelaySeconds = source.SequenceDelaySeconds;
        }
    }
}
