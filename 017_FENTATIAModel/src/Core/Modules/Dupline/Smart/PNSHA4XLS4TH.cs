/*
 * Defines a Smart Dupline light-switch module with four push-button inputs, humidity and
 * temperature readings, four LED outputs and three diagnostic signals. GetNewInstance picks the
 * restoring or the fresh constructor and then sets the location. OnInit sets the revision data and
 * bus load and fills ProvidedSignals for each direction, naming each signal. It also attaches
 * analogue options to the humidity, temperature and quality-index signals. The typed properties
 * read those lists by fixed position, so they depend on the order of the Add calls in OnInit.
 * SwitchToRevision enables the LED intensity and colour options according to the revision it is
 * given.
 */
using System;

using FENTATIA.Common;
using FENTATIA.Localization;



using FENTATIA.Model.Common;
using FENTATIA.Model.Factories;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Options;

using FENTATIA.Model.Templates;

using FENTATIA.ObjectModel;

namespace FENTATIA.Model.Core.Modules.Dupline.Smart
{
    /// <summary>
    /// 4-channel light switch module
    /// </summary>
    internal class PNSHA4XLS4TH : SmartDuplineBase
    {
        #region ctor(s)
        /// <summary>
        /// Creates a new module; the model string, element family and network family passed to the
        /// base match the restoring constructor, which differs only by the id.
        /// </summary>
        public PNSHA4XLS4TH()
            : base("SHA4XLS4TH", ElementFamilies.Module__LightSwitch, NetworkFamilies.SmartDupline)
        {
        }

        /// <summary>
        /// Passes the given id to the base instead of leaving the base to assign one; otherwise
        /// identical to the parameterless constructor.
        /// </summary>
        public PNSHA4XLS4TH(Int32 idToRestore)
            : base("SHA4XLS4TH", ElementFamilies.Module__LightSwitch, idToRestore, NetworkFamilies.SmartDupline)
        {
        }

        /// <summary>
        /// A Uid with a value selects the restoring constructor with that id; no Uid selects the
        /// fresh one. Either way the parameter's location is copied in before returning. instParam
        /// is read without a null check.
        /// </summary>
        public static PNSHA4XLS4TH GetNewInstance(InstanceParameter instParam)
        {
            PNSHA4XLS4TH newInstance = null;

            if (instParam.Uid.HasValue)
            {
                newInstance = new PNSHA4XLS4TH(instParam.Uid.Value);
            }
            else
            {
                newInstance = new PNSHA4XLS4TH();
            }

            newInstance.CurrentLocation = instParam.Location;

            return newInstance;
        }
        #endregion

