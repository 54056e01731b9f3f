/*
 * Holds the settings for serializing an FnTemperatureZone001 cooling zone: the shared sequence
 * buffer, a shared-function flag and a common-setpoint flag. Its Manage_Me override is empty, so
 * the constructor's final call writes no record of its own. Its calendar hook maps activity option
 * values to begin, end and disable flags in the same way as the intruder group.
 */
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Management.Common;
using FENTATIA.Model.Management.ConsumedSignalsLinker.ConsumedSignal;
using FENTATIA.Model.Options;
using FENTATIA.Model.PredefinedFunctions;
using Interval = FENTATIA.Model.BlockDescription.Enumerations.Enums.Interval;

namespace FENTATIA.Model.Serializations.FunctionConfiguration.PredefinedFunctions
{
    class FCTemperatureZoneCooling001 : FCPredefinedBaseFunction<FnTemperatureZone001>
    {
        private FCSequenceUsed SequenceUsedBuffer { get; set; }

        private bool UseCommonSetpoint { get; set; }

        private bool IsSharedFunction { get; set; }

        public FCTemperatureZoneCooling001(FnTemperatureZone001 fnTemperatureZone, FCConfiguration config,
            AutomaticGeneratedFunctionBuffer autoBuffer, FCSequenceUsed _sequenceUsedBuffer, bool isSharedFunction,
            bool useCommonSetpoints) : base(
            fnTemperatureZone, config, autoBuffer)
        {
            // The three values are only stored here; nothing in this class reads them.
            SequenceUsedBuffer = _sequenceUsedBuffer;
            UseCommonSetpoint = useCommonSetpoints;
            IsSharedFunction = isSharedFunction;

            Manage_Me();
        }

        /// <summary>
        /// Zero maps to 0 and positive values to 1, while negative values leave fields unchanged.
        /// For example, Raise 0, Fall 2 and Steady 1 give BeginValue 0, EndValue 1, BeginDisable 1,
        /// ThroughDisable 1 and EndDisable 0.
        /// </summary>
        protected override void OnManageCalendarActivity(OptionCalendarActivityV2 optionActivity,
            FCCalendarActivity serializedActivity)
        {
            if (optionActivity.Raise.CurrentValue == 0)
            {
                serializedActivity.BeginValue = 0;
            }

            if (optionActivity.Raise.CurrentValue > 0)
            {
                serializedActivity.BeginValue = 1;
            }

            if (optionActivity.Fall.CurrentValue == 0)
            {
                serializedActivity.EndValue = 0;
            }

            if (optionActivity.Fall.CurrentValue > 0)
            {
                serializedActivity.EndValue = 1;
            }

            if (optionActivity.Steady.CurrentValue == 0)
            {
                serializedActivity.ThroughDisable = 0;
            }

            if (optionActivity.Steady.CurrentValue > 0)
            {
                serializedActivity.BeginDisable = 1;
                serializedActivity.ThroughDisable = 1;
                serializedActivity.EndDisable = 0;
            }
        }

        /// <summary>
        /// The body is empty, so Configuration.Add is never reached from this class.
        /// </summary>
        protected override void Manage_Me()
        {
        }
    }
}
