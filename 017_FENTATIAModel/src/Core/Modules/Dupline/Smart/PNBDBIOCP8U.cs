/*
 * Models a Smart Dupline bus module with four digital inputs, four LED outputs and three
 * diagnostic signals, all created during OnInit. GetNewInstance chooses the restoring constructor
 * when an id is supplied and the fresh one otherwise, then assigns the location. OnInit calls the
 * base setup, records the firmware revision range and bus load, and adds the signals to
 * ProvidedSignals by direction. The helper properties read fixed positions in those lists, so
 * their results depend on the Add order kept in OnInit.
 */
using System;
using FENTATIA.Common;
using FENTATIA.Model.Common;
using FENTATIA.Model.Factories;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Options;
using FENTATIA.Model.Templates;

namespace FENTATIA.Model.Core.Modules.Dupline.Smart
{
    /// <summary>
    /// The Smart BDB_IOCP8_U BUS module
    /// </summary>
    [HasBusLoad]
    internal class PNBDBIOCP8U : SmartDuplineBase
    {
        #region Constructor

        /// <summary>
        /// Creates a new instance of <see cref="PNBDBIOCP8U"/>.
        /// </summary>
        public PNBDBIOCP8U()
            : base("BDB_IOCP8_U", ElementFamilies.Module__DecentralUnits, NetworkFamilies.SmartDupline)
        {
        }

        /// <summary>
        /// Creates a new instance of <see cref="PNBDBIOCP8U"/>.
        /// </summary>
        public PNBDBIOCP8U(int idToRestore)
            : base("BDB_IOCP8_U", ElementFamilies.Module__DecentralUnits, idToRestore, NetworkFamilies.SmartDupline)
        {
        }

        /// <summary>
        /// Returns a new <see cref="PNBDBIOCP8U"/> instance used by the CreateInstance method.
        /// </summary>
        /// <param name="instParam"></param>
        /// <returns></returns>
        public static PNBDBIOCP8U GetNewInstance(InstanceParameter instParam)
        {
            // Every path below assigns ret before it is returned, so the null start value never
            // escapes.
            PNBDBIOCP8U ret = null;
            // With a Uid, the restoring constructor keeps that id; with none, the parameterless
            // constructor runs. Reading Uid throws if instParam is null.
            if (instParam.Uid.HasValue)
                ret = new PNBDBIOCP8U(instParam.Uid.Value);
            else
                ret = new PNBDBIOCP8U();

            // Both construction paths reach this assignment, so every instance leaves with the
            // caller's location.
            ret.CurrentLocation = instParam.Location;

            return ret;
        }

        #endregion
        #region OnInit override

