namespace FENTATIA.Model.Management.ConsumedSignalsLinker.Tokens.Request
{
    using System.Collections.Generic;

    using FENTATIA.Model.Options;

    /// <summary>
    /// The swap consumed signal token request.
    /// </summary>
    public class SwapConsumedSignalTokenRequest : TokenRequest
    {
        /// <summary>
        /// Gets the signal id first.
        /// </summary>
        public int SignalIdFirst { get; private set; }

        /// <summary>
        /// Gets the signal id second.
        /// </summary>
        public int SignalIdSecond { get; private set; }

        /// <summary>
        /// Gets the part number first.
        /// </summary>
        public string PartNumberFirst { get; private set; }

        /// <summary>
        /// Gets the part number second.
        /// </summary>
        public string PartNumberSecond { get; private set; }

        /// <summary>
        /// Gets the owner idem id first.
        /// </summary>
        public int OwnerIdemIdFirst { get; private set; }

        /// <summary>
        /// Gets the owner idem id second.
        /// </summary>
        public int OwnerIdemIdSecond { get; private set; }

        /// <summary>
        /// Gets the function item name first.
        /// </summary>
        public string FunctionItemNameFirst { get; private set; }

        /// <summary>
        /// Gets the function item name second.
        /// </summary>
        public string FunctionItemNameSecond { get; private set; }

        /// <summary>
        /// Gets the consumed options first.
        /// </summary>
        public IList<Option> ConsumedOptionsFirst { get; private set; }

        /// <summary>
        /// Gets the consumed options second.
        /// </summary>
        public IList<Option> ConsumedOptionsSecond { get; private set; }

        /// <summary>
        /// Gets the ordinal first.
        /// </summary>
        public int? OrdinalFirst { get; private set; }

        /// <summary>
        /// Gets the ordinal second.
        /// </summary>
        public int? OrdinalSecond { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="SwapConsumedSignalTokenRequest"/> class.
        /// </summary>
        /// <param name="signalIdFirst">
        /// The signal id first.
        /// </param>
        /// <param name="signalIdSecond">
        /// The signal id second.
        /// </param>
        /// <param name="partNumberFirst">
        /// The part number first.
        /// </param>
        /// <param name="partNumberSecond">
        /// The part number second.
        /// </param>
        /// <param name="ownerIdemIdFirst">
        /// The owner idem id first.
        /// </param>
        /// <param name="ownerIdemIdSecond">
        /// The owner idem id second.
        /// </param>
        /// <param name="functionItemNameFirst">
        /// The function item name first.
        /// </param>
        /// <param name="functionItemNameSecond">
        /// The function item name second.
        /// </param>
        /// <param name="consumedOptionsFirst">
        /// The consumed options first.
        /// </param>
        /// <param name="consumedOptionsSecond">
        /// The consumed options second.
        /// </param>
        /// <param name="ordinalFirst">
        /// The ordinal first.
        /// </param>
        /// <param name="ordinalSecond">
        /// The ordinal second.
        /// </param>
        public SwapConsumedSignalTokenRequest(
            int signalIdFirst,
            int signalIdSecond,
            string partNumberFirst,
            string partNumberSecond,
            int ownerIdemIdFirst,
            int ownerIdemIdSecond,
            string functionItemNameFirst,
            string functionItemNameSecond,
            IList<Option> consumedOptionsFirst,
            IList<Option> consumedOptionsSecond,
            int? ordinalFirst,
            int? ordinalSecond)
        {
            // Each First and Second pair belongs to one side of the swap. The option lists keep
            // the caller's references.
            this.SignalIdFirst = signalIdFirst;
            this.SignalIdSecond = signalIdSecond;
            this.PartNumberFirst = partNumberFirst;
            this.PartNumberSecond = partNumberSecond;
            this.OwnerIdemIdFirst = ownerIdemIdFirst;
            this.OwnerIdemIdSecond = ownerIdemIdSecond;
            this.FunctionItemNameFirst = functionItemNameFirst;
            this.FunctionItemNameSecond = functionItemNameSecond;
            this.ConsumedOptionsFirst = consumedOptionsFirst;
            this.ConsumedOptionsSecond = consumedOptionsSecond;
            this.OrdinalFirst = ordinalFirst;
            this.OrdinalSecond = ordinalSecond;
        }
    }
}
