using System.Linq;
using FENTATIA.Model.Core;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Management.Database;

namespace FENTATIA.Model.Helpers
{
    /// <summary>
    /// How many times a signal is used: the function links of the consumed-signals linker, plus
    /// the database manager's choices (history, event or real time) for it. UpdateCurrentObject
    /// refreshes the count kept by a signal, or by each signal of a module or function, and writes
    /// the signal back to the installation.
    /// </summary>
    public class UsedTimesHelper
    {
        private static readonly UsedTimesHelper _helper = new UsedTimesHelper();

        private UsedTimesHelper()
        {
        }

        public static UsedTimesHelper GetInstance()
        {
            return _helper;
        }

        public int GetUsedTimesForSignal(ISignal signal)
        {
            var items = DatabaseManager.Instance.ProcessGetAggregatorItemDb()?.LstAggregatorItemDb;
            var inDatabase = items == null ? 0 : items.SelectMany(a => a.GetLstItemDb())
                .Count(i => i.UId == signal.UId && (i.IsInHistory || i.IsInEvent || i.IsInRealtime));
            return GetUsedTimesForSignalNoDatabaseManager(signal) + inDatabase;
        }

        /// <summary>
        /// The function links only; the database manager calls it while it builds its own items.
        /// </summary>
        public int GetUsedTimesForSignalNoDatabaseManager(ISignal signal)
        {
            return signal.GetConsumedSignalUsed().Count;
        }

        public void UpdateCurrentObject(Interfaces.IElement element, bool emitEvent = true)
        {
            var signals = element is ISignalProvider provider
                ? provider.ProvidedSignals.Values.SelectMany(l => l)
                : new[] { element as ISignal };
            var installation = Installation.Installation.GetInstance();
            foreach (var signal in signals.OfType<Signal>())
            {
                if (signal.RefreshUsedTimes())
                    installation.Update(signal, null, emitEvent);
            }
        }
    }
}
