/*
 * Models a four-output Module__ReleModule element on the simple Dupline network. GetNewInstance
 * either restores the module by Uid or creates it anew, then sets its location. OnInit runs the
 * base initialisation, sets the bus load, adds Out_Real_Digital_Rele outputs on channels 1 to 4,
 * names them out_1 to out_4 and clears Properties. The four accessors read those outputs back by
 * list position, so they depend on that adding order.
 */
using FENTATIA.Model.Common;
using FENTATIA.Model.Factories;
using FENTATIA.Model.Templates;

namespace FENTATIA.Model.Core.Modules.Dupline.Simple
{
    /// <summary>
    /// Four-relay 20 A output module on the simple Dupline network. Its outputs are named out_1 to
    /// out_4.
    /// </summary>
    internal class PNBH8RE20A4230 : SimpleDuplineBase
    {
        #region Constructors

        /// <summary>
        /// New module without a stored id. The type code must match the one in the restoring
        /// constructor.
        /// </summary>
        public PNBH8RE20A4230()
            : base("BH8_RE20A4_230", ElementFamilies.Module__ReleModule, NetworkFamilies.SimpleDupline)
        {
        }

        /// <summary>
        /// Same type code, family and network as the parameterless constructor, plus the id being
        /// restored.
        /// </summary>
        public PNBH8RE20A4230(int idToRestore)
            : base("BH8_RE20A4_230", ElementFamilies.Module__ReleModule, idToRestore, NetworkFamilies.SimpleDupline)
        {
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// instParam is dereferenced without a null check. Location is copied in both branches.
        /// </summary>
        public static PNBH8RE20A4230 GetNewInstance(InstanceParameter instParam)
        {
            PNBH8RE20A4230 retValue = null;

            // A Uid restores the module under its stored id; without one a new module is created.
            if (instParam.Uid != null)
                retValue = new PNBH8RE20A4230(instParam.Uid.Value);
            else
                retValue = new PNBH8RE20A4230();

            retValue.CurrentLocation = instParam.Location;

            return retValue;
        }

        protected override void OnInit()
        {
            base.OnInit();

            // Set after base.OnInit, so this value replaces any bus load the base chose.
            this.BusLoad = new BusLoad(0.5, 5.5);

            // The outputs are added in channel order; the accessors below read them by position.
            this.ProvidedSignals[SignalDirections.Output].Add(FactorySignal.GetSignal(this, SignalDirections.Output, SignalModalities.Out_Real_Digital_Rele, OptionFamilies.Signal_SimpleDuplineFastIO, 1, 1));

            this.ProvidedSignals[SignalDirections.Output].Add(FactorySignal.GetSignal(this, SignalDirections.Output, SignalModalities.Out_Real_Digital_Rele, OptionFamilies.Signal_SimpleDuplineFastIO, 2, 2));

            this.ProvidedSignals[SignalDirections.Output].Add(FactorySignal.GetSignal(this, SignalDirections.Output, SignalModalities.Out_Real_Digital_Rele, OptionFamilies.Signal_SimpleDuplineFastIO, 3, 3));

            // The fourth and last output uses channel 4 in both trailing arguments and sits at
            // index 3.
            this.ProvidedSignals[SignalDirections.Output].Add(FactorySignal.GetSignal(this, SignalDirections.Output, SignalModalities.Out_Real_Digital_Rele, OptionFamilies.Signal_SimpleDuplineFastIO, 4, 4));

            (this.ProvidedSignals[SignalDirections.Output][0] as Signal).Relationship = "out_1";
            (this.ProvidedSignals[SignalDirections.Output][0] as Signal).SystemName = "out_1";
            (this.ProvidedSignals[SignalDirections.Output][1] as Signal).Relationship = "out_2";
            (this.ProvidedSignals[SignalDirections.Output][1] as Signal).SystemName = "out_2";
            (this.ProvidedSignals[SignalDirections.Output][2] as Signal).Relationship = "out_3";
            (this.ProvidedSignals[SignalDirections.Output][2] as Signal).SystemName = "out_3";
            (this.ProvidedSignals[SignalDirections.Output][3] as Signal).Relationship = "out_4";
            (this.ProvidedSignals[SignalDirections.Output][3] as Signal).SystemName = "out_4";

            // Runs after all four outputs are named, so the module finishes with an empty
            // Properties collection.
            this.Properties.Clear();
        }

        #endregion Methods

        #region Signals

        /// <summary>
        /// Index 0 is out_1. The as cast gives null if the entry is not a ModuleSignal.
        /// </summary>
        public ModuleSignal SignalOutput1
        {
            get { return ProvidedSignals[SignalDirections.Output][0] as ModuleSignal; }
        }

        public ModuleSignal SignalOutput2
        {
            get { return ProvidedSignals[SignalDirections.Output][1] as ModuleSignal; }
        }

        public ModuleSignal SignalOutput3
        {
            get { return ProvidedSignals[SignalDirections.Output][2] as ModuleSignal; }
        }

        public ModuleSignal SignalOutput4
        {
            // Index 3 (out_4) only exists once OnInit has added all four outputs.
            get { return ProvidedSignals[SignalDirections.Output][3] as ModuleSignal; }
        }

        #endregion Signals
    }
}
