/*
 * Extension methods that turn each ConsumedSignalsLinkerManager operation into a single call. Each
 * one builds a TokenRequest with TokenFactory from the caller's arguments and hands it to
 * manager.ProcessToken. Every method except the removal casts the result with "as" to the response
 * type it declares. A response of any other type, or null, therefore reaches the caller as null
 * instead of throwing. The removal ignores whatever ProcessToken returns.
 */
namespace FENTATIA.Model.Management.ConsumedSignalsLinker
{
    using Model.Options;
    using System.Collections.Generic;
    using FENTATIA.Model.Management.ConsumedSignalsLinker.Tokens.Request;
    using FENTATIA.Model.Management.ConsumedSignalsLinker.Tokens.Response;

    public static class ConsumedSignalsLinkerManagerExtensions
    {
        /// <summary>
        /// Removes every pair in signals through one token, so the manager gets a single
        /// ProcessToken call for the whole batch. The key and value of each pair are passed to the
        /// factory unchanged.
        /// </summary>
        public static void ProcessRemoveMultipleConsumedSignals(
            this ConsumedSignalsLinkerManager manager,
            IList<KeyValuePair<int, int>> signals,
            string partNumber,
            int ownerIdemId,
            string functionItemName)
        {
            TokenRequest token = TokenFactory.RemoveMultipleConsumedSignalsTokenRequest(signals, partNumber,ownerIdemId, functionItemName);

            manager.ProcessToken(token);
        }

        /// <summary>
        /// Adds a consumed signal. When omitted, sequenceRequestedState is -1 and
        /// sequenceDelaySeconds is 0. Both are forwarded unchanged, so what these defaults mean is
        /// decided by the factory and the manager.
        /// </summary>
        public static AddConsumedSignalLinkerManagerTokenResponse ProcessCompile(
          this ConsumedSignalsLinkerManager manager, 
          int signalId,
          string partNumber,
          int ownerIdemId,
          string functionItemName,
          IList<Option> consumedOptions,
          double sequenceRequestedState = -1,
           int sequenceDelaySeconds = 0
           )
        {
            TokenRequest token = TokenFactory.AddConsumedSignalTokenRequest(
                signalId,
                partNumber,
                ownerIdemId,
                functionItemName,
                consumedOptions,                
                sequenceRequestedState,
                sequenceDelaySeconds
                );

            // Null when ProcessToken returns anything other than an
            // AddConsumedSignalLinkerManagerTokenResponse, so callers must check it before reading
            // it.
            var response = manager.ProcessToken(token) as AddConsumedSignalLinkerManagerTokenResponse;
            return response;
        }


        /// <summary>
        /// Same name as the add overload but with a different parameter list. A call with exactly
        /// four arguments (int, string, string, string) can only bind here, because the add
        /// overload needs at least five.
        /// </summary>
        public static CheckIfOtherFunctionMustBeChangedResponse ProcessCompile(
          this ConsumedSignalsLinkerManager manager,
          int signalId,
          string functionItemStartName,
          string functionItemStopName,
          string functionPartNumber
           )
        {
            TokenRequest token = TokenFactory.CheckIfOtherFunctionMustBeChanged(
                signalId,
                functionItemStartName,
                functionItemStopName,
                functionPartNumber
                );

            var response = manager.ProcessToken(token) as CheckIfOtherFunctionMustBeChangedResponse;
            return response;
        }

        /// <summary>
        /// Looks up consumed signals from an IFunction object. The overload below does the same
        /// from an int id, and both return the same response type.
        /// </summary>
        public static ConsumedSignalsByFunctionTokenResponse ProcessConsumedSignalsByFunctionToken(this ConsumedSignalsLinkerManager manager, FENTATIA.Model.Interfaces.IFunction function)
        {
            TokenRequest token = TokenFactory.GetConsumedSignalsByFunctionTokenRequest(
                function
            );

            var response = manager.ProcessToken(token) as ConsumedSignalsByFunctionTokenResponse;
            return response;
        }


        public static ConsumedSignalsByFunctionTokenResponse ProcessConsumedSignalsByFunctionToken(this ConsumedSignalsLinkerManager manager, int functionId)
        {
            TokenRequest token = TokenFactory.GetConsumedSignalsByFunctionTokenRequest(functionId);

            var response = manager.ProcessToken(token) as ConsumedSignalsByFunctionTokenResponse;
            return response;
        }

        /// <summary>
        /// Takes no arguments, so the token alone defines the whole query.
        /// </summary>
        public static ConsumedUsedConsumedSignalExceptDbTokenResponse ProcessConsumedUsedConsumedSignalExceptDbToken(this ConsumedSignalsLinkerManager manager)
        {
            TokenRequest token = TokenFactory.GetConsumedUsedConsumedSignalExceptDbTokenRequest();

            var response = manager.ProcessToken(token) as ConsumedUsedConsumedSignalExceptDbTokenResponse;
            return response;
        }


        public static GetAllConsumedSignalsLinkerManagerTokenResponse ProcessGetAllConsumedSignalsLinkerManagerToken(this ConsumedSignalsLinkerManager manager)
        {
            TokenRequest token = TokenFactory.GetAllConsumedSignalsLinkerManagerTokenRequest();

            var response = manager.ProcessToken(token) as GetAllConsumedSignalsLinkerManagerTokenResponse;
            return response;
        }

        public static GetConsumedSignalsByFunctionItemLinkerManagerTokenResponse ProcessGetConsumedSignalsByFunctionItemLinkerManagerToken(
            this ConsumedSignalsLinkerManager manager,
            string partNumber,
            int ownerIdemId,
            string functionItemName)
        {
            TokenRequest token = TokenFactory.GetConsumedSignalsByFunctionItemLinkerManagerTokenRequest(
                partNumber,
                ownerIdemId,
                functionItemName
                );

            var response = manager.ProcessToken(token) as GetConsumedSignalsByFunctionItemLinkerManagerTokenResponse;
            return response;
        }


        /// <summary>
        /// Despite the "TokenResponse" ending in its name, this builds and sends a request like the
        /// other methods, keyed only by signalId.
        /// </summary>
        public static GetConsumedSignalUsedLinkerManagerTokenResponse ProcessGetConsumedSignalUsedLinkerManagerTokenResponse(
            this ConsumedSignalsLinkerManager manager,            
            int signalId)
        {
            TokenRequest token = TokenFactory.GetConsumedSignalUsedLinkerManagerTokenRequest(signalId
                );

            var response = manager.ProcessToken(token) as GetConsumedSignalUsedLinkerManagerTokenResponse;
            return response;
        }
    }
}
