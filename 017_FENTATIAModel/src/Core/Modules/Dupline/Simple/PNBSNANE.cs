/*
 * Models a wind sensor module on the simple Dupline network that exposes one analogue wind input
 * and seven digital wind alarm inputs. The analogue input carries an anemometer option created
 * through FactoryOption and configured here with a 0 to 25 range in metres per second, while the
 * alarms are plain digital signals. All eight signals go into the input list in sequence and share
 * the name "wind", so the getters tell them apart only by index. GetNewInstance chooses the
 * constructor by Uid, and OnInit must run before the getters are used.
 */
namespace FENTATIA.Model.Core.Modules.Dupline.Simple
{
    using FENTATIA.Common;
    using FENTATIA.Model.Common;
    using FENTATIA.Model.Factories;
    using FENTATIA.Model.Options;
    using FENTATIA.Model.Templates;

    /// <summary>
    /// Keeps no state of its own. Both constructors pass "BSN_ANE" and the wind sensor family to
    /// the base.
    /// </summary>
    internal class PNBSNANE : SimpleDuplineBase
    {
        #region Constructors
        
        public PNBSNANE() : base("BSN_ANE", ElementFamilies.Module__WindSensor, NetworkFamilies.SimpleDupline)
        { }

        public PNBSNANE(int idToRestore) : base("BSN_ANE", ElementFamilies.Module__WindSensor, idToRestore, NetworkFamilies.SimpleDupline)
        { }

        /// <summary>
        /// Example: a parameter with Uid 12 restores PNBSNANE(12), and one without a Uid creates a
        /// fresh module. In both cases Location is set afterwards.
        /// </summary>
        public static PNBSNANE GetNewInstance(InstanceParameter instParam)
        {
            PNBSNANE module;

            if (instParam.Uid.HasValue)
            {
                module = new PNBSNANE(instParam.Uid.Value);
            }
            else
            {
                module = new PNBSNANE();
            }
            
            module.CurrentLocation = instParam.Location;
            return module;
        }
        
        #endregion