        /// <summary>  
        /// Called immediately after construction with client or database property setup.  
        /// </summary>  
        /// <remarks>  
        /// Initialization tasks are : revision and bus load setup;  
        /// input, output and diagnostic signals creation.  
        /// </remarks>  
        protected override void OnInit()
        {
            // The base initialization comes first; everything below builds on it.
            base.OnInit();

            this.Revision.TypeFamily = (byte)ModuleTypeFamilies.Smart;
            // The sub-family here is IOC8, cast to byte like the family above.
            this.Revision.TypeSubFamily = (byte)ModuleTypeSubFamilies.IOC8;
            // Current and MaxFwRevision are both set to 2 by one chained assignment.
            this.Revision.Current = this.Revision.MaxFwRevision = 2;
            this.Revision.MinFwRevision = 0;
            // The single string "0,1,2" names each revision from MinFwRevision 0 up to
            // MaxFwRevision 2.
            this.Revision.Compatibility.Add("0,1,2");
            // The values 1.6 and 4.5 go to BusLoad unchanged; the class is marked with HasBusLoad.
            this.BusLoad = new BusLoad(1.6, 4.5);

            #region Input Signal 1
            // This setup lets an input be either a push button, with default-open and
            // long/two-click activation options, or a switch, with default-open and 0–15 filter
            // options.
            FactorySignal.SignalSetupInfo signalInOption1 = new FactorySignal.SignalSetupInfo();
            signalInOption1.Infos.Add(new FactorySignal.SignalSetupInfo.SignalSetupInfoItem(SignalModalities.In_Real_Digital_PushButton, OptionFamilies.Signal_Normally_DefaultOpen, OptionFamilies.Signal_LongTwoClickActivation));
            signalInOption1.Infos.Add(new FactorySignal.SignalSetupInfo.SignalSetupInfoItem(SignalModalities.In_Real_Digital_Switch, OptionFamilies.Signal_Normally_DefaultOpen, OptionFamilies.Signal_Filter_0_15));

            // All four inputs share this one signalInOption1 object. Their first and second
            // numbers are equal (1,1 up to 4,4), whereas outputs pair 5–8 with 1–4 and diagnostics
            // pair 9–11 with 1.
            this.ProvidedSignals[SignalDirections.Input].Add(FactorySignal.GetSignal(this, SignalDirections.Input, signalInOption1, 1, 1, null, true, null, false));
            #endregion
            #region Input Signal 2
            this.ProvidedSignals[SignalDirections.Input].Add(FactorySignal.GetSignal(this, SignalDirections.Input, signalInOption1, 2, 2, null, true, null, false));
            #endregion
            #region Input Signal 3
            this.ProvidedSignals[SignalDirections.Input].Add(FactorySignal.GetSignal(this, SignalDirections.Input, signalInOption1, 3, 3, null, true, null, false));
            #endregion
            #region Input Signal 4
            // The index-based naming below only lines up because inputs 1–4 were added in order;
            // each gets matching Relationship and SystemName text. Any non-Signal entry would
            // become null at the 'as Signal' cast and throw.
            this.ProvidedSignals[SignalDirections.Input].Add(FactorySignal.GetSignal(this, SignalDirections.Input, signalInOption1, 4, 4, null, true, null, false));
            (this.ProvidedSignals[SignalDirections.Input][0] as Signal).Relationship = "in_1";
            (this.ProvidedSignals[SignalDirections.Input][1] as Signal).Relationship = "in_2";
            (this.ProvidedSignals[SignalDirections.Input][2] as Signal).Relationship = "in_3";
            (this.ProvidedSignals[SignalDirections.Input][3] as Signal).Relationship = "in_4";
            (this.ProvidedSignals[SignalDirections.Input][0] as Signal).SystemName = "in_1";
            (this.ProvidedSignals[SignalDirections.Input][1] as Signal).SystemName = "in_2";
            (this.ProvidedSignals[SignalDirections.Input][2] as Signal).SystemName = "in_3";
            (this.ProvidedSignals[SignalDirections.Input][3] as Signal).SystemName = "in_4";
            #endregion

            #region Output Signal 1
            // The first LED output takes number 5, continuing the module-wide count after the four
            // inputs.
            this.ProvidedSignals[SignalDirections.Output].Add(FactorySignal.GetSignal(this, SignalDirections.Output, SignalModalities.Out_Real_Digital_Led, 5, 1));
            #endregion
            #region Output Signal 2
            this.ProvidedSignals[SignalDirections.Output].Add(FactorySignal.GetSignal(this, SignalDirections.Output, SignalModalities.Out_Real_Digital_Led, 6, 2));
            #endregion
            #region Output Signal 3
            this.ProvidedSignals[SignalDirections.Output].Add(FactorySignal.GetSignal(this, SignalDirections.Output, SignalModalities.Out_Real_Digital_Led, 7, 3));
            #endregion
            #region Output Signal 4
            // The outputs are named by list index, so the first Add becomes out_1 and the last
            // becomes out_4.
            this.ProvidedSignals[SignalDirections.Output].Add(FactorySignal.GetSignal(this, SignalDirections.Output, SignalModalities.Out_Real_Digital_Led, 8, 4));
            (this.ProvidedSignals[SignalDirections.Output][0] as Signal).Relationship = "out_1";
            (this.ProvidedSignals[SignalDirections.Output][1] as Signal).Relationship = "out_2";
            (this.ProvidedSignals[SignalDirections.Output][2] as Signal).Relationship = "out_3";
            (this.ProvidedSignals[SignalDirections.Output][3] as Signal).Relationship = "out_4";
            (this.ProvidedSignals[SignalDirections.Output][0] as Signal).SystemName = "out_1";
            (this.ProvidedSignals[SignalDirections.Output][1] as Signal).SystemName = "out_2";
            (this.ProvidedSignals[SignalDirections.Output][2] as Signal).SystemName = "out_3";
            (this.ProvidedSignals[SignalDirections.Output][3] as Signal).SystemName = "out_4";
            #endregion

            #region Diagnostic SignalPresence
            // This and the next diagnostic go in without further setup, at LOWEST_PRIORITY, with
            // first numbers 9 and 10 and second number 1.
            this.ProvidedSignals[SignalDirections.Diagnostic].Add(FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic, SignalModalities.In_Real_Digital_Diagnostic_Presence, SchedulerPriority.LOWEST_PRIORITY, 9, 1));
            #endregion
            #region Diagnostic SignalConfiguration
            this.ProvidedSignals[SignalDirections.Diagnostic].Add(FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic, SignalModalities.In_Real_Digital_Diagnostic_ConfigurationOk, SchedulerPriority.LOWEST_PRIORITY, 10, 1));
            #endregion
            #region Diagnostic SignalQualityIndex            
            // The quality-index signal is held in a local until its analogue option is attached.
            Signal signDiagnosticQi = FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic, SignalModalities.In_Real_Analogue_Diagnostic_QualityIndex, SchedulerPriority.LOWEST_PRIORITY, 11, 1) as Signal;
            // A hard cast: if the factory returns something other than OptionAnalogueSignal,
            // InvalidCastException is thrown here.
            OptionAnalogueSignal optionAnalogueSignalDiagnosticQi = (OptionAnalogueSignal)FactoryOption.GetOption(OptionFamilies.Module_Analogue_QualityIndex, this);
            // With the percentage unit below, this option covers 0 to 100 percent.
            optionAnalogueSignalDiagnosticQi.Min_Value = 0;
            optionAnalogueSignalDiagnosticQi.Max_Value = 100;
            // The option's LOW_PRIORITY differs from the LOWEST_PRIORITY the signal was created
            // with.
            optionAnalogueSignalDiagnosticQi.Priority = SchedulerPriority.LOW_PRIORITY;
            // The read address is 3; the write address is set to -1 a few lines below.
            optionAnalogueSignalDiagnosticQi.ReadAddress = 3;
            // Invariant culture keeps the text at 4294967295 (UInt32.MaxValue) on any locale.
            optionAnalogueSignalDiagnosticQi.InvalidValue = Convert.ToString(UInt32.MaxValue, System.Globalization.CultureInfo.InvariantCulture);
            optionAnalogueSignalDiagnosticQi.WriteAddress = -1;
            // A single byte spans 0–255 and so fits 0–100; a multiplier of 1 does not scale the
            // raw value.
            optionAnalogueSignalDiagnosticQi.Num_bytes = 1;
            optionAnalogueSignalDiagnosticQi.Multiplier = 1;
            optionAnalogueSignalDiagnosticQi.Unit_Exponent = 1;
            optionAnalogueSignalDiagnosticQi.MeasureUnit = MeasureUnits.Percentage;
            // The option is attached before the Add, so the signal enters ProvidedSignals fully
            // set up and becomes diagnostic index 2 for the naming lines below.
            signDiagnosticQi.AnalogInfo = optionAnalogueSignalDiagnosticQi;
            this.ProvidedSignals[SignalDirections.Diagnostic].Add(signDiagnosticQi);
            #endregion
            (this.ProvidedSignals[SignalDirections.Diagnostic][0] as Signal).Relationship = "diagnostic_presence";
            (this.ProvidedSignals[SignalDirections.Diagnostic][1] as Signal).Relationship = "diagnostic_configuration_ok";
            (this.ProvidedSignals[SignalDirections.Diagnostic][2] as Signal).Relationship = "diagnostic_qi";
            (this.ProvidedSignals[SignalDirections.Diagnostic][0] as Signal).SystemName = "diagnostic_presence";
            (this.ProvidedSignals[SignalDirections.Diagnostic][1] as Signal).SystemName = "diagnostic_configuration_ok";
            (this.ProvidedSignals[SignalDirections.Diagnostic][2] as Signal).SystemName = "diagnostic_qi";
            
            // As the final step, this leaves Properties empty when OnInit ends, whatever the base
            // setup placed there.
            this.Properties.Clear();
        }
        #endregion
        #region Signal helper

        /// <summary>
        /// Property that returns the <see cref="UWP.Model.Core.ModuleSignal"/> used for input number 1
        /// </summary>
        public ModuleSignal SignalInput1 { get { return this.ProvidedSignals[SignalDirections.Input][0] as ModuleSignal; } }

        /// <summary>
        /// Property that returns the <see cref="UWP.Model.Core.ModuleSignal"/> used for input number 2
        /// </summary>
        public ModuleSignal SignalInput2 { get { return this.ProvidedSignals[SignalDirections.Input][1] as ModuleSignal; } }

        /// <summary>
        /// Property that returns the <see cref="UWP.Model.Core.ModuleSignal"/> used for input number 3
        /// </summary>
        public ModuleSignal SignalInput3 { get { return this.ProvidedSignals[SignalDirections.Input][2] as ModuleSignal; } }

        /// <summary>
        /// Property that returns the <see cref="UWP.Model.Core.ModuleSignal"/> used for input number 4
        /// </summary>
        public ModuleSignal SignalInput4 { get { return this.ProvidedSignals[SignalDirections.Input][3] as ModuleSignal; } }

        /// <summary>
        /// Property that returns the <see cref="UWP.Model.Core.ModuleSignal"/> used for output number 1
        /// </summary>
        public ModuleSignal SignalOutput1 { get { return this.ProvidedSignals[SignalDirections.Output][0] as ModuleSignal; } }

        /// <summary>
        /// Property that returns the <see cref="UWP.Model.Core.ModuleSignal"/> used for output number 2
        /// </summary>
        public ModuleSignal SignalOutput2 { get { return this.ProvidedSignals[SignalDirections.Output][1] as ModuleSignal; } }

        /// <summary>
        /// Property that returns the <see cref="UWP.Model.Core.ModuleSignal"/> used for output number 3
        /// </summary>
        public ModuleSignal SignalOutput3 { get { return this.ProvidedSignals[SignalDirections.Output][2] as ModuleSignal; } }

        /// <summary>
        /// Property that returns the <see cref="UWP.Model.Core.ModuleSignal"/> used for output number 4
        /// </summary>
        public ModuleSignal SignalOutput4 { get { return this.ProvidedSignals[SignalDirections.Output][3] as ModuleSignal; } }

        /// <summary>
        /// Property that returns the <see cref="UWP.Model.Core.ModuleSignal"/> used for diagnostic
        /// </summary>
        public ModuleSignalDiagnostic SignalDiagnostic1Presence { get { return this.ProvidedSignals[SignalDirections.Diagnostic][0] as ModuleSignalDiagnostic; } }

        /// <summary>
        /// Property that returns the <see cref="UWP.Model.Core.ModuleSignal"/> used for diagnostic
        /// </summary>
        public ModuleSignalDiagnostic SignalDiagnostic2Configuration { get { return this.ProvidedSignals[SignalDirections.Diagnostic][1] as ModuleSignalDiagnostic; } }

        /// <summary>
        /// Property that returns the <see cref="UWP.Model.Core.ModuleSignal"/> used for diagnostic
        /// </summary>
        public ModuleSignalDiagnostic SignalDiagnostic3QualityIndex { get { return this.ProvidedSignals[SignalDirections.Diagnostic][2] as ModuleSignalDiagnostic; } }
        #endregion
    }
}
