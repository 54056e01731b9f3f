/*
 * Connects function item signals and consumed-signal objects to the ConsumedSignalsLinkerManager
 * singleton. Each linker operation builds a request token with TokenFactory, keyed by the owner
 * function's part number, its UId and the item name, and passes it to ProcessToken. Queries cast
 * the returned token to the expected response type and read its list or signal. Operations that
 * change links then look each affected id up in the Installation singleton; when the id is a
 * Signal, they call RefreshUsedTimes and Update so the installation holds the refreshed Signal.
 * Several lookups on ConsumedSignalObject bypass the linker and read only the Installation.
 */
using System.Collections.Generic;
using FENTATIA.Common;
using FENTATIA.Extensions;
using FENTATIA.Model.Common;
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Management.ConsumedSignalsLinker;
using FENTATIA.Model.Management.ConsumedSignalsLinker.ConsumedSignal;
using FENTATIA.Model.Management.ConsumedSignalsLinker.Tokens.Response;
using FENTATIA.Model.Options;

namespace FENTATIA.Model.Extensions
{
    public static class ConsumeSignalLinkerExtensions
    {
        /// <summary>
        /// Resolved on every access rather than cached, so each call uses whatever
        /// ConsumedSignalsLinkerManager.Instance returns at that moment.
        /// </summary>
        private static ConsumedSignalsLinkerManager Linker => ConsumedSignalsLinkerManager.Instance;

        /// <summary>
        /// Fetched anew on each use, like Linker. Methods index it by signal id and treat any
        /// result that is not a Signal as absent.
        /// </summary>
        private static Installation.Installation CurInstallation
        {
            get { return Installation.Installation.GetInstance(); }
        }

        /// <summary>
        /// Links signalId to this item with the given options and sequence values, which are passed
        /// through unchanged (-1 and 0 by default). It then refreshes the linked Signal and returns
        /// the ConsumedSignalObject carried by the add response.
        /// </summary>
        public static ConsumedSignalObject AddConsumedSignalTokenRequest(this FunctionItemSignal fi, int signalId, IList<Option> consumedOptions, double sequenceRequestedState = -1, int sequenceDelaySeconds = 0)
        {
            var response = Linker.ProcessToken(
                TokenFactory.AddConsumedSignalTokenRequest(
                    signalId,
                    fi.OwnerFunction.PartNumber,
                    fi.OwnerFunction.UId,
                    fi.Name,
                    consumedOptions,
                    sequenceRequestedState,
                    sequenceDelaySeconds)) as AddConsumedSignalLinkerManagerTokenResponse;

            // The refresh follows ProcessToken so that it sees the link just added; an id that is
            // not a Signal is left untouched.
            var s = CurInstallation[signalId] as Signal;
            if (s != null)
            {
                s.RefreshUsedTimes();
                CurInstallation.Update(s);
            }

            return response.ResponseSignal;
        }

        /// <summary>
        /// Not an extension method. Both items, ids, option lists and nullable ordinals go into one
        /// swap token, after which each of the two signals is refreshed separately.
        /// </summary>
        public static void SwapConsumedSignalTokenRequest(
            FunctionItemSignal fiFirst,
            FunctionItemSignal fiSecond,
            int signalIdFirst,
            int signalIdSecond,
            IList<Option> consumedOptionsFirst,
            IList<Option> consumedOptionsSecond,
            int? ordinalFirst,
            int? ordinalSecond)
        {
            Linker.ProcessToken(TokenFactory.SwapConsumedSignalTokenRequest(
                signalIdFirst,
                signalIdSecond,
                fiFirst.OwnerFunction.PartNumber,
                fiSecond.OwnerFunction.PartNumber,
                fiFirst.OwnerFunction.UId,
                fiSecond.OwnerFunction.UId,
                fiFirst.Name,
                fiSecond.Name,
                consumedOptionsFirst,
                consumedOptionsSecond,
                ordinalFirst,
                ordinalSecond));

            var s = CurInstallation[signalIdFirst] as Signal;
            if (s != null)
            {
                s.RefreshUsedTimes();
                CurInstallation.Update(s);
            }

            // The second signal is refreshed as well because the swap changes links on both sides.
            // Reusing s is harmless since the first Signal has already been passed to Update.
            s = CurInstallation[signalIdSecond] as Signal;
            if (s != null)
            {
                s.RefreshUsedTimes();
                CurInstallation.Update(s);
            }
        }

