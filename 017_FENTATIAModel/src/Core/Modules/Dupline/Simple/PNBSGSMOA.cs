/*
 * Builds a smoke detector module on the simple Dupline network with the same signal layout as
 * PNBSGSMO: one smoke alarm input, three generic alarm inputs and a siren output. The only
 * difference is the type string "BSG_SMOA" passed to the base. Construction goes through
 * GetNewInstance, which restores by Uid when one is present. OnInit then adds and names the
 * signals in a fixed order that the index-based getters depend on, and clears Properties at the
 * end.
 */
namespace FENTATIA.Model.Core.Modules.Dupline.Simple
{
    using FENTATIA.Common;
    using FENTATIA.Model.Common;
    using FENTATIA.Model.Factories;
    using FENTATIA.Model.Options;
    using FENTATIA.Model.Templates;

    /// <summary>
    /// No fields of its own. Identity, location, bus load and signal lists are all held by
    /// SimpleDuplineBase.
    /// </summary>
    internal class PNBSGSMOA : SimpleDuplineBase
    {
        /// <summary>
        /// New module without a stored id.
        /// </summary>
        public PNBSGSMOA() : base("BSG_SMOA", ElementFamilies.Module__SmokeDetector, NetworkFamilies.SimpleDupline)
        {
            
        }

        /// <summary>
        /// Passes idToRestore to the base so a reloaded module keeps its identity.
        /// </summary>
        public PNBSGSMOA(int idToRestore) : base("BSG_SMOA", ElementFamilies.Module__SmokeDetector, idToRestore, NetworkFamilies.SimpleDupline)
        {
            
        }

        /// <summary>
        /// A present Uid selects the restoring constructor, and an absent one selects the fresh
        /// constructor. Location is copied in both cases after the object exists.
        /// </summary>
        public static PNBSGSMOA GetNewInstance(InstanceParameter instParam)
        {
            PNBSGSMOA module;

            if (instParam.Uid.HasValue)
            {
                module = new PNBSGSMOA(instParam.Uid.Value);
            }
            else
            {
                module = new PNBSGSMOA();
            }
            
            module.CurrentLocation = instParam.Location;
            return module;
        }

        protected override void OnInit()
        {
            // Base initialisation first, before any signal is appended.
            base.OnInit();

            // Passed to BusLoad as given; the values are identical to PNBSGSMO.
            this.BusLoad = new BusLoad(10, 5.5);

            // Smoke input with fifth and sixth factory arguments 1/1. It is named in_1 through
            // index 0 right after being added.
            this.ProvidedSignals[SignalDirections.Input].Add(FactorySignal.GetSignal(this, SignalDirections.Input,
                                                                  SignalModalities.In_Real_Digital_Alarm_Smoke,
                                                                  OptionFamilies.Signal_SimpleDuplineFastIO,
                                                                  1,
                                                                  1));

            ((Signal)this.ProvidedSignals[SignalDirections.Input][0]).Relationship = "in_1";
            ((Signal)this.ProvidedSignals[SignalDirections.Input][0]).SystemName = "in_1";
            
            // Generic alarm inputs follow, and each uses the same number for its fifth and sixth
            // factory arguments.
            this.ProvidedSignals[SignalDirections.Input].Add(FactorySignal.GetSignal(this, SignalDirections.Input,
                                                                  SignalModalities.In_Real_Digital_Alarm,
                                                                  OptionFamilies.Signal_SimpleDuplineFastIO,
                                                                  2,
                                                                  2));
            
            ((Signal)this.ProvidedSignals[SignalDirections.Input][1]).Relationship = "in_2";
            ((Signal)this.ProvidedSignals[SignalDirections.Input][1]).SystemName = "in_2";
            
            this.ProvidedSignals[SignalDirections.Input].Add(FactorySignal.GetSignal(this, SignalDirections.Input,
                                                                  SignalModalities.In_Real_Digital_Alarm,
                                                                  OptionFamilies.Signal_SimpleDuplineFastIO,
                                                                  3,
                                                                  3));

            ((Signal)this.ProvidedSignals[SignalDirections.Input][2]).Relationship = "in_3";
            ((Signal)this.ProvidedSignals[SignalDirections.Input][2]).SystemName = "in_3";
            
            // Fourth and last input, so the input list ends with indices 0 to 3.
            this.ProvidedSignals[SignalDirections.Input].Add(FactorySignal.GetSignal(this,SignalDirections.Input,
                                                                  SignalModalities.In_Real_Digital_Alarm,
                                                                  OptionFamilies.Signal_SimpleDuplineFastIO,
                                                                  4,
                                                                  4));

            ((Signal)this.ProvidedSignals[SignalDirections.Input][3]).Relationship = "in_4";
            ((Signal)this.ProvidedSignals[SignalDirections.Input][3]).SystemName = "in_4";

            // The siren continues the fifth-argument count at 5 and restarts the sixth at 1 for
            // the output list.
            this.ProvidedSignals[SignalDirections.Output].Add(FactorySignal.GetSignal(this, SignalDirections.Output,
                                                                   SignalModalities.Out_Real_Digital_Siren,
                                                                   OptionFamilies.Signal_SimpleDuplineFastIO,
                                                                   5,
                                                                   1));

            ((Signal)this.ProvidedSignals[SignalDirections.Output][0]).Relationship = "out_1";
            ((Signal)this.ProvidedSignals[SignalDirections.Output][0]).SystemName = "out_1";

            // Leaves the module with an empty Properties collection after the base setup.
            this.Properties.Clear();
        }

        /// <summary>
        /// Index 0 is the smoke input; the as-cast returns null rather than throwing on a type
        /// mismatch.
        /// </summary>
        public ModuleSignal SignalInput1Alarm
        {
            get { return this.ProvidedSignals[SignalDirections.Input][0] as ModuleSignal; }
        }

        /// <summary>
        /// Indices 1 to 3 are the generic alarms in creation order.
        /// </summary>
        public ModuleSignal SignalInput2Alarm
        {
            get { return this.ProvidedSignals[SignalDirections.Input][1] as ModuleSignal; }
        }

        public ModuleSignal SignalInput3Alarm
        {
            get { return this.ProvidedSignals[SignalDirections.Input][2] as ModuleSignal; }
        }

        public ModuleSignal SignalInput4Alarm
        {
            get { return this.ProvidedSignals[SignalDirections.Input][3] as ModuleSignal; }
        }

        /// <summary>
        /// The single siren output at index 0.
        /// </summary>
        public ModuleSignal SignalOutput1Siren
        {
            get { return this.ProvidedSignals[SignalDirections.Output][0] as ModuleSignal; }
        }
    }
}
