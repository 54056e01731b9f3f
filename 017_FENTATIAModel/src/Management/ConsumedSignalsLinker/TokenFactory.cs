namespace FENTATIA.Model.Management.ConsumedSignalsLinker
{
    using System.Collections.Generic;
    using System.Text;

    using FENTATIA.Model.Interfaces;
    using FENTATIA.Model.Management.ConsumedSignalsLinker.Tokens.Request;
    using FENTATIA.Model.Management.ConsumedSignalsLinker.Tokens.Response;
    using FENTATIA.Model.Options;

    /// <summary>
    /// The token factory.
    /// </summary>
    public class TokenFactory
    {
        /// <summary>
        /// Requests a serialization
        /// </summary>
        /// <returns>
        /// The request
        /// </returns>
        public static TokenRequest SerializationTokenRequest()
        {
            // The factory is the only public way to build this internal serialization token
            // outside its assembly.
            return new SerializationConsumedSignalLinkerManagerTokenRequest();
        }

        /// <summary>
        /// Request the deserialization
        /// </summary>
        /// <param name="theDoc">
        /// Document
        /// </param>
        /// <returns>
        /// The request
        /// </returns>
        public static TokenRequest DeSerializationTokenRequest(StringBuilder theDoc)
        {
            // The document builder is passed on to the base deserialization token as given.
            return new DeSerializationConsumedSignalLinkerManagerTokenRequest(theDoc);
        }

        /// <summary>
        /// Request an add consumed signal
        /// </summary>
        /// <param name="signalId">
        /// Id signal
        /// </param>
        /// <param name="partNumber">
        /// Owne function part number
        /// </param>
        /// <param name="ownerIdemId">
        /// Owner function id
        /// </param>
        /// <param name="functionItemName">
        /// Item of the function name
        /// </param>
        /// <param name="consumedOptions"></param>
        /// <param name="sequenceRequestedState">
        /// Requested state sequence (0 or 1 only)
        /// </param><param name="sequenceDelaySeconds">
        /// Delay in seconds
        /// </param>
        /// <returns>
        /// The <see cref="TokenRequest"/>.
        /// </returns>
        public static TokenRequest AddConsumedSignalTokenRequest(
            int signalId,
            string partNumber,
            int ownerIdemId,
            string functionItemName,
            IList<Option> consumedOptions,
            double sequenceRequestedState = -1d,
            int sequenceDelaySeconds = 0)
        {
            // With the default state of -1 the sequence state is left out of the added link, and
            // the delay defaults to zero seconds.
            return new AddConsumedSignalLinkerManagerTokenRequest(
                signalId,
                partNumber,
                ownerIdemId,
                functionItemName,
                consumedOptions,
                sequenceRequestedState,
                sequenceDelaySeconds);
        }

        /// <summary>
        /// Requets an removing of consumed signal
        /// </summary>
        /// <param name="signalId">
        /// Consumed signal id
        /// </param>
        /// <param name="partNumber">
        /// Function owner part number
        /// </param>
        /// <param name="ownerIdemId">
        /// Owner function id
        /// </param>
        /// <param name="functionItemName">
        /// Item of the function name
        /// </param>
        /// <param name="ordinal">ordinal</param>
        /// <param name="sequenceDelaySeconds">
        /// Delay in seconds
        /// </param>
        /// <param name="sequenceRequestedState">
        /// Requested state of the sequence (0 or 1)
        /// </param>
        /// <returns>
        /// The <see cref="TokenRequest"/>.
        /// </returns>
        public static TokenRequest RemoveConsumedSignalTokenRequest(
            int signalId,
            string partNumber,
            int ownerIdemId,
            string functionItemName,
            int ordinal = 0,
            double sequenceRequestedState = -1d,
            int sequenceDelaySeconds = 0)
        {
            // The constructor takes ordinal, delay, then state, not this method's order of state
            // then delay. An int delay placed in the double slot would still compile, so keep the
            // argument order exact.
            return new RemoveConsumedSignalLinkerManagerTokenRequest(
                signalId,
                partNumber,
                ownerIdemId,
                functionItemName,
                ordinal,
                sequenceDelaySeconds,
                sequenceRequestedState);
        }

        /// <summary>
        /// Request an removing of all consumed signal for a function
        /// </summary>
        /// <param name="partNumber">Part number of the function </param><param name="ownerIdemId">Owner function id</param>
        /// <returns>
        /// The <see cref="TokenRequest"/>.
        /// </returns>
        public static TokenRequest RemoveAllFunctionConsumedSignalTokenRequest(string partNumber, int ownerIdemId)
        {
            // This removes by function part number and id only, with no item name, so it covers
            // every item of that function.
            return new RemoveAllFunctionConsumedSignalLinkerManagerTokenRequest(partNumber, ownerIdemId);
        }

        /// <summary>
        /// Requests the removing of multiple consumed signals 
        /// </summary>
        /// <param name="signals">
        /// List of signal and its order
        /// </param>
        /// <param name="partNumber">
        /// Function of owner part number
        /// </param>
        /// <param name="ownerIdemId">
        /// Item of the owner function  part number
        /// </param>
        /// <param name="functionItemName">
        /// Function owner id
        /// </param>
        /// <returns>
        /// The <see cref="TokenRequest"/>.
        /// </returns>
        public static TokenRequest RemoveMultipleConsumedSignalsTokenRequest(
            IList<KeyValuePair<int, int>> signals,
            string partNumber,
            int ownerIdemId,
            string functionItemName)
        {
            // Each pair holds a signal id and its ordinal. The list is stored as given, so changes
            // the caller makes later show up in the request.
            return new RemoveMultipleConsumedSignalsLinkerManagerTokenRequest(
                signals,
                partNumber,
                ownerIdemId,
                functionItemName);
        }

        /// <summary>
        /// Request the consumed signals of a function item
        /// </summary>
        /// <param name="partNumber">
        /// Function owner part number
        /// </param>
        /// <param name="ownerIdemId">
        /// Owner id of the function
        /// </param>
        /// <param name="functionItemName">
        /// Function item name
        /// </param>
        /// <returns>
        /// The <see cref="TokenRequest"/>.
        /// </returns>
        public static TokenRequest GetConsumedSignalsByFunctionItemLinkerManagerTokenRequest(
            string partNumber,
            int ownerIdemId,
            string functionItemName)
        {
            // Part number, owner id and item name together select the function item whose signals
            // are returned.
            return new GetConsumedSignalsByFunctionItemLinkerManagerTokenRequest(
                partNumber,
                ownerIdemId,
                functionItemName);
        }

        /// <summary>
        /// Request all consumed signals
        /// </summary>
        /// <returns>
        /// The <see cref="TokenRequest"/>.
        /// </returns>
        public static TokenRequest GetAllConsumedSignalsLinkerManagerTokenRequest()
        {
            // This request carries no filter.
            return new GetAllConsumedSignalsLinkerManagerTokenRequest();
        }

        /// <summary>
        /// Request an edit of the sequence parameters linker.
        /// </summary>
        /// <param name="consumedSignalObject">
        /// The consumed signal
        /// </param>
        /// <param name="sequenceRequestedState">
        /// Requested state of the sequence (0 or 1)
        /// </param>
        /// <param name="sequenceDelaySeconds">
        /// Delay in seconds
        /// </param>
        /// <param name="newOrdinal">
        /// New ordinal
        /// </param>
        /// <param name="oldOrdinal">
        /// Old ordinal
        /// </param>
        /// <returns>
        /// The <see cref="TokenRequest"/>.
        /// </returns>
        public static TokenRequest EditSequenceParameterLinkerManagerTokenRequest(
            ConsumedSignal.ConsumedSignalObject consumedSignalObject,
            double? sequenceRequestedState,
            int? sequenceDelaySeconds,
            int? newOrdinal,
            int? oldOrdinal)
        {
            // Every sequence value may be null and is stored unchanged. Old and new ordinal travel
            // together so the handler can tell a reorder from a plain edit.
            return new EditSequenceParameterLinkerManagerTokenRequest(
                consumedSignalObject,
                sequenceRequestedState,
                sequenceDelaySeconds,
                newOrdinal,
                oldOrdinal);
        }

        /// <summary>
        /// Request the removing of all signals of a function item
        /// </summary>
        /// <param name="functionPartNumber">
        /// Function  part  number
        /// </param>
        /// <param name="functionId">
        /// Function owner id
        /// </param>
        /// <param name="functionItemName">
        /// Function item name
        /// </param>
        /// <returns>
        /// The <see cref="TokenRequest"/>.
        /// </returns>
        public static TokenRequest RemoveAllSignalsOfFunctionItemLinkerManagerTokenRequest(string functionPartNumber, int functionId, string functionItemName)
        {
            // The id is passed into the constructor slot named for the item id.
            return new RemoveAllSignalsOfFunctionItemSignalsLinkerManagerTokenRequest(functionPartNumber, functionId, functionItemName);
        }

        /// <summary>
        /// Request a restore  of consumed signal
        /// </summary>
        /// <param name="signalId">
        /// Signal id
        /// </param>
        /// <param name="partNumber">
        /// Owner part number of the function
        /// </param>
        /// <param name="ownerIdemId">
        /// Owner id of the function
        /// </param>
        /// <param name="functionItemName">
        /// Function item name
        /// </param>
        /// <param name="consumedOptions">
        /// The consumed options of the signal
        /// </param>
        /// <param name="ordinal">
        /// Ordinal of the signal
        /// </param>
        /// <param name="sequenceRequestedState">
        /// Requested state fo the sequence (0 or 1)
        /// </param>
        /// <param name="sequenceDelaySeconds">
        /// Delay in seconds between the commands
        /// </param>
        /// <returns>
        /// The <see cref="TokenRequest"/>.
        /// </returns>
        public static TokenRequest RestoreConsumedSignalLinkerManagerTokenRequest(
            int signalId,
            string partNumber,
            int ownerIdemId,
            string functionItemName,
            IList<Option> consumedOptions,
            int ordinal,
            double sequenceRequestedState,
            int sequenceDelaySeconds)
        {
            // Unlike add, restore has no defaults, so the caller must supply the ordinal and
            // sequence values. Ordinal comes before the state here.
            return new RestoreConsumedSignalLinkerManagerTokenRequest(
                signalId,
                partNumber,
                ownerIdemId,
                functionItemName,
                consumedOptions,
                ordinal,
                sequenceRequestedState,
                sequenceDelaySeconds);
        }

        /// <summary>
        /// Request a move down in command sequence
        /// </summary>
        /// <param name="consumedSignalObject">
        /// Consumed signal object
        /// </param>
        /// <param name="ordinal">
        /// Commands ordinal
        /// </param>
        /// <returns>
        /// The <see cref="TokenRequest"/>.
        /// </returns>
        public static TokenRequest MoveDownEditSequenceParameterLinkerManagerTokenRequest(
            ConsumedSignal.ConsumedSignalObject consumedSignalObject, 
            int ordinal)
        {
            // Only the signal object and its current ordinal are carried; the size of the step is
            // not part of the request.
            return new MoveDownEditSequenceParameterLinkerManagerTokenRequest(
                consumedSignalObject, 
                ordinal);
        }

        /// <summary>
        /// Request a move up in command sequence
        /// </summary>
        /// <param name="consumedSignalObject">
        /// Consumed signal object
        /// </param>
        /// <param name="ordinal">
        /// Commands ordinal
        /// </param>
        /// <returns>
        /// The <see cref="TokenRequest"/>.
        /// </returns>
        public static TokenRequest MoveUpEditSequenceParameterLinkerManagerTokenRequest(
            ConsumedSignal.ConsumedSignalObject consumedSignalObject, 
            int ordinal)
        {
            // Takes the same inputs as move down; only the token type tells the two directions
            // apart.
            return new MoveUpEditSequenceParameterLinkerManagerTokenRequest(
                consumedSignalObject,
                ordinal);
        }

        /// <summary>
        /// Requests the function list for a signal
        /// </summary>
        /// <param name="signalId">
        ///  Signal id
        /// </param>
        /// <returns>
        /// The <see cref="TokenRequest"/>.
        /// </returns>
        public static TokenRequest GetConsumedSignalUsedLinkerManagerTokenRequest(int signalId)
        {
            // The lookup key is the signal id alone, so the result can span several functions.
            return new GetConsumedSignalUsedLinkerManagerTokenRequest(signalId);
        }

        /// <summary>
        /// The remove consumed signal for delete linker manager token request.
        /// </summary>
        /// <param name="signalId">
        /// The signal id.
        /// </param>
        /// <returns>
        /// The <see cref="TokenRequest"/>.
        /// </returns>
        public static TokenRequest RemoveConsumedSignalForDeleteLinkerManagerTokenRequest(int signalId)
        {
            // Only the signal id is carried, so every link of that signal is in scope.
            return new RemoveConsumedSignalForDeleteLinkerManagerTokenRequest(signalId);
        }

        /// <summary>
        /// The get consumed signals by function token request.
        /// </summary>
        /// <param name="function">
        /// The function.
        /// </param>
        /// <returns>
        /// The <see cref="TokenRequest"/>.
        /// </returns>
        public static TokenRequest GetConsumedSignalsByFunctionTokenRequest(IFunction function)
        {
            // Reading UId throws a NullReferenceException when function is null.
            return new ConsumedSignalsByFunctionTokenRequest(function.UId);
        }

        /// <summary>
        /// The get consumed signals by function token request.
        /// </summary>
        /// <param name="functionId">
        /// The function id.
        /// </param>
        /// <returns>
        /// The <see cref="TokenRequest"/>.
        /// </returns>
        public static TokenRequest GetConsumedSignalsByFunctionTokenRequest(int functionId)
        {
            // Overload for callers that already hold the function id.
            return new ConsumedSignalsByFunctionTokenRequest(functionId);
        }

        /// <summary>
        /// The <see cref="TokenRequest"/>.
        /// </summary>
        /// <returns>
        /// The <see cref="TokenRequest"/>.
        /// </returns>
        public static TokenRequest GetConsumedUsedConsumedSignalExceptDbTokenRequest()
        {
            // This request has no parameters.
            return new ConsumedUsedConsumedSignalExceptDbTokenRequest();
        }

        /// <summary>
        /// The swap consumed signal token request.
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
        /// <returns>
        /// The <see cref="TokenRequest"/>.
        /// </returns>
        internal static TokenRequest SwapConsumedSignalTokenRequest(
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
            // Internal, so only code in this assembly can request a swap. Ordinals may be null for
            // either side.
            return new SwapConsumedSignalTokenRequest(
                signalIdFirst,
                signalIdSecond,
                partNumberFirst,
                partNumberSecond,
                ownerIdemIdFirst,
                ownerIdemIdSecond,
                functionItemNameFirst,
                functionItemNameSecond,
                consumedOptionsFirst,
                consumedOptionsSecond,
                ordinalFirst,
                ordinalSecond);
        }

        /// <summary>
        /// The swap all consumed signal token request.
        /// </summary>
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
        /// <returns>
        /// The <see cref="TokenRequest"/>.
        /// </returns>
        internal static TokenRequest SwapAllConsumedSignalTokenRequest(
            string partNumberFirst,
            string partNumberSecond,
            int ownerIdemIdFirst,
            int ownerIdemIdSecond,
            string functionItemNameFirst,
            string functionItemNameSecond)
        {
            // Swaps whole function items, so no signal ids or options are given.
            return new SwapAllConsumedSignalTokenRequest(
                partNumberFirst,
                partNumberSecond,
                ownerIdemIdFirst,
                ownerIdemIdSecond,
                functionItemNameFirst,
                functionItemNameSecond);
        }

        /// <summary>
        /// The move to other consumed signal token request.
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
        /// <returns>
        /// The <see cref="TokenRequest"/>.
        /// </returns>
        public static TokenRequest MoveToOtherConsumedSignalTokenRequest(
           int signalId,
           string functionItemStartName,
           string functionItemStopName,
           string functionPartNumber)
        {
            // The start and stop item names and the part number are stored exactly as given.
            return new MoveToOtherConsumedSignalTokenRequest(
                signalId,
                functionItemStartName,
                functionItemStopName,
                functionPartNumber);
        }

        /// <summary>
        /// The check if other function must be changed.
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
        /// <returns>
        /// The <see cref="TokenRequest"/>.
        /// </returns>
        public static TokenRequest CheckIfOtherFunctionMustBeChanged(
           int signalId, 
           string functionItemStartName, 
           string functionItemStopName, 
           string functionPartNumber)
        {
            // Takes the same inputs as the move request, so the same values can be checked first
            // and then moved.
            return new CheckIfOtherFunctionMustBeChangedRequest(
                signalId, 
                functionItemStartName,
                functionItemStopName,
                functionPartNumber);
        }
    }
}