        /// <summary>
        /// Swaps every link between the two items with a single token.
        /// </summary>
        public static void SwapAllConsumedSignalTokenRequest(
            this FunctionItemSignal fiFirst,
            FunctionItemSignal fiSecond)
        {
            Linker.ProcessToken(TokenFactory.SwapAllConsumedSignalTokenRequest(
                fiFirst.OwnerFunction.PartNumber,
                fiSecond.OwnerFunction.PartNumber,
                fiFirst.OwnerFunction.UId,
                fiSecond.OwnerFunction.UId,
                fiFirst.Name,
                fiSecond.Name));

            // Runs after the swap, so walking both items' current lists refreshes each signal that
            // ends up linked to either item.
            foreach (var ele in fiFirst.ConsumedSignals())
            {
                var s = CurInstallation[ele.SignalId] as Signal;
                if (s != null)
                {
                    s.RefreshUsedTimes();
                    CurInstallation.Update(s);
                }
            }     

            foreach (var ele in fiSecond.ConsumedSignals())
            {
                var s = CurInstallation[ele.SignalId] as Signal;
                if (s != null)
                {
                    s.RefreshUsedTimes();
                    CurInstallation.Update(s);
                }
            }
        }

        public static void RemoveFunctionItemSignalsTokenRequest(this FunctionItemSignal fi)
        {
            // Captured before the removal token, so the loop below refreshes the signals that were
            // linked when removal started rather than the list left afterwards.
            var signalsToBeRefreshd = fi.ConsumedSignals();

            Linker.ProcessToken(
                TokenFactory.RemoveAllSignalsOfFunctionItemLinkerManagerTokenRequest(
                    fi.OwnerFunction.PartNumber,
                    fi.OwnerFunction.UId,
                    fi.Name));

            foreach (var ele in signalsToBeRefreshd)
            {
                var s = CurInstallation[ele.SignalId] as Signal;
                if (s != null)
                {
                    s.RefreshUsedTimes();
                    CurInstallation.Update(s);
                }
            }
        }

        /// <summary>
        /// Removes one link, identified by signal id, ordinal and the sequence values, then
        /// refreshes that Signal.
        /// </summary>
        public static void RemoveConsumedSignalTokenRequest(this FunctionItemSignal fi, int signalId, int ordinal, double sequenceRequestedState = -1, int sequenceDelaySeconds = 0)
        {
            Linker.ProcessToken(
                TokenFactory.RemoveConsumedSignalTokenRequest(
                    signalId,
                    fi.OwnerFunction.PartNumber,
                    fi.OwnerFunction.UId,
                    fi.Name,
                    ordinal,
                    sequenceRequestedState,
                    sequenceDelaySeconds));

            var s = CurInstallation[signalId] as Signal;
            if (s != null)
            {
                s.RefreshUsedTimes();
                CurInstallation.Update(s);
            }
        }

        /// <summary>
        /// Each pair's key is the signal id. As in the other removals, an id that is not a Signal
        /// is skipped.
        /// </summary>
        public static void RemoveMulitpleConsumedSignals(this FunctionItemSignal fi, IList<KeyValuePair<int, int>> signalToRemove)
        {
            // One linker call handles the whole list, and only afterwards is each key refreshed,
            // so a key that appears twice is refreshed twice.
            Linker.ProcessRemoveMultipleConsumedSignals(signalToRemove, fi.OwnerFunction.PartNumber, fi.OwnerFunction.UId, fi.Name);

            foreach (var ele in signalToRemove)
            {
                var s = CurInstallation[ele.Key] as Signal;
                if (s == null) continue;
                s.RefreshUsedTimes();
                CurInstallation.Update(s);
            }
        }

        public static void RemoveConsumedSignals(this FunctionItemSignal fi, IEnumerable<ISignal> signals)
        {
            // Each signal's UId is paired with -1. For signals with UIds 5 and 9 the list becomes
            // (5, -1), (9, -1), which then goes through the multiple-removal path.
            var remSignals = new List<KeyValuePair<int, int>>();

            foreach (var sign in signals)
            {
                remSignals.Add(new KeyValuePair<int, int>(sign.UId, -1));
            }

            RemoveMulitpleConsumedSignals(fi, remSignals);
        }

        public static int ConsumedSignalsCount(this FunctionItemSignal fi)
        {
            // Same query as ConsumedSignals, but a response of another type makes the as cast
            // yield null, which counts as 0.
            var response = Linker.ProcessToken(TokenFactory.GetConsumedSignalsByFunctionItemLinkerManagerTokenRequest(fi.OwnerFunction.PartNumber, fi.OwnerFunction.UId, fi.Name)) as GetConsumedSignalsByFunctionItemLinkerManagerTokenResponse;

            return response == null ? 0 : response.ResponseList.Count;
        }

