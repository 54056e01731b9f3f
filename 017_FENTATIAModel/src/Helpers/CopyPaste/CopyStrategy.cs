using System;
using System.Collections.Generic;
using System.Linq;
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.PredefinedFunctions;

namespace FENTATIA.Model.Helpers.CopyPaste
{
    /// <summary>
    /// Builds the copies that copy and paste insert: a module, function or location of the same
    /// kind as the source, with the source's settings. SignalCopyMatch pairs each copied signal's
    /// id with its copy's, so that the links of pasted functions can follow the pasted modules.
    /// </summary>
    internal static class CopyStrategy
    {
        static CopyStrategy()
        {
            SignalCopyMatch = new Dictionary<int, int>();
        }

        /// <summary>
        /// Source signal id to copied signal id, for the paste in progress.
        /// </summary>
        public static Dictionary<int, int> SignalCopyMatch { get; set; }

        /// <summary>
        /// A new module of the source's model, at the same revision, with copies of its settings
        /// and of the work mode and options of each of its signals.
        /// </summary>
        public static ISignalProvider GetCopyOf(Interfaces.IModule module)
        {
            var source = module as Core.Module;
            if (source == null)
                return null;

            var copy = (Core.Module)Activator.CreateInstance(source.GetType(), true);
            copy.CurrentLocation = source.CurrentLocation;
            copy.SwitchToRevision(source.Revision.Current);

            foreach (var property in source.Properties.ToList())
            {
                var option = property.Value?.GetFullClone(copy);
                if (option == null)
                    continue;
                option.ResetUId();
                copy.Properties[property.Key] = option;
            }

            CopySignalSettings(source, copy);
            return copy;
        }

        /// <summary>
        /// A new function of the source's kind (built as the predefined function builds it), in
        /// the same location, with copies of its options and of the settings of its signals. Its
        /// items and links are copied afterwards with CopyFunctionItems.
        /// </summary>
        public static ISignalProvider GetCopyOf(Interfaces.IFunction function, bool isCopyFromFunction)
        {
            var source = function as Core.Function;
            var predefined = PredefinedFunctionHelper.GetAsPredefinedFunction(function);
            if (source == null || predefined == null)
                return null;

            var fresh = (PredefinedFunctions.FnBase)Activator.CreateInstance(predefined.GetType(), new object[] { null });
            var copy = fresh.RawFunction as Core.Function;
            if (copy == null)
                return null;

            copy.CurrentLocation = source.CurrentLocation;

            foreach (var option in source.Options.ToList())
            {
                var clone = option.Value?.GetFullClone(copy);
                if (clone == null)
                    continue;
                clone.ResetUId();
                copy.Options[option.Key] = clone;
            }

            CopySignalSettings(source, copy);
            return copy;
        }

        /// <summary>
        /// A new location of the source's kind; its sub-locations are pasted by the caller.
        /// </summary>
        public static Interfaces.ILocation GetCopyOf(Interfaces.ILocation location)
        {
            var copy = new Core.Location(location.PartNumber);
            copy.SetLocationFamily(location.Family);
            return copy;
        }

        /// <summary>
        /// Pairs the signals of a function with those of its copy: same direction, same ordinal.
        /// </summary>
        public static void SetFunctionSignalMatch(Interfaces.IFunction source, Interfaces.IFunction copy)
        {
            foreach (var direction in source.ProvidedSignals)
            {
                IList<ISignal> copied;
                if (!copy.ProvidedSignals.TryGetValue(direction.Key, out copied))
                    continue;

                foreach (var signal in direction.Value)
                {
                    var match = copied.FirstOrDefault(s => s.OrdinalCounter == signal.OrdinalCounter);
                    if (match != null && !SignalCopyMatch.ContainsKey(signal.UId))
                        SignalCopyMatch.Add(signal.UId, match.UId);
                }
            }
        }

        /// <summary>
        /// Copies each item of the source function onto the copy's item of the same name; with
        /// pasteLinks the copy also consumes the source's signals, or their pasted copies where
        /// the modules were pasted along.
        /// </summary>
        public static void CopyFunctionItems(Interfaces.IFunction source, Interfaces.IFunction copy, bool pasteLinks)
        {
            foreach (var item in source.FunctionItems)
            {
                FunctionItem target;
                if (!copy.FunctionItems.TryGetValue(item.Key, out target))
                    continue;

                target.UpdateFrom(item.Value);

                var sourceSignals = item.Value as FunctionItemSignal;
                var targetSignals = target as FunctionItemSignal;
                if (!pasteLinks || sourceSignals == null || targetSignals == null)
                    continue;

                foreach (var consumed in sourceSignals.ConsumedSignals())
                {
                    int signalId;
                    if (!SignalCopyMatch.TryGetValue(consumed.SignalId, out signalId))
                        signalId = consumed.SignalId;

                    var options = consumed.ConfiguredOptions
                                          .Select(o => o.GetFullClone(o.Owner))
                                          .Where(o => o != null)
                                          .ToList();
                    targetSignals.AddConsumedSignalTokenRequest(signalId, options, consumed.SequenceRequestedState, consumed.SequenceDelaySeconds);
                }
            }
        }

        /// <summary>
        /// The copy takes the database logging choices of the source's signals.
        /// </summary>
        public static void CopyAggregators(Interfaces.IFunction source, Interfaces.IFunction copy, bool pasteLinks)
        {
            Management.Database.DatabaseManager.Instance.CopyAggregator(source as AbstractElement, copy as AbstractElement, SignalCopyMatch);
        }

        private static void CopySignalSettings(SignalProvider source, SignalProvider copy)
        {
            foreach (var direction in source.ProvidedSignals)
            {
                IList<ISignal> copied;
                if (!copy.ProvidedSignals.TryGetValue(direction.Key, out copied))
                    continue;

                foreach (var signal in direction.Value)
                {
                    var match = copied.FirstOrDefault(s => s.OrdinalCounter == signal.OrdinalCounter) as Signal;
                    match?.SetOptionAs(signal);
                }
            }
        }
    }
}
