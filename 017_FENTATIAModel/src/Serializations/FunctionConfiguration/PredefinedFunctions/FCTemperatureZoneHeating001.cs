/*
 * Prepares the serialization of a temperature zone function for heating. The constructor stores
 * the sequence buffer and the shared-function and common-setpoint flags before calling Manage_Me,
 * so those values are in place when it runs. Calendar activities are mapped the same way as in the
 * cool-system serializer: a positive Raise, Fall or Steady becomes 1 and zero becomes 0.
 */
namespace FENTATIA.Model.Serializations.FunctionConfiguration.PredefinedFunctions
{
    using Common;
    using Core.Functions;
    using Helpers;
    using Interfaces;
    using IO;
    using ISerializations;
    using Localization;
    using ManagementUnits;
    using Options;
    using FENTATIA.Model.PredefinedFunctions;

    internal class FCTemperatureZoneHeating001 : FCPredefinedBaseFunction<FnTemperatureZone001>
    {
        #region Properties

        /// <summary>
        /// Sequence buffer supplied by the caller and kept for the lifetime of the instance.
        /// </summary>
        private FCSequenceUsed SequenceUsedBuffer { get; set; }

        private bool UseCommonSetpoint { get; set; }

        private bool IsSharedFunction { get; set; }

        #endregion

        #region Methods

        /// <summary>
        ///     Prepares the serialization of the passed in predefined function.
        ///     This constructor starts its process.
        /// </summary>
        /// <param name="fnTemperatureZone">The munipulator that will serialize a predefined function</param>
        /// <param name="config">The root element of the configuration file we are preparing.</param>
        public FCTemperatureZoneHeating001(
            FnTemperatureZone001 fnTemperatureZone,
            FCConfiguration config,
            AutomaticGeneratedFunctionBuffer autoBuffer,
            FCSequenceUsed _sequenceUsedBuffer,
            bool isSharedFunction,
            bool useCommonSetpoints)
            : base(fnTemperatureZone, config, autoBuffer)
        {
            // All three assignments come before Manage_Me, so the stored values exist when it
            // runs.
            SequenceUsedBuffer = _sequenceUsedBuffer;
            UseCommonSetpoint = useCommonSetpoints;
            IsSharedFunction = isSharedFunction;
            this.Manage_Me();
        }

        /// <summary>
        /// Negative values leave BeginValue, EndValue and the disable fields unchanged. Steady 0
        /// clears only ThroughDisable, while Steady 2 sets BeginDisable 1, ThroughDisable 1 and
        /// EndDisable 0.
        /// </summary>
        protected override void OnManageCalendarActivity(OptionCalendarActivityV2 optionActivity, FCCalendarActivity serializedActivity)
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

        protected override void Manage_Me()
        {
        }

        #endregion
    }
}