        public static List<ConsumedSignalObject> ConsumedSignals(this FunctionItemSignal fi)
        {
            // The response's list is returned as the linker supplied it.
            var response = Linker.ProcessToken(
                TokenFactory.GetConsumedSignalsByFunctionItemLinkerManagerTokenRequest(
                    fi.OwnerFunction.PartNumber,
                    fi.OwnerFunction.UId,
                    fi.Name)) as GetConsumedSignalsByFunctionItemLinkerManagerTokenResponse;

            return response.ResponseList;
        }

        /// <summary>
        /// The consumed signal at consumedSignalPosition is used, and an empty list throws.
        /// A missing Signal gives string.Empty.
        /// </summary>
        public static string GetLocalizedMeasureUnit(this FunctionItemSignal fi, int consumedSignalPosition = 0)
        {
            var response = Linker.ProcessToken(
                TokenFactory.GetConsumedSignalsByFunctionItemLinkerManagerTokenRequest(
                    fi.OwnerFunction.PartNumber,
                    fi.OwnerFunction.UId,
                    fi.Name
                )
            ) as GetConsumedSignalsByFunctionItemLinkerManagerTokenResponse;

            // The index runs over this item's consumed list from the linker, so position 1 reads
            // the second consumed signal, and that entry's id is then resolved through the
            // installation.
            var s = CurInstallation[response.ResponseList[consumedSignalPosition].SignalId] as Signal;
            if (s == null) return string.Empty;
            
            // Converts the unit to its localized symbol text.
            return s.MeasureUnit.LocalizeSymbol();
        }

        /// <summary>
        /// Uses the consumed signal at consumedSignalPosition. Returns the out-of-range value -1
        /// when that signal is not a Signal.
        /// </summary>
        public static MeasureUnits GetMeasureUnit(this FunctionItemSignal fi, int consumedSignalPosition = 0)
        {
            var response = Linker.ProcessToken(TokenFactory.GetConsumedSignalsByFunctionItemLinkerManagerTokenRequest(fi.OwnerFunction.PartNumber, fi.OwnerFunction.UId, fi.Name)) as GetConsumedSignalsByFunctionItemLinkerManagerTokenResponse;

            // The position indexes this item's consumed list. If the id there is not a Signal, the
            // result is MeasureUnits.UnknownUnit.
            var s = CurInstallation[response.ResponseList[consumedSignalPosition].SignalId] as Signal;
            if (s == null) return MeasureUnits.UnknownUnit;

            return s.MeasureUnit;
        }

        /// <summary>
        /// Reads the unit directly from the installation using this object's SignalId, without a
        /// linker query.
        /// </summary>
        public static MeasureUnits GetMeasureUnit(this ConsumedSignalObject cSign, int consumedSignalPosition = 0)
        {
            var s = CurInstallation[cSign.SignalId] as Signal;
            if (s == null) return MeasureUnits.UnknownUnit;

            return s.MeasureUnit;
        }

        /// <summary>
        /// Nullable so that a missing Signal can be told apart from any real work mode.
        /// </summary>
        public static SignalModalities? CurrentWorkmode(this ConsumedSignalObject cso)
        {
            var s = CurInstallation[cso.SignalId] as Signal;
            if (s == null)
                return null;

            return s.CurrentWorkMode;
        }

        /// <summary>
        /// Takes the first entry of this item's consumed list and returns its provider's part
        /// number, or null when that id is not a Signal.
        /// </summary>
        public static string GetFirstSignalProviderPartNumber(this FunctionItemSignal fi, int consumedSignalPosition = 0)
        {
            var response = Linker.ProcessToken(
                TokenFactory.GetConsumedSignalsByFunctionItemLinkerManagerTokenRequest(
                    fi.OwnerFunction.PartNumber,
                    fi.OwnerFunction.UId,
                    fi.Name
                )
            ) as GetConsumedSignalsByFunctionItemLinkerManagerTokenResponse;

            var s = CurInstallation[response.ResponseList[0].SignalId] as Signal;
            if (s == null) return null;
            
            return s.Provider.PartNumber;
        }

        /// <summary>
        /// Null when the id does not resolve to a Signal.
        /// </summary>
        public static OptionAnalogueSignal GetConsumedSignalsAnalogueInfo(this ConsumedSignalObject cso)
        {
            var s = CurInstallation[cso.SignalId] as Signal;
            return s?.AnalogInfo ?? null;
        }

        public static IModule GetConsumedSignalsModule(this ConsumedSignalObject cso)
        {
            var s = CurInstallation[cso.SignalId] as Signal;

            // Null both when the Signal is missing and when its provider is not an IModule.
            return s != null && s.Provider is IModule ? s.Provider as IModule : null;
        }

        public static ISignalProvider GetConsumedSignalsProvider(this ConsumedSignalObject cso)
        {
            var s = CurInstallation[cso.SignalId] as Signal;

            // Null when the id does not resolve to a Signal.
            return s?.Provider ?? null;
        }

