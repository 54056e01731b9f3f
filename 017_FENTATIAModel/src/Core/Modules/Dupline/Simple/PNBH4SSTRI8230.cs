/*
 * Models a Module__ReleModule element with eight Out_Real_Digital_Rele outputs on the simple
 * Dupline network. The two constructors pass the base a fixed type code, element family and
 * network, and one of them also passes a stored id. GetNewInstance picks the constructor from
 * instParam and then sets the location. OnInit runs the base initialisation, sets the bus load,
 * creates outputs on channels 1 to 8, names each one and empties Properties. The SignalOutput
 * accessors read the output list by position, so they only return signals after OnInit has run and
 * while the adding order is kept.
 */
using FENTATIA.Model.Common;
using FENTATIA.Model.Factories;
using FENTATIA.Model.Templates;

namespace FENTATIA.Model.Core.Modules.Dupline.Simple
{
    /// <summary>
    /// Eight-output solid-state module on the simple Dupline network. Its outputs are named out_1 to
    /// out_8.
    /// </summary>
    internal class PNBH4SSTRI8230 : SimpleDuplineBase
    {
        #region Constructors

        /// <summary>
        /// Creates a module with no stored id. The type code, family and network here must stay
        /// identical to those in the restoring constructor, or a restored module would not match a
        /// newly created one.
        /// </summary>
        public PNBH4SSTRI8230()
            : base("BH4_SSTRI8_230", ElementFamilies.Module__ReleModule, NetworkFamilies.SimpleDupline)
        {
        }

