/*
 * Defines the options that make up one astronomical clock function and registers them with an
 * options manager. The private GetOptions builds eleven options in a fixed order, each owned by
 * the function id fxId and getting ids from an id helper; the public overload adapts an
 * IUniqueIdentifierHelper to IIdHelper through UniqueIds. SetupOptions adds each built option to
 * the manager and then points the option back at that manager.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FENTATIA.Assets;
using static FENTATIA.Localization.Keys.Function;
using FENTATIA.ObjectModel.Interfaces;
using FENTATIA.ObjectModel.OptionModels.Functions.Commands;
using FENTATIA.ObjectModel.OptionModels.Functions.FunctionOptions;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.Links;
using GenericParameterKeys = FENTATIA.Localization.Keys.Function.Generic.Parameters;
using ClockParameterKeys = FENTATIA.Localization.Keys.Function.AstronomicalClock.Parameters;
using ClockStatusKeys = FENTATIA.Localization.Keys.Function.AstronomicalClock.Parameters.Status;

namespace FENTATIA.ObjectModel.OptionModels.Functions.FnAstronomicalClock
{
    public static class AstronomicalClockOptionHelper
    {
        #region - [Constants] -

        // Options Name
        public const String Status = "Status";
        public const String Printf = "Printf";
        public const String Action = "Action";
        public const String Icon = "Icon";
        public const String UserNote = "UserNote";
        /// <summary>
        /// Compass and Status name the two option classes of this folder; the other names are
        /// generic int or string options and local groups.
        /// </summary>
        public const String Compass = "Compass";
        public const String TimerDisable = "TimerDisable";
        public const String CustomOptions = "CustomOptions";
        public const String LocalCommands = "LocalCommands";
        public const String LocalOutputs = "LocalOutputs";
        public const String LocalFeedbacks = "LocalFeedbacks";

        #endregion - [Constants] -

        /// <summary>
        /// Setup all function options
        /// </summary>
        /// <remarks>
        /// Handles the addition of options to the options manager.
        /// Must be called when options manager is ready.
        /// </remarks>
        public static void SetupOptions(Int32 fxId, IIdHelper uidHlp, IOptionManager optionManager)
        {
            // Each option is added to the manager before its OptionManager property is set, so the
            // manager receives it with that property still unassigned.
            foreach (FunctionOptionBase op in GetOptions(fxId, uidHlp))
            {
                optionManager.Add(op);
                op.OptionManager = optionManager;
            }
        }

        /// <summary>
        /// The options of one function, with ids from the model's unique identifier helper.
        /// </summary>
        public static IList<FunctionOptionBase> GetOptions(Int32 fxId, IUniqueIdentifierHelper uidHlp)
        {
            // Wraps the helper so that both public entry points share the same private builder.
            return GetOptions(fxId, new UniqueIds(uidHlp));
        }

        /// <summary>
        /// Adapts IUniqueIdentifierHelper to IIdHelper; GetNewId ignores its temp argument and
        /// always forwards to the wrapped helper's parameterless GetNewId.
        /// </summary>
        private sealed class UniqueIds : IIdHelper
        {
            private readonly IUniqueIdentifierHelper _uidHlp;
            public UniqueIds(IUniqueIdentifierHelper uidHlp) { _uidHlp = uidHlp; }
            public int GetNewId(bool? temp = false) { return _uidHlp.GetNewId(); }
        }

        private static IList<FunctionOptionBase> GetOptions(Int32 fxId, IIdHelper uidHlp)
        {
            // The collection initializer runs top to bottom, so the explicit GetNewId(false) calls
            // request ids in list order. TimerDisable spans 0 to 86399 seconds, one second short
            // of a day (86400 s), and CustomOptions spans 0 to 65535, the unsigned 16-bit range,
            // with a null localization key.
            return new List<FunctionOptionBase>()
            {
                // Status
                new AstronomicalClockStatus
                        (uidHlp.GetNewId(false), fxId, Status, ClockStatusKeys.Name),
                // Trace
                FunctionOptionHelper.GetOptionInt
                        (Printf, fxId, uidHlp, 0, 0, 0, FormatEnum.NumberInt, "", GenericParameterKeys.LogEnable),
                // Actions
                FunctionOptionHelper.GetOptionInt
                        (Action, fxId, uidHlp, 0, 0, 0, FormatEnum.NumberInt, "", GenericParameterKeys.Action),
                // Icon
                FunctionOptionHelper.GetOptionString(Icon, fxId, uidHlp, "AstronomicalClock0", GenericParameterKeys.Icon),
                // Write here a note
                FunctionOptionHelper.GetOptionString(UserNote, fxId, uidHlp, String.Empty, GenericParameterKeys.UserNote),

                // Definition of compass dafaults settings
                new AstronomicalClockCompass(uidHlp.GetNewId(false), fxId, Compass, ClockParameterKeys.Compass.Name),
                // Timeout from the last disable
                FunctionOptionHelper.GetOptionInt
                        (TimerDisable, fxId, uidHlp, 0, 86399, 0, FormatEnum.Duration, "EngTimeSec", ClockParameterKeys.DisableTimeout),
                // Custom options
                FunctionOptionHelper.GetOptionInt
                        (CustomOptions, fxId, uidHlp, 0, 65535, 0, FormatEnum.NumberInt, "", null),

                // Local commands
                new LocalGroupOptions(uidHlp.GetNewId(false), fxId, LocalCommands),
                // Local outputs
                new LocalGroupOptions(uidHlp.GetNewId(false), fxId, LocalOutputs),
                // Local feadbacks
                new LocalGroupOptions(uidHlp.GetNewId(false), fxId, LocalFeedbacks),
            };
        }
    }
}
