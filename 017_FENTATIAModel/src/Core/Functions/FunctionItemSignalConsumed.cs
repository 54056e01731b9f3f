using System;
using System.Collections.Generic;
using FENTATIA.Model.Interfaces;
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
    }
}
