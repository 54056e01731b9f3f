/*
 * Models a Smart Dupline car park display module. Construction picks a restored or new id. OnInit
 * then fills in the firmware revision limits, bus load, one output signal, four diagnostic signals
 * and a single car park display option. The accessor properties read those signals and that option
 * back. The signal accessors index ProvidedSignals by position, so they depend on the order in
 * which OnInit adds signals, and each Relationship assignment right after an Add goes through such
 * an accessor. SwitchToRevision changes only whether park help is offered, based on the revision
 * number.
 */
namespace FENTATIA.Model.Core.Modules.CarPark
{
    using System.Linq;

    using FENTATIA.Model.Common;
    using FENTATIA.Model.Core.Modules.Dupline;
    using FENTATIA.Model.Diagnostics;
    using FENTATIA.Model.Factories;
    using FENTATIA.Model.Interfaces;
    using FENTATIA.Model.Options;
    using FENTATIA.Model.Templates;
    using FENTATIA.ObjectModel.OptionModels;
    using FENTATIA.ObjectModel.OptionModels.CarParkModels;

    internal class PNSB2DI48524 : CarParkBase
    {
        public PNSB2DI48524()
            : base("SBP2DI48524", ElementFamilies.Module__CarPark, NetworkFamilies.SmartDupline)
        {
        }

        public PNSB2DI48524(int idToRestore)
            : base("SBP2DI48524", ElementFamilies.Module__CarPark, idToRestore, NetworkFamilies.SmartDupline)
        {
        }

        /// <summary>
        /// Uses the stored Uid when the parameter carries one, so a reloaded module keeps its
        /// identity; otherwise the parameterless constructor is used without an explicit id.
        /// Location is copied in either case.
        /// </summary>
        public static PNSB2DI48524 GetNewInstance(InstanceParameter instParam)
        {
            PNSB2DI48524 module = instParam.Uid.HasValue ? new PNSB2DI48524(instParam.Uid.Value) : new PNSB2DI48524();
            module.CurrentLocation = instParam.Location;
            return module;
        }

        protected override void OnInit()
        {
            base.OnInit();

            this.Revision.TypeFamily = 42;
            this.Revision.TypeSubFamily = 16;
            // Current and maximum are both 3, so a new module starts at the newest revision; the
            // compatibility string lists 0 to 3, the same range SwitchToRevision handles.
            this.Revision.MaxFwRevision = this.Revision.Current = 3;
            this.Revision.MinFwRevision = 0;
            this.Revision.Compatibility.Add("0,1,2,3");

            this.BusLoad = new BusLoad(1, 4.5);

            this.ProvidedSignals[SignalDirections.Output].Add(FactorySignal.GetSignal(this, SignalDirections.Output, 
                SignalModalities.Out_Real_Digital_Carpark_Predown_Display, 5, 1));
            // SignalOutputPredownDisplay reads Output[0], which is the signal just added, so this
            // assignment must stay after the Add.
            this.SignalOutputPredownDisplay.Relationship = "out_1";

            // DIAGNOSTICS[signal]: diagnostic_display_disconnected
            var diagInfoSign1 = new DiagnosticInfoDigitalModule(4, 
                                                                DiagnosticInfoDigitalModule.DataLength.Byte, 
                                                                1.0, 
                                                                0);
            // Diagnostic signals are added in a fixed order: disconnected at index 0, type not
            // correct at 1, configuration ok at 2, quality index at 3; the Signal accessors rely
            // on these positions.
            this.ProvidedSignals[SignalDirections.Diagnostic].Add(FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic,
                mode: SignalModalities.In_Real_Digital_Diagnostic_display_disconnected,
                priority: SchedulerPriority.LOWEST_PRIORITY, diagnostic: diagInfoSign1));
            this.SignalDiagnosticDisplayIsConnected.Relationship = "diagnostic_display_disconnected";

            // DIAGNOSTICS[signal]: diagnostic_display_type_not_correct 
            var diagInfoSign2 = new DiagnosticInfoDigitalModule(4,
                DiagnosticInfoDigitalModule.DataLength.Byte,
                1.0, 1);
            // Its diagnostic info matches the disconnected signal's except for the last argument,
            // 1 instead of 0.
            this.ProvidedSignals[SignalDirections.Diagnostic].Add(FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic,
                SignalModalities.In_Real_Digital_Diagnostic_display_not_correct,
                SchedulerPriority.LOWEST_PRIORITY, diagInfoSign2, 2));
            this.SignalDiagnosticDisplayIsCorrect.Relationship = "diagnostic_display_type_not_correct";

