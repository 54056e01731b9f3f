namespace FENTATIA.Model.Serializations.FunctionConfiguration.PredefinedFunctions
{
    using FENTATIA.Model.Common;
    using FENTATIA.Model.Core;
    using FENTATIA.Model.Core.Functions;
    using FENTATIA.Model.Management.ConsumedSignalsLinker;
    using FENTATIA.Model.PredefinedFunctions;
    using FENTATIA.Model.Serializations.FunctionConfiguration;
    using FENTATIA.Model.Extensions;
    using static FENTATIA.Model.Options.OptionCalendarActivityV2;
    using FENTATIA.Model.Options;
    using POR = FENTATIA.Model.PredefinedFunctions;

    /// <summary>
    /// Class FCDatabase001.
    /// </summary>
    internal class FCDatabase001 : FCPredefinedBaseFunction<POR.FnDatabase001>
    {
        /// <summary>
        /// Gets or sets the sequence used buffer.
        /// </summary>
        /// <value>NeedXmlComment</value>
        private FCSequenceUsed SequenceUsedBuffer { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="FCDatabase001"/> class.
        /// </summary>
        /// <param name="fnDb">The function.</param>
        /// <param name="config">The configuration.</param>
        /// <param name="autoBuffer">The automatic buffer.</param>
        /// <param name="_sequenceUsedBuffer">The sequence used buffer.</param>
        public FCDatabase001(POR.FnDatabase001 fnDb, FCConfiguration config, AutomaticGeneratedFunctionBuffer autoBuffer, FCSequenceUsed _sequenceUsedBuffer)
            : base(fnDb, config, autoBuffer)
        {
            // Stored for this instance but never read by the shown methods.
            this.SequenceUsedBuffer = _sequenceUsedBuffer;

            // The event, history and analogue inputs are registered at low priority. Only event
            // and history go through the standard output handling, while the analogue variables
            // use the export below.
            this.Manage_InputSignals(this.CurrentFunction.DataEvent, false, SchedulerPriority.LOW_PRIORITY);
            this.Manage_InputSignals(this.CurrentFunction.DataHistory, false, SchedulerPriority.LOW_PRIORITY);
            this.Manage_InputSignals(this.CurrentFunction.AnalogueVariables, false, SchedulerPriority.LOW_PRIORITY);

            this.Manage_OutputsSignals(this.CurrentFunction.DataEvent);
            this.Manage_OutputsSignals(this.CurrentFunction.DataHistory);

            // Analogue outputs are exported even when they are not linked elsewhere, as long as
            // their provider is active.
            this.Manage_OutputsSignalsNotLinkedToo(this.CurrentFunction.AnalogueVariables);
        }

        /// <summary>
        /// Manages the outputs signals not linked too.
        /// </summary>
        /// <param name="functionItemSignal">The function item signal.</param>
        private void Manage_OutputsSignalsNotLinkedToo(FunctionItemSignalAnalogVariables functionItemSignal)
        {
            foreach (var item in functionItemSignal.ConsumedSignals())
            {
                Signal signal = this.CurrentInstallation[item.SignalId] as Signal;
                // Only active providers with an Output direction are exported; inputs, states and
                // inactive devices are skipped.
                if (signal != null && signal.Provider.IsActive && signal.Direction == SignalDirections.Output)
                {
                    FCOutput fcOutLink = new FCOutput(signal, true);
                    this.Configuration.Add(fcOutLink);
                }
            }
        }

        /// <summary>
        /// Manages this instance.
        /// </summary>
        protected override void Manage_Me()
        {
            // nothing
        }

        /// <summary>
        /// Ons the manage calendar activity.
        /// </summary>
        /// <param name="activity">The activity.</param>
        /// <param name="calActivity">The cal activity.</param>
        protected override void OnManageCalendarActivity(OptionCalendarActivityV2 activity, FCCalendarActivity calActivity)
        {
            // nothing
        }
    }
}
