/*
 * Defines a keypad module on the simple Dupline network that, during initialisation, registers two
 * digital inputs (bell and lock) and three digital outputs (two LEDs and a buzzer) in its
 * ProvidedSignals lists. GetNewInstance picks the restoring or the fresh constructor depending on
 * whether the parameter carries a Uid, and then sets the location. OnInit must run before the
 * typed getters, because they read the signal lists by fixed index and depend on the order of the
 * Add calls.
 */
namespace FENTATIA.Model.Core.Modules.Dupline.Simple
{
    using FENTATIA.Model.Common;
    using FENTATIA.Model.Factories;
    using FENTATIA.Model.Interfaces;
    using FENTATIA.Model.Templates;

    /// <summary>
    /// Adds no fields of its own. All state lives in the base class, which receives the type string
    /// "BACC_KEYPAD_DC" and the keypad element family from both constructors.
    /// </summary>
    internal class PNBACCKEYPADDC : SimpleDuplineBase
    {
        #region Constructors
        
        /// <summary>
        /// Fresh instance: no id is passed, so the base constructor decides the identity.
        /// </summary>
        public PNBACCKEYPADDC() : base("BACC_KEYPAD_DC", ElementFamilies.Module__KeyPad, NetworkFamilies.SimpleDupline)
        {
            
        }

        /// <summary>
        /// Restoring instance: idToRestore is handed to the base so that a saved module comes back
        /// with the same id.
        /// </summary>
        public PNBACCKEYPADDC(int idToRestore) : base("BACC_KEYPAD_DC", ElementFamilies.Module__KeyPad, idToRestore, NetworkFamilies.SimpleDupline)
        {
            
        }

        /// <summary>
        /// Reading instParam.Uid throws NullReferenceException if instParam is null. Example: Uid =
        /// 42 builds PNBACCKEYPADDC(42), and a null Uid uses the parameterless constructor; in both
        /// cases Location is copied afterwards.
        /// </summary>
        public static PNBACCKEYPADDC GetNewInstance(InstanceParameter instParam)
        {
            PNBACCKEYPADDC module;

            if (instParam.Uid.HasValue)
            {
                module = new PNBACCKEYPADDC(instParam.Uid.Value);
            }
            else
            {
                module = new PNBACCKEYPADDC();
            }
            
            // Assigned after construction, so neither constructor ever sees the location.
            module.CurrentLocation = instParam.Location;
            return module;
        }
        
        #endregion
        