            // DIAGNOSTICS[signal]: diagnostic_configuration_ok
            this.ProvidedSignals[SignalDirections.Diagnostic].Add(FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic,
                mode: SignalModalities.In_Real_Digital_Diagnostic_ConfigurationOk,
                priority: SchedulerPriority.LOWEST_PRIORITY, prog: 3));
            this.SignalDiagnosticConfigurationOk.Relationship = "diagnostic_configuration_ok";

            // DIAGNOSTICS[signal]: diagnostic_qi
            var diagInfoSign3 = FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic,
                SignalModalities.In_Real_Analogue_Diagnostic_QualityIndex, SchedulerPriority.LOWEST_PRIORITY, 4) as Signal;
            // The quality index is an analogue value; this option gives its range, addressing and
            // scaling, and is attached to the signal before the signal is added.
            var optionSignQi = FactoryOption.GetOption(OptionFamilies.Module_Analogue_QualityIndex, this) as
                          OptionAnalogueSignal;
            optionSignQi.Min_Value = 0.0;
            optionSignQi.Max_Value = 100.0;
            optionSignQi.Priority = SchedulerPriority.LOW_PRIORITY;
            optionSignQi.ReadAddress = 3;
            // uint.MaxValue formatted with invariant culture gives the text 4294967295 regardless
            // of the machine's locale.
            optionSignQi.InvalidValue = System.Convert.ToString(uint.MaxValue, System.Globalization.CultureInfo.InvariantCulture);
            optionSignQi.WriteAddress = -1;
            optionSignQi.Num_bytes = 1;
            optionSignQi.Multiplier = 1.0;
            optionSignQi.Unit_Exponent = 1;
            optionSignQi.MeasureUnit = FENTATIA.Common.MeasureUnits.Percentage;
            diagInfoSign3.AnalogInfo = optionSignQi;
            this.ProvidedSignals[SignalDirections.Diagnostic].Add(diagInfoSign3);
            this.SignalDiagnosticQualityIndex.Relationship = "diagnostic_qi";

            // Specific options
            _cpOtionId = new OptionIdentifier(this.UId, "Options.CarParkDisplayModule", "ModuleProperty");

            // Both collections are emptied before the module's own option is added, so anything
            // placed there earlier is discarded and CarParkOption finds exactly one match.
            this.Properties.Clear();

            this.AvailableOptions.Clear();
            this.AvailableOptions.Add(OptionsFactory.Instance.GetOption<CarParkDisplayModuleOptions>(_cpOtionId, true));
            // Must follow the Add above: CarParkOption looks the option up by _cpOtionId and would
            // return null before it.
            this.CarParkOption.AvailableDisplay.Value = "CP2";
        }

        /// <summary>
        /// Only IsParkhelpAvailable changes: revisions 0, 1 and 2 set it false, 3 sets it true, and
        /// any other value returns leaving it as it was. For example, rev.Current of 2 gives false.
        /// </summary>
        public override void SwitchToRevision(ElementRevision rev)
        {
            switch (rev.Current)
            {
                case 0:
                case 1:
                case 2:
                    CarParkOption.IsParkhelpAvailable = false;
                    break;
                case 3:
                    CarParkOption.IsParkhelpAvailable = true;
                    break;
                default:
                    return;
            }
        }

        #region Signals

        /// <summary>
        /// Returns the same Output[0] signal as SignalOutputPredownDisplay; the as cast yields null
        /// if that entry is not a ModuleSignal, and the indexer fails if no output signal exists
        /// yet.
        /// </summary>
        public ModuleSignal SignalPredownDisplay
        {
            get
            {
                return this.ProvidedSignals[FENTATIA.Model.Common.SignalDirections.Output][0] as ModuleSignal;
            }
        }

        public ModuleSignalDiagnostic SignalDiagnosticDisplayIsConnected
        {
            get
            {
                return this.ProvidedSignals[FENTATIA.Model.Common.SignalDirections.Diagnostic][0] as ModuleSignalDiagnostic;
            }
        }

        public ModuleSignalDiagnostic SignalDiagnosticDisplayIsCorrect
        {
            get
            {
                return this.ProvidedSignals[FENTATIA.Model.Common.SignalDirections.Diagnostic][1] as ModuleSignalDiagnostic;
            }
        }

        public ModuleSignalDiagnostic SignalDiagnosticConfigurationOk
        {
            get
            {
                return this.ProvidedSignals[FENTATIA.Model.Common.SignalDirections.Diagnostic][2] as ModuleSignalDiagnostic;
            }
        }

        public ModuleSignalDiagnostic SignalDiagnosticQualityIndex
        {
            get
            {
                // Index 3 is the quality index signal, added last in OnInit with its analogue
                // option attached.
                return this.ProvidedSignals[FENTATIA.Model.Common.SignalDirections.Diagnostic][3] as ModuleSignalDiagnostic;
            }
        }

        /// <summary>
        /// Same signal as SignalPredownDisplay; OnInit uses this one to set the relationship.
        /// </summary>
        public ModuleSignal SignalOutputPredownDisplay
        {
            get
            {
                return this.ProvidedSignals[FENTATIA.Model.Common.SignalDirections.Output][0] as ModuleSignal;
            }
        }
        #endregion


        #region Additional Options 

        public CarParkDisplayModuleOptions CarParkOption
        {
            get
            {
                // Matches on _cpOtionId; SingleOrDefault returns null when no option has that
                // identifier and throws if more than one does; OnInit leaves exactly one.
                return this.AvailableOptions.SingleOrDefault(o => _cpOtionId.Equals(o.Identifier)) as CarParkDisplayModuleOptions;
            }
        }
        #endregion
    }
}