        public static int GetConsumedSignalsProviderUid(this ConsumedSignalObject cso)
        {
            var s = CurInstallation[cso.SignalId] as Signal;

            // -1 stands for "no Signal found", so callers can test the result without a null
            // check.
            return s?.Provider.UId ?? -1;
        }

        /// <summary>
        /// Because of the as Signal cast, an ISignal of another concrete type comes back null.
        /// </summary>
        public static ISignal GetConsumedSignal(this ConsumedSignalObject cso)
        {
            return CurInstallation[cso.SignalId] as Signal;
        }

        /// <summary>
        /// All four parameters are nullable and go into the token unchanged. No Signal in the
        /// installation is refreshed afterwards.
        /// </summary>
        public static void EditSequenceOptions(this ConsumedSignalObject cso,
            double? sequenceRequestedState = null,
            int? sequenceDelaySeconds = null,
            int? newOrdinal = null,
            int? oldOrdinal = null)
        {
            Linker.ProcessToken(
                TokenFactory.EditSequenceParameterLinkerManagerTokenRequest(
                    cso,
                    sequenceRequestedState,
                    sequenceDelaySeconds,
                    newOrdinal,
                    oldOrdinal));
        }

        /// <summary>
        /// Recreates a link at a given ordinal with explicit sequence values, whereas
        /// AddConsumedSignalTokenRequest supplies defaults. No Signal is refreshed here.
        /// </summary>
        public static ConsumedSignalObject RestoreConsumedSignal(this FunctionItemSignal fi, int signalId, IList<Option> consumedOptions, int ordinal, double sequenceRequestedState, int sequenceDelaySeconds)
        {
            Linker.ProcessToken(
                TokenFactory.RestoreConsumedSignalLinkerManagerTokenRequest(
                    signalId,
                    fi.OwnerFunction.PartNumber,
                    fi.OwnerFunction.UId,
                    fi.Name,
                    consumedOptions,
                    ordinal,
                    sequenceRequestedState,
                    sequenceDelaySeconds));

            return null;


        }
        /// <summary>
        /// Sends the move-down token for this object at the given ordinal; the linker performs the
        /// reordering.
        /// </summary>
        public static ConsumedSignalObject MoveDownEditSequenceSignal(this ConsumedSignalObject cso, int ordinal)
        {
            Linker.ProcessToken(TokenFactory.MoveDownEditSequenceParameterLinkerManagerTokenRequest(cso, ordinal));
            return null;
        }

        /// <summary>
        /// Sends the move-up token for this object at the given ordinal; the linker performs the
        /// reordering.
        /// </summary>
        public static ConsumedSignalObject MoveUpEditSequenceSignal(this ConsumedSignalObject cso, int ordinal)
        {
            Linker.ProcessToken(TokenFactory.MoveUpEditSequenceParameterLinkerManagerTokenRequest(cso, ordinal));
            return null;
        }

        /// <summary>
        /// Lists the links that consume the given signal. A null signal or a response of another
        /// type gives a new empty list instead of null.
        /// </summary>
        public static List<ConsumedSignalObject> GetConsumedSignalUsed(this ISignal signalToCheck)
        {
            if (signalToCheck != null)
            {
                var response = Linker.ProcessToken(TokenFactory.GetConsumedSignalUsedLinkerManagerTokenRequest(signalToCheck.UId)) as GetConsumedSignalUsedLinkerManagerTokenResponse;
                if (response != null)
                    return response.ResponseList;
            }

            return new List<ConsumedSignalObject>();
        }

        /// <summary>
        /// Same query keyed by a raw id, so it reads as an extension on int, e.g.
        /// 42.GetConsumedSignalUsedById().
        /// </summary>
        public static List<ConsumedSignalObject> GetConsumedSignalUsedById(this int signalToCheck)
        {
            var response = Linker.ProcessToken(TokenFactory.GetConsumedSignalUsedLinkerManagerTokenRequest(signalToCheck)) as GetConsumedSignalUsedLinkerManagerTokenResponse;
            if (response != null)
                return response.ResponseList;

            return new List<ConsumedSignalObject>();
            
        }

        /// <summary>
        /// Drops every link that uses this signal, then refreshes it with RefreshUsedTimes(true),
        /// the only call in this class that passes true.
        /// </summary>
        internal static void RemoveAllConsumedSignalUsedById(this ISignal signalToCheck)
        {
            Linker.ProcessToken(TokenFactory.RemoveConsumedSignalForDeleteLinkerManagerTokenRequest(signalToCheck.UId));

            var s = CurInstallation[signalToCheck.UId] as Signal;
            if (s != null)
            {
                s.RefreshUsedTimes(true);
                CurInstallation.Update(s);
            }
        }
    }
}
