using System.Linq;
using FENTATIA.Model.Core;
using FENTATIA.Model.Interfaces;
using IElement = FENTATIA.Model.Interfaces.IElement;
using ConsumedSignalObject = FENTATIA.Model.Management.ConsumedSignalsLinker.ConsumedSignal.ConsumedSignalObject;
using FENTATIA.Model.Management.ConsumedSignalsLinker;
using FENTATIA.Model.Management.ConsumedSignalsLinker.Tokens.Response;
using ConsumedSignalsTokenFactory = FENTATIA.Model.Management.ConsumedSignalsLinker.TokenFactory;

namespace FENTATIA.Model.Helpers
{
    /// <summary>
    /// How many times a signal is used: the links by which functions (the database among them)
    /// consume it, as the consumed-signals linker holds them.
    /// </summary>
    public class UsedTimesHelper
    {
        private const string DatabaseFunctionPartNumber = "FN__Database001";

        private static readonly UsedTimesHelper _instance = new UsedTimesHelper();

        private UsedTimesHelper()
        {
        }

        public static UsedTimesHelper GetInstance()
        {
            return _instance;
        }

        private static ConsumedSignalsLinkerManager Linker => ConsumedSignalsLinkerManager.Instance;

        public int GetUsedTimesForSignal(ISignal signal)
        {
            return GetLinks(signal).Count();
        }

        /// <summary>The uses of the signal other than its logging by the database.</summary>
        public int GetUsedTimesForSignalNoDatabaseManager(ISignal signal)
        {
            return GetLinks(signal).Count(l => l.FunctionPartNumber != DatabaseFunctionPartNumber);
        }

        /// <summary>
        /// Counts the uses of the element's signals again (the element's own when it is a signal),
        /// so that their UsedTimes follow; forceNotify tells of every count, changed or not.
        /// </summary>
        public void UpdateCurrentObject(IElement element, bool forceNotify = false)
        {
            if (element is Signal signal)
            {
                signal.RefreshUsedTimes(forceNotify);
                return;
            }
            if (element is ISignalProvider provider && provider.ProvidedSignals != null)
            {
                foreach (var providedSignal in provider.ProvidedSignals.Values.SelectMany(s => s).OfType<Signal>())
                {
                    providedSignal.RefreshUsedTimes(forceNotify);
                }
            }
        }

        private static System.Collections.Generic.IEnumerable<ConsumedSignalObject> GetLinks(ISignal signal)
        {
            if (signal == null)
            {
                return Enumerable.Empty<ConsumedSignalObject>();
            }
            var response = Linker.ProcessToken(ConsumedSignalsTokenFactory.GetConsumedSignalUsedLinkerManagerTokenRequest(signal.UId))
                as GetConsumedSignalUsedLinkerManagerTokenResponse;
            return response?.ResponseList ?? Enumerable.Empty<ConsumedSignalObject>();
        }
    }
}