        #region ModuleBase Members Implementation
        /// <summary>
        /// Initialize all fields of the subclass!
        /// Modules of this family have a fixed number of signals
        /// </summary>
        protected override void OnInit()
        {
            /// order matter!!
            base.OnInit();
            // Type family and subfamily are stored as bytes, cast from their enums.
            Revision.TypeFamily = (Byte)TypeFamilies.SmartActuators;
            Revision.TypeSubFamily = (Byte)TypeSubFamilies.ActuatorVLightSek;
            // Current and MaxFwRevision both start at 4, so a new module sits at the highest
            // revision set here; SwitchToRevision handles 4 in its default branch.
            Revision.Current = Revision.MaxFwRevision = 4;
            Revision.MinFwRevision = 0;
            // Revisions are listed in pairs as strings, and SwitchToRevision gives 0–1 the same
            // option state and 2–3 the same option state.
            Revision.Compatibility.Add("0,1");
            Revision.Compatibility.Add("2,3");
            Revision.Compatibility.Add("4,5");
            BusLoad = new BusLoad(3.2, 4.5);


            // The four push-button inputs carry the long/two-click activation option and are added
            // in order, so they land at input indexes 0 to 3. Their two number arguments both run
            // 1 to 4.
            ProvidedSignals[SignalDirections.Input].Add(FactorySignal.GetSignal(this, SignalDirections.Input, SignalModalities.In_Real_Digital_PushButton, OptionFamilies.Signal_LongTwoClickActivation, 1, 1, null, true));
            ProvidedSignals[SignalDirections.Input].Add(FactorySignal.GetSignal(this, SignalDirections.Input, SignalModalities.In_Real_Digital_PushButton, OptionFamilies.Signal_LongTwoClickActivation, 2, 2, null, true));
            ProvidedSignals[SignalDirections.Input].Add(FactorySignal.GetSignal(this, SignalDirections.Input, SignalModalities.In_Real_Digital_PushButton, OptionFamilies.Signal_LongTwoClickActivation, 3, 3, null, true));
            ProvidedSignals[SignalDirections.Input].Add(FactorySignal.GetSignal(this, SignalDirections.Input, SignalModalities.In_Real_Digital_PushButton, OptionFamilies.Signal_LongTwoClickActivation, 4, 4, null, true));

            (ProvidedSignals[SignalDirections.Input][0] as Signal).Relationship = "in_1";
            (ProvidedSignals[SignalDirections.Input][0] as Signal).SystemName = "in_1";
            (ProvidedSignals[SignalDirections.Input][1] as Signal).Relationship = "in_2";
            (ProvidedSignals[SignalDirections.Input][1] as Signal).SystemName = "in_2";
            (ProvidedSignals[SignalDirections.Input][2] as Signal).Relationship = "in_3";
            (ProvidedSignals[SignalDirections.Input][2] as Signal).SystemName = "in_3";
            (ProvidedSignals[SignalDirections.Input][3] as Signal).Relationship = "in_4";
            (ProvidedSignals[SignalDirections.Input][3] as Signal).SystemName = "in_4";


            // Humidity uses the overload without an option family; its analogue settings come from
            // a separate option object attached through AnalogInfo before the signal is added,
            // making it input index 4.
            Signal sigHumidity = FactorySignal.GetSignal(this, SignalDirections.Input, SignalModalities.In_Real_Analogue_Humidity, 5, 1, null, true) as Signal;
            sigHumidity.Relationship = "humidity";
            sigHumidity.SystemName = "humidity";

            // The option is cast with as, so if the factory returned another type this would be
            // null and the assignments below would throw.
            OptionAnalogueSignal sigOptionHumidity = FactoryOption.GetOption(OptionFamilies.Module_Analogue_Humidity, this) as OptionAnalogueSignal;
            sigOptionHumidity.Min_Value = 0;
            sigOptionHumidity.Max_Value = 100;
            sigOptionHumidity.Priority = SchedulerPriority.LOW_PRIORITY;
            // Read from address 10 as 2 bytes; WriteAddress -1 is used for every input-only
            // analogue value in this module.
            sigOptionHumidity.ReadAddress = 10;
            sigOptionHumidity.WriteAddress = -1;
            sigOptionHumidity.Num_bytes = 2;
            // The invalid marker 32767 is Int16.MaxValue, the largest positive signed 2-byte
            // value; InvariantCulture yields the string "32767" whatever the machine culture.
            sigOptionHumidity.InvalidValue = Convert.ToString(32767, System.Globalization.CultureInfo.InvariantCulture);
            sigOptionHumidity.Multiplier = 0.1;
            sigOptionHumidity.MeasureUnit = MeasureUnits.Humidity;
            sigOptionHumidity.Unit_Exponent = 1;
            sigHumidity.AnalogInfo = sigOptionHumidity;
            ProvidedSignals[SignalDirections.Input].Add(sigHumidity);

            // Temperature follows the humidity pattern and becomes input index 5; it is read at
            // address 8 with a range of -40 to 80 and the same multiplier, width and invalid
            // marker.
            Signal sigTemperature = FactorySignal.GetSignal(this, SignalDirections.Input, SignalModalities.In_Real_Analogue_Temp, 6, 1, null, true) as Signal;
            sigTemperature.Relationship = "temperature";
            sigTemperature.SystemName = "temperature";

            OptionAnalogueSignal sigOptionTemperature = FactoryOption.GetOption(OptionFamilies.Module_Analogue_Temperature, this) as OptionAnalogueSignal;
            sigOptionTemperature.Min_Value = -40;
            sigOptionTemperature.Max_Value = 80;
            sigOptionTemperature.Priority = SchedulerPriority.LOW_PRIORITY;
            sigOptionTemperature.ReadAddress = 8;
            sigOptionTemperature.WriteAddress = -1;
            sigOptionTemperature.Num_bytes = 2;
            sigOptionTemperature.InvalidValue = Convert.ToString(32767, System.Globalization.CultureInfo.InvariantCulture);
            sigOptionTemperature.Multiplier = 0.1;
            sigOptionTemperature.MeasureUnit = MeasureUnits.CelsiusDegrees;
            sigOptionTemperature.Unit_Exponent = 1;

            sigTemperature.AnalogInfo = sigOptionTemperature;
            ProvidedSignals[SignalDirections.Input].Add(sigTemperature);



            // The four LED outputs carry the guide-light option and sit at output indexes 0 to 3.
            // Their first number continues the module's sequence at 7 to 10, while the second
            // restarts at 1 to 4.
            ProvidedSignals[SignalDirections.Output].Add(FactorySignal.GetSignal(this, SignalDirections.Output, SignalModalities.Out_Real_Digital_Led, OptionFamilies.Signal_Guide_Light, 7, 1));
            ProvidedSignals[SignalDirections.Output].Add(FactorySignal.GetSignal(this, SignalDirections.Output, SignalModalities.Out_Real_Digital_Led, OptionFamilies.Signal_Guide_Light, 8, 2));
            ProvidedSignals[SignalDirections.Output].Add(FactorySignal.GetSignal(this, SignalDirections.Output, SignalModalities.Out_Real_Digital_Led, OptionFamilies.Signal_Guide_Light, 9, 3));
            ProvidedSignals[SignalDirections.Output].Add(FactorySignal.GetSignal(this, SignalDirections.Output, SignalModalities.Out_Real_Digital_Led, OptionFamilies.Signal_Guide_Light, 10, 4));

            (ProvidedSignals[SignalDirections.Output][0] as Signal).Relationship = "out_1";
            (ProvidedSignals[SignalDirections.Output][0] as Signal).SystemName = "out_1";
            (ProvidedSignals[SignalDirections.Output][1] as Signal).Relationship = "out_2";
            (ProvidedSignals[SignalDirections.Output][1] as Signal).SystemName = "out_2";
            (ProvidedSignals[SignalDirections.Output][2] as Signal).Relationship = "out_3";
            (ProvidedSignals[SignalDirections.Output][2] as Signal).SystemName = "out_3";
            (ProvidedSignals[SignalDirections.Output][3] as Signal).Relationship = "out_4";
            (ProvidedSignals[SignalDirections.Output][3] as Signal).SystemName = "out_4";


            // Diagnostics are created with the lowest scheduler priority. Each must be added
            // before its property is used, because the property reads the list by position, so
            // presence must be index 0.
            ProvidedSignals[SignalDirections.Diagnostic].Add(FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic, 
                SignalModalities.In_Real_Digital_Diagnostic_Presence, SchedulerPriority.LOWEST_PRIORITY, 11, 1, true));
            SignalDiagnostic1Presence.Relationship = "diagnostic_presence";
            SignalDiagnostic1Presence.SystemName = "diagnostic_presence";