        protected override void OnInit()
        {
            // Base setup runs before the eight inputs are appended.
            base.OnInit();

            // Passed through to BusLoad unchanged.
            this.BusLoad = new BusLoad(6, 5.5);

            // Reused for all eight signals. Each one is fully configured before its Add, and the
            // list keeps that reference when tmp is reassigned.
            Signal tmp;

            // Unlike the keypad and smoke modules, this signal is built and configured before it
            // is added rather than named afterwards by index.
            tmp = (Signal)FactorySignal.GetSignal(this, SignalDirections.Input,
                                                   SignalModalities.In_Real_Analogue_Wind,
                                                   OptionFamilies.Signal_SimpleDuplineFastIO,
                                                   1,
                                                   1);
            // Uses the same option family that FactoryOption receives below, linking the signal to
            // the kind of option attached as AnalogInfo.
            tmp.ProviderRelatedPropertyKey = OptionFamilies.Module_Analogue_Anemometer;
            tmp.Relationship = "wind";
            tmp.SystemName = "wind";

            // The cast throws InvalidCastException if FactoryOption returns something other than
            // an OptionAnalogueSignal for this family.
            var option = (OptionAnalogueSignal) FactoryOption.GetOption(OptionFamilies.Module_Analogue_Anemometer,
                                                                    this);
            // Range bounds 0 and 25 are paired below with MeasureUnits.MetersPerSecond.
            option.Min_Value = 0;
            option.Max_Value = 25;
            option.Priority = SchedulerPriority.LOW_PRIORITY;
            option.ReadAddress = -1;
            option.WriteAddress = -1;
            // Two bytes per reading. The invalid value below, 32767, is the largest signed value
            // that fits in two bytes.
            option.Num_bytes = 2;
            // InvalidValue takes a string, so the integer is converted and stored as "32767".
            option.InvalidValue = 32767.ToString();
            option.MeasureUnit = MeasureUnits.MetersPerSecond;
            option.Multiplier = 1.0;
            option.Unit_Exponent = 1;

            // Attached only after every field of the option has been set.
            tmp.AnalogInfo = option;

            // Index 0, returned by SignalInput1Ane.
            this.ProvidedSignals[SignalDirections.Input].Add(tmp);

            // The seven digital alarms use fifth arguments 2 to 8 and sixth arguments 1 to 7, so
            // the sixth argument counts only the digital signals.
            tmp = (Signal)FactorySignal.GetSignal(this, SignalDirections.Input,
                                                   SignalModalities.In_Real_Digital_Alarm_Wind,
                                                   OptionFamilies.Signal_SimpleDuplineFastIO,
                                                   2,
                                                   1);
            // Gets the same Relationship and SystemName as the analogue signal, so all eight
            // inputs end up named "wind".
            tmp.Relationship = "wind";
            tmp.SystemName = "wind";

            this.ProvidedSignals[SignalDirections.Input].Add(tmp);
            // Index 2, created with 3/2 as the last factory arguments.
            tmp = (Signal)FactorySignal.GetSignal(this, SignalDirections.Input,
                                                   SignalModalities.In_Real_Digital_Alarm_Wind,
                                                   OptionFamilies.Signal_SimpleDuplineFastIO,
                                                   3,
                                                   2);

            tmp.Relationship = "wind";
            tmp.SystemName = "wind";

            this.ProvidedSignals[SignalDirections.Input].Add(tmp);

            // Index 3, created with 4/3.
            tmp = (Signal)FactorySignal.GetSignal(this, SignalDirections.Input,
                                                                                   SignalModalities.In_Real_Digital_Alarm_Wind,
                                                                                   OptionFamilies.Signal_SimpleDuplineFastIO,
                                                                                   4,
                                                                                   3);
            tmp.Relationship = "wind";
            tmp.SystemName = "wind";
            
            this.ProvidedSignals[SignalDirections.Input].Add(tmp);

            // Index 4, created with 5/4.
            tmp = (Signal)FactorySignal.GetSignal(this, SignalDirections.Input,
                                                                                   SignalModalities.In_Real_Digital_Alarm_Wind,
                                                                                   OptionFamilies.Signal_SimpleDuplineFastIO,
                                                                                   5,
                                                                                   4);
            tmp.Relationship = "wind";
            tmp.SystemName = "wind";

            this.ProvidedSignals[SignalDirections.Input].Add(tmp);

            // Index 5, created with 6/5.
            tmp = (Signal)FactorySignal.GetSignal(this, SignalDirections.Input,
                                                                                   SignalModalities.In_Real_Digital_Alarm_Wind,
                                                                                   OptionFamilies.Signal_SimpleDuplineFastIO,
                                                                                   6,
                                                                                   5);
            tmp.Relationship = "wind";
            tmp.SystemName = "wind";

            this.ProvidedSignals[SignalDirections.Input].Add(tmp);
            // Index 6, created with 7/6.
            tmp = (Signal)FactorySignal.GetSignal(this, SignalDirections.Input,
                                                                                   SignalModalities.In_Real_Digital_Alarm_Wind,
                                                                                   OptionFamilies.Signal_SimpleDuplineFastIO,
                                                                                   7,
                                                                                   6);
            tmp.Relationship = "wind";
            tmp.SystemName = "wind";
            
            this.ProvidedSignals[SignalDirections.Input].Add(tmp);
            // Eighth and last input, created with 8/7, which gives the input list indices 0 to 7.
            tmp = (Signal)FactorySignal.GetSignal(this, SignalDirections.Input,
                                                                                   SignalModalities.In_Real_Digital_Alarm_Wind,
                                                                                   OptionFamilies.Signal_SimpleDuplineFastIO,
                                                                                   8,
                                                                                   7);
            tmp.Relationship = "wind";
            tmp.SystemName = "wind";
            
            this.ProvidedSignals[SignalDirections.Input].Add(tmp);

            // Removes the properties left by the base setup. The anemometer settings stay attached
            // to the signal through AnalogInfo.
            this.Properties.Clear();
        }

        /// <summary>
        /// The analogue wind input at index 0; null if that entry is not a ModuleSignal.
        /// </summary>
        public ModuleSignal SignalInput1Ane
        {
            get { return this.ProvidedSignals[SignalDirections.Input][0] as ModuleSignal; }
        }

        /// <summary>
        /// SignalInput2 to SignalInput8 return indices 1 to 7, which are the digital alarms in the
        /// order they were created.
        /// </summary>
        public ModuleSignal SignalInput2
        {
            get { return this.ProvidedSignals[SignalDirections.Input][1] as ModuleSignal; }
        }
        
        public ModuleSignal SignalInput3
        {
            get { return this.ProvidedSignals[SignalDirections.Input][2] as ModuleSignal; }
        }
        
        public ModuleSignal SignalInput4
        {
            get { return this.ProvidedSignals[SignalDirections.Input][3] as ModuleSignal; }
        }
        
        public ModuleSignal SignalInput5
        {
            get { return this.ProvidedSignals[SignalDirections.Input][4] as ModuleSignal; }
        }

        public ModuleSignal SignalInput6
        {
            get { return this.ProvidedSignals[SignalDirections.Input][5] as ModuleSignal; }
        }

        public ModuleSignal SignalInput7
        {
            get { return this.ProvidedSignals[SignalDirections.Input][6] as ModuleSignal; }
        }

        public ModuleSignal SignalInput8
        {
            // Index 7, the last alarm added in OnInit.
            get { return this.ProvidedSignals[SignalDirections.Input][7] as ModuleSignal; }
        }
    }
}