        /// <summary>
        /// Restores a module under idToRestore. The id is passed to the base between the element
        /// family and the network.
        /// </summary>
        public PNBH4SSTRI8230(int idToRestore)
            : base("BH4_SSTRI8_230", ElementFamilies.Module__ReleModule, idToRestore, NetworkFamilies.SimpleDupline)
        {
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// instParam must not be null, because its Uid is read without a check. The result always
        /// has its location set from instParam, whichever constructor was used.
        /// </summary>
        public static PNBH4SSTRI8230 GetNewInstance(InstanceParameter instParam)
        {
            // The null start value is always replaced by one of the two branches below.
            PNBH4SSTRI8230 retValue = null;

            // A Uid restores the module under its stored id; without one a new module is created.
            if (instParam.Uid != null)
                retValue = new PNBH4SSTRI8230(instParam.Uid.Value);
            else
                retValue = new PNBH4SSTRI8230();

            retValue.CurrentLocation = instParam.Location;

            return retValue;
        }

        /// <summary>
        /// base.OnInit runs first, so the bus load assigned below and the Properties cleared at the
        /// end take precedence over anything the base set up.
        /// </summary>
        protected override void OnInit()
        {
            base.OnInit();

            // The four-relay and four-channel analogue output modules in this document use the
            // same pair of values.
            this.BusLoad = new BusLoad(0.5, 5.5);

            // The outputs are added in channel order; the accessors below read them by position.
            this.ProvidedSignals[SignalDirections.Output].Add(FactorySignal.GetSignal(this, SignalDirections.Output, SignalModalities.Out_Real_Digital_Rele, OptionFamilies.Signal_SimpleDuplineFastIO, 1, 1));

            // Each call passes the channel number in both trailing arguments, here 2 and 2, and
            // the signal ends up at index 1.
            this.ProvidedSignals[SignalDirections.Output].Add(FactorySignal.GetSignal(this, SignalDirections.Output, SignalModalities.Out_Real_Digital_Rele, OptionFamilies.Signal_SimpleDuplineFastIO, 2, 2));

            this.ProvidedSignals[SignalDirections.Output].Add(FactorySignal.GetSignal(this, SignalDirections.Output, SignalModalities.Out_Real_Digital_Rele, OptionFamilies.Signal_SimpleDuplineFastIO, 3, 3));

            this.ProvidedSignals[SignalDirections.Output].Add(FactorySignal.GetSignal(this, SignalDirections.Output, SignalModalities.Out_Real_Digital_Rele, OptionFamilies.Signal_SimpleDuplineFastIO, 4, 4));

            this.ProvidedSignals[SignalDirections.Output].Add(FactorySignal.GetSignal(this, SignalDirections.Output, SignalModalities.Out_Real_Digital_Rele, OptionFamilies.Signal_SimpleDuplineFastIO, 5, 5));

            this.ProvidedSignals[SignalDirections.Output].Add(FactorySignal.GetSignal(this, SignalDirections.Output, SignalModalities.Out_Real_Digital_Rele, OptionFamilies.Signal_SimpleDuplineFastIO, 6, 6));

            this.ProvidedSignals[SignalDirections.Output].Add(FactorySignal.GetSignal(this, SignalDirections.Output, SignalModalities.Out_Real_Digital_Rele, OptionFamilies.Signal_SimpleDuplineFastIO, 7, 7));

            // After this eighth add the list holds indexes 0 to 7, which the block below names
            // out_1 to out_8 through casts to Signal. A factory result that is not a Signal would
            // make the cast null and the assignment throw.
            this.ProvidedSignals[SignalDirections.Output].Add(FactorySignal.GetSignal(this, SignalDirections.Output, SignalModalities.Out_Real_Digital_Rele, OptionFamilies.Signal_SimpleDuplineFastIO, 8, 8));

            (this.ProvidedSignals[SignalDirections.Output][0] as Signal).Relationship = "out_1";
            (this.ProvidedSignals[SignalDirections.Output][0] as Signal).SystemName = "out_1";
            (this.ProvidedSignals[SignalDirections.Output][1] as Signal).Relationship = "out_2";
            (this.ProvidedSignals[SignalDirections.Output][1] as Signal).SystemName = "out_2";
            (this.ProvidedSignals[SignalDirections.Output][2] as Signal).Relationship = "out_3";
            (this.ProvidedSignals[SignalDirections.Output][2] as Signal).SystemName = "out_3";
            (this.ProvidedSignals[SignalDirections.Output][3] as Signal).Relationship = "out_4";
            (this.ProvidedSignals[SignalDirections.Output][3] as Signal).SystemName = "out_4";
            (this.ProvidedSignals[SignalDirections.Output][4] as Signal).Relationship = "out_5";
            (this.ProvidedSignals[SignalDirections.Output][4] as Signal).SystemName = "out_5";
            (this.ProvidedSignals[SignalDirections.Output][5] as Signal).Relationship = "out_6";
            (this.ProvidedSignals[SignalDirections.Output][5] as Signal).SystemName = "out_6";
            (this.ProvidedSignals[SignalDirections.Output][6] as Signal).Relationship = "out_7";
            (this.ProvidedSignals[SignalDirections.Output][6] as Signal).SystemName = "out_7";
            (this.ProvidedSignals[SignalDirections.Output][7] as Signal).Relationship = "out_8";
            (this.ProvidedSignals[SignalDirections.Output][7] as Signal).SystemName = "out_8";

            // Clearing comes last, after every signal exists, so the finished module carries no
            // Properties entries.
            this.Properties.Clear();
        }

        #endregion Methods

        #region Signals

        /// <summary>
        /// Returns index 0, named out_1. The as cast yields null rather than throwing if that entry
        /// is not a ModuleSignal.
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
            get { return ProvidedSignals[SignalDirections.Output][3] as ModuleSignal; }
        }

        public ModuleSignal SignalOutput5
        {
            get { return ProvidedSignals[SignalDirections.Output][4] as ModuleSignal; }
        }

        public ModuleSignal SignalOutput6
        {
            get { return ProvidedSignals[SignalDirections.Output][5] as ModuleSignal; }
        }

        public ModuleSignal SignalOutput7
        {
            get { return ProvidedSignals[SignalDirections.Output][6] as ModuleSignal; }
        }

        public ModuleSignal SignalOutput8
        {
            // Index 7 (out_8) is the last entry created by the eight adds in OnInit. Before OnInit
            // has run, the list has no such position.
            get { return ProvidedSignals[SignalDirections.Output][7] as ModuleSignal; }
        }

        #endregion Signals
    }
}