            // The configuration-ok diagnostic lands at index 1, the position
            // SignalDiagnostic2Configuration reads.
            ProvidedSignals[SignalDirections.Diagnostic].Add(FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic, 
                SignalModalities.In_Real_Digital_Diagnostic_ConfigurationOk, SchedulerPriority.LOWEST_PRIORITY, 12, 1, true));
            SignalDiagnostic2Configuration.Relationship = "diagnostic_configuration_ok";
            SignalDiagnostic2Configuration.SystemName = "diagnostic_configuration_ok";

            // The quality index is the only analogue diagnostic. Its option is read at address 3
            // as one byte, with a range of 0 to 100 percent, and is attached before the add,
            // making it index 2.
            Signal sigDiagnosticQualityIndex = FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic, SignalModalities.In_Real_Analogue_Diagnostic_QualityIndex, 
                SchedulerPriority.LOWEST_PRIORITY, 13, 1, true) as Signal;
            OptionAnalogueSignal sigOptionQualityIndex = FactoryOption.GetOption(OptionFamilies.Module_Analogue_QualityIndex, this) as OptionAnalogueSignal;
            sigOptionQualityIndex.Min_Value = 0;
            sigOptionQualityIndex.Max_Value = 100;
            // The option carries LOW_PRIORITY while the signal itself was created with
            // LOWEST_PRIORITY; the two are set separately.
            sigOptionQualityIndex.Priority = SchedulerPriority.LOW_PRIORITY;
            sigOptionQualityIndex.ReadAddress = 3;
            // The invalid marker is UInt32.MaxValue formatted invariantly, giving the string
            // "4294967295".
            sigOptionQualityIndex.InvalidValue = Convert.ToString(UInt32.MaxValue, System.Globalization.CultureInfo.InvariantCulture);
            sigOptionQualityIndex.WriteAddress = -1;
            sigOptionQualityIndex.Num_bytes = 1;
            sigOptionQualityIndex.Multiplier = 1;
            sigOptionQualityIndex.Unit_Exponent = 1;
            sigOptionQualityIndex.MeasureUnit = MeasureUnits.Percentage;
            sigDiagnosticQualityIndex.AnalogInfo = sigOptionQualityIndex;
            ProvidedSignals[SignalDirections.Diagnostic].Add(sigDiagnosticQualityIndex);
            SignalDiagnostic3QualityIndex.Relationship = "diagnostic_qi";
            SignalDiagnostic3QualityIndex.SystemName = "diagnostic_qi";

            // Properties is cleared before the two LED options are added, so only these two keyed
            // entries remain; OptionLedIntesity and OptionLedColor look them up by the same keys.
            Properties.Clear();
            Properties.Add(OptionFamilies.Module_Led_Intensity, FactoryOption.GetOption(OptionFamilies.Module_Led_Intensity, this));
            Properties.Add(OptionFamilies.Module_Led_Color, FactoryOption.GetOption(OptionFamilies.Module_Led_Color, this));
        }

        /// <summary>
        /// Runs the base revision switch first, then gates the LED options on rev.Current, the
        /// passed revision rather than this module's own Revision. For example, 3 enables intensity
        /// but not colour, while 4, or any value outside 0 to 3, reaches the default branch and
        /// enables both.
        /// </summary>
        public override void SwitchToRevision(ElementRevision rev)
        {
            base.SwitchToRevision(rev);
            switch (rev.Current)
            {
                case 0:
                case 1:
                    {
                        OptionLedIntesity.IsEnabled = false;
                        OptionLedColor.IsEnabled = false;
                        break;
                    }
                case 2:
                case 3:
                    {
                        OptionLedIntesity.IsEnabled = true;
                        OptionLedColor.IsEnabled = false;
                        break;
                    }
                default:
                    {
                        OptionLedIntesity.IsEnabled = true;
                        OptionLedColor.IsEnabled = true;
                        break;
                    }
            }
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Each input getter indexes the input list at the position set in OnInit. The as cast
        /// gives null if the entry is not a ModuleSignal, and the positions exist only after OnInit
        /// has filled the list.
        /// </summary>
        public ModuleSignal SignalInput1
        {
            get
            {
                return ProvidedSignals[SignalDirections.Input][0] as ModuleSignal;
            }
        }

        public ModuleSignal SignalInput2
        {
            get
            {
                return ProvidedSignals[SignalDirections.Input][1] as ModuleSignal;
            }
        }

        public ModuleSignal SignalInput3
        {
            get
            {
                return ProvidedSignals[SignalDirections.Input][2] as ModuleSignal;
            }
        }

        public ModuleSignal SignalInput4
        {
            get
            {
                return ProvidedSignals[SignalDirections.Input][3] as ModuleSignal;
            }
        }

        /// <summary>
        /// Humidity sits at index 4, right after the four push buttons.
        /// </summary>
        public ModuleSignal SignalInput5Humidity
        {
            get
            {
                return ProvidedSignals[SignalDirections.Input][4] as ModuleSignal;
            }
        }

        /// <summary>
        /// Temperature is index 5, added after humidity.
        /// </summary>
        public ModuleSignal SignalInput6Temperature
        {
            get
            {
                return ProvidedSignals[SignalDirections.Input][5] as ModuleSignal;
            }
        }

        /// <summary>
        /// Outputs 1 to 4 map to output list indexes 0 to 3.
        /// </summary>
        public ModuleSignal SignalOutput1
        {
            get
            {
                return ProvidedSignals[SignalDirections.Output][0] as ModuleSignal;
            }
        }

        public ModuleSignal SignalOutput2
        {
            get
            {
                return ProvidedSignals[SignalDirections.Output][1] as ModuleSignal;
            }
        }

        public ModuleSignal SignalOutput3
        {
            get
            {
                return ProvidedSignals[SignalDirections.Output][2] as ModuleSignal;
            }
        }

        public ModuleSignal SignalOutput4
        {
            get
            {
                return ProvidedSignals[SignalDirections.Output][3] as ModuleSignal;
            }
        }

        /// <summary>
        /// The diagnostic getters follow the add order in OnInit: presence 0, configuration 1,
        /// quality index 2. OnInit itself uses them to name each signal right after it is added.
        /// </summary>
        public ModuleSignalDiagnostic SignalDiagnostic1Presence
        {
            get
            {
                return (ProvidedSignals[SignalDirections.Diagnostic][0] as ModuleSignalDiagnostic);
            }
        }

        public ModuleSignalDiagnostic SignalDiagnostic2Configuration
        {
            get
            {
                return (ProvidedSignals[SignalDirections.Diagnostic][1] as ModuleSignalDiagnostic);
            }
        }

        public ModuleSignalDiagnostic SignalDiagnostic3QualityIndex
        {
            get
            {
                return (ProvidedSignals[SignalDirections.Diagnostic][2] as ModuleSignalDiagnostic);
            }
        }

        /// <summary>
        /// Looks up the intensity option by key in Properties, which OnInit fills and
        /// SwitchToRevision toggles; the as cast yields null if the stored option has another type.
        /// </summary>
        public OptionLedIntensityModule OptionLedIntesity
        {
            get
            {
                return Properties[OptionFamilies.Module_Led_Intensity] as OptionLedIntensityModule;
            }
        }

        /// <summary>
        /// The colour option is looked up the same way and is enabled only in the default branch of
        /// SwitchToRevision, which covers revisions outside 0 to 3.
        /// </summary>
        public OptionLedColor OptionLedColor 
        {
            get
            {
                return Properties[OptionFamilies.Module_Led_Color] as OptionLedColor;
            }
        }
        #endregion



    }
}
