namespace FENTATIA.Model.Management.ConsumedSignalsLinker.Tokens.Request
{
    /// <summary>
    /// The move to other consumed signal token request.
    /// </summary>
    public class MoveToOtherConsumedSignalTokenRequest : TokenRequest
    {
        /// <summary>
        /// Gets the signal id.
        /// </summary>
        public int SignalId { get; private set; }

        /// <summary>
        /// Gets the function item start name.
        /// </summary>
        public string FunctionItemStartName { get; private set; }

        /// <summary>
        /// Gets the function item stop name.
        /// </summary>
        public string FunctionItemStopName { get; private set; }

        /// <summary>
        /// Gets the function part number.
        /// </summary>
        public string FunctionPartNumber { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="MoveToOtherConsumedSignalTokenRequest"/> class.
        /// </summary>
        /// <param name="signalId">
        /// The signal id.
        /// </param>
        /// <param name="functionItemStartName">
        /// The function item start name.
        /// </param>
        /// <param name="functionItemStopName">
        /// The function item stop name.
        /// </param>
        /// <param name="functionPartNumber">
        /// The function part number.
        /// </param>
        public MoveToOtherConsumedSignalTokenRequest(
            int signalId, 
            string functionItemStartName, 
            string functionItemStopName, 
            string functionPartNumber)
        {
            // All four values have private setters, so they stay fixed after construction.
            this.SignalId = signalId;
            this.FunctionItemStartName = functionItemStartName;
            this.FunctionItemStopName = functionItemStopName;
            this.FunctionPartNumber = functionPartNumber;
        }
    }
}
