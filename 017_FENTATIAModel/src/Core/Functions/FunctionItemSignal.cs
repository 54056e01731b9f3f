using System;
using System.Collections.Generic;
using FENTATIA.Model.Common;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Installation.StandardCriteria;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Options;

namespace FENTATIA.Model.Core.Functions
{
    /// <summary>
    /// A function item that consumes signals: which signals may be linked (SignalsToFilter) and
    /// which options a linked signal gets, by its work mode (OptionsByMode) or by the root of its
    /// work mode (OptionsByRootMode). The links themselves are kept by the consumed-signals
    /// linker, under the owner function and this item's name (see ConsumeSignalLinkerExtensions).
    /// </summary>
    [Serializable]
    public class FunctionItemSignal : FunctionItem
    {
        private readonly List<FunctionItemSignalConsumed> _restoredConsumedSignals = new List<FunctionItemSignalConsumed>();

        public FunctionItemSignal(Interfaces.IFunction function, int number, string itemText)
            : base(function, number, itemText)
        {
            SignalsToFilter = new SignalsSearchCriteria { OwnerFunctionId = function?.UId };
            OptionsByMode = new Dictionary<SignalModalities, IList<Option>>();
            OptionsByRootMode = new Dictionary<SignalModalities, IList<Option>>();
        }

        /// <summary>
        /// The rules a signal must meet to be linked to this item (directions, work modes, how
        /// many signals).
        /// </summary>
        public SignalsSearchCriteria SignalsToFilter { get; private set; }

        /// <summary>
        /// Options given to a linked signal whose work mode is the key.
        /// </summary>
        public IDictionary<SignalModalities, IList<Option>> OptionsByMode { get; private set; }

        /// <summary>
        /// Options given to a linked signal whose work mode derives from the key.
        /// </summary>
        public IDictionary<SignalModalities, IList<Option>> OptionsByRootMode { get; private set; }

        /// <summary>
        /// Unlinks the signal at the given ordinal; -1 unlinks it wherever it stands.
        /// </summary>
        public void RemoveConsumedSignal(ISignal signal, int ordinal = -1)
        {
            this.RemoveConsumedSignalTokenRequest(signal.UId, ordinal);
        }

        /// <summary>
        /// Keeps a link read from a saved file; the loader fills in its ordinal, delay and options
        /// and then hands it to the linker with RestoreConsumedSignal.
        /// </summary>
        public void AddConsumedSignalInSpecificPositionFormRestore(FunctionItemSignalConsumed consumedSignal)
        {
            _restoredConsumedSignals.Add(consumedSignal);
        }

        public override void UpdateErrors()
        {
        }

        protected override void OnUpdateFrom(FunctionItem fi)
        {
        }
    }
}