        #region Protected Methods
        protected override void OnInit()
        {
            // The base setup runs first, so it is in place before this override appends signals
            // and finally clears Properties.
            base.OnInit();
            
            // Both values are passed through unchanged. This keypad uses 0.5 where the smoke
            // detector modules in this namespace use 10.
            this.BusLoad = new BusLoad(0.5, 5.5);
            
            // The fifth factory argument runs 1 to 5 across all five signals in creation order.
            // The sixth is 1 for both inputs and 1, 2, 1 for the three outputs.
            this.ProvidedSignals[SignalDirections.Input].Add(FactorySignal.GetSignal(this,
                                                                  SignalDirections.Input,
                                                                  SignalModalities.In_Real_Digital_KeyPad_Bell,
                                                                  OptionFamilies.Signal_SimpleDuplineFastIO,
                                                                  1,
                                                                  1));
            // Once both inputs exist, indices 0 and 1 are cast to Signal and named in_1 and in_2.
            // The cast throws InvalidCastException if the factory returned another type.
            this.ProvidedSignals[SignalDirections.Input].Add(FactorySignal.GetSignal(this,
                                                                  SignalDirections.Input,
                                                                  SignalModalities.In_Real_Digital_KeyPad_Lock,
                                                                  OptionFamilies.Signal_SimpleDuplineFastIO,
                                                                  2,
                                                                  1));
            
            ((Signal)this.ProvidedSignals[SignalDirections.Input][0]).Relationship = "in_1";
            ((Signal)this.ProvidedSignals[SignalDirections.Input][0]).SystemName = "in_1";
            ((Signal)this.ProvidedSignals[SignalDirections.Input][1]).Relationship = "in_2";
            ((Signal)this.ProvidedSignals[SignalDirections.Input][1]).SystemName = "in_2";
            
            // The outputs are named by position (out_1 to out_3) only after all three have been
            // added, so the add order fixes the names.
            this.ProvidedSignals[SignalDirections.Output].Add(FactorySignal.GetSignal(this,
                                                                                   SignalDirections.Output,
                                                                                   SignalModalities.Out_Real_Digital_Led,
                                                                                   OptionFamilies.Signal_SimpleDuplineFastIO,
                                                                                   3,
                                                                                   1));
            this.ProvidedSignals[SignalDirections.Output].Add(FactorySignal.GetSignal(this,
                                                                                   SignalDirections.Output,
                                                                                   SignalModalities.Out_Real_Digital_Led,
                                                                                   OptionFamilies.Signal_SimpleDuplineFastIO,
                                                                                   4,
                                                                                   2));
            // The buzzer is added third and therefore sits at output index 2.
            this.ProvidedSignals[SignalDirections.Output].Add(FactorySignal.GetSignal(this,
                                                                                   SignalDirections.Output,
                                                                                   SignalModalities.Out_Real_Digital_Buzzer,
                                                                                   OptionFamilies.Signal_SimpleDuplineFastIO,
                                                                                   5,
                                                                                   1));
            
            ((Signal)this.ProvidedSignals[SignalDirections.Output][0]).Relationship = "out_1";
            ((Signal)this.ProvidedSignals[SignalDirections.Output][0]).SystemName = "out_1";
            ((Signal)this.ProvidedSignals[SignalDirections.Output][1]).Relationship = "out_2";
            ((Signal)this.ProvidedSignals[SignalDirections.Output][1]).SystemName = "out_2";
            ((Signal)this.ProvidedSignals[SignalDirections.Output][2]).Relationship = "out_3";
            ((Signal)this.ProvidedSignals[SignalDirections.Output][2]).SystemName = "out_3";
            
            // Runs last, so any property created by base.OnInit is removed and the module leaves
            // initialisation with an empty Properties collection.
            this.Properties.Clear();
        }

        /// <summary>
        /// Index 0 holds the bell input because it was added first. The as-cast yields null instead
        /// of throwing if the stored signal is not a ModuleSignal.
        /// </summary>
        public ModuleSignal SignalInput1Bell
        {
            get
            {
                return this.ProvidedSignals[SignalDirections.Input][0] as ModuleSignal;
            }
        }

        /// <summary>
        /// Index 1 is the lock input, the second one added in OnInit.
        /// </summary>
        public ModuleSignal SignalInput2Lock
        {
            get
            {
                return this.ProvidedSignals[SignalDirections.Input][1] as ModuleSignal;
            }
        }

        /// <summary>
        /// Both LED outputs have the same modality, so only their position (0 or 1) and the sixth
        /// factory argument tell them apart.
        /// </summary>
        public ModuleSignal SignalOutput1Led
        {
            get
            {
                return this.ProvidedSignals[SignalDirections.Output][0] as ModuleSignal;
            }
        }

        /// <summary>
        /// Index 1 is the LED created with 4 and 2 as the last factory arguments.
        /// </summary>
        public ModuleSignal SignalOutput2Led
        {
            get
            {
                return this.ProvidedSignals[SignalDirections.Output][1] as ModuleSignal;
            }
        }

        /// <summary>
        /// Index 2 is the buzzer; reordering the output Adds in OnInit would change what this
        /// returns.
        /// </summary>
        public ModuleSignal SignalOutput3Buzzer
        {
            get
            {
                return this.ProvidedSignals[SignalDirections.Output][2] as ModuleSignal;
            }
        }
        
        #endregion
    }
}
