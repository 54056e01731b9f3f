/*
 * Models a Dupline module whose only feature is a set of eight relay digital outputs.
 * GetNewInstance builds the object, using the stored ID when one is given, and copies the
 * requested location onto it. OnInit runs the base initialization first and then sets the bus
 * load. It then adds the eight outputs in order, names them out_1 to out_8 by their list position,
 * and empties the property list. The SignalOutput properties read those outputs back by the same
 * positions, so the order in which OnInit adds them is what links each property to its channel.
 */
using FENTATIA.Model;
using FENTATIA.Model.Common;
using FENTATIA.Model.Factories;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Templates;
using FENTATIA.ObjectModel;

namespace FENTATIA.Model.Core.Modules.Dupline.Simple
{
    internal class PNBH4RE16A8230 : SimpleDuplineBase
    {
        #region Constructors

        public PNBH4RE16A8230()
            : base("BH4_RE16A8_230", ElementFamilies.Module__ReleModule, NetworkFamilies.SimpleDupline)
        {
            return;
        }

        /// <summary>
        /// Passes idToRestore on to the base so an existing element keeps its ID, for example when
        /// it is loaded again.
        /// </summary>
        public PNBH4RE16A8230(int idToRestore)
            : base("BH4_RE16A8_230", ElementFamilies.Module__ReleModule, idToRestore, NetworkFamilies.SimpleDupline)
        {
            return;
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// When Uid has a value, the restoring constructor is used; for example, Uid 42 gives new
        /// PNBH4RE16A8230(42). When Uid is null, the parameterless constructor is used. Either way,
        /// instParam.Location is copied to CurrentLocation before the object is returned.
        /// </summary>
        public static PNBH4RE16A8230 GetNewInstance(InstanceParameter instParam)
        {
            PNBH4RE16A8230 retValue = null;

            if (instParam.Uid != null)
                retValue = new PNBH4RE16A8230(instParam.Uid.Value);
            else
                retValue = new PNBH4RE16A8230();

            retValue.CurrentLocation = instParam.Location;

            return retValue;
        }

        protected override void OnInit()
        {
            // Runs first so the base can set up its collections before this module adds outputs to
            // them or clears its properties.
            base.OnInit();

            this.BusLoad = new BusLoad(0.5, 5.5);

            // The last two arguments are 1, 1 here and go up together with each call, up to 8, 8.
            // Output n therefore sits at list position n−1, and both the naming step below and the
            // getters depend on that position.
            this.ProvidedSignals[SignalDirections.Output].Add(FactorySignal.GetSignal(this, SignalDirections.Output, SignalModalities.Out_Real_Digital_Rele, OptionFamilies.Signal_SimpleDuplineFastIO, 1, 1));

            this.ProvidedSignals[SignalDirections.Output].Add(FactorySignal.GetSignal(this, SignalDirections.Output, SignalModalities.Out_Real_Digital_Rele, OptionFamilies.Signal_SimpleDuplineFastIO, 2, 2));

            this.ProvidedSignals[SignalDirections.Output].Add(FactorySignal.GetSignal(this, SignalDirections.Output, SignalModalities.Out_Real_Digital_Rele, OptionFamilies.Signal_SimpleDuplineFastIO, 3, 3));

            this.ProvidedSignals[SignalDirections.Output].Add(FactorySignal.GetSignal(this, SignalDirections.Output, SignalModalities.Out_Real_Digital_Rele, OptionFamilies.Signal_SimpleDuplineFastIO, 4, 4));

            this.ProvidedSignals[SignalDirections.Output].Add(FactorySignal.GetSignal(this, SignalDirections.Output, SignalModalities.Out_Real_Digital_Rele, OptionFamilies.Signal_SimpleDuplineFastIO, 5, 5));

            this.ProvidedSignals[SignalDirections.Output].Add(FactorySignal.GetSignal(this, SignalDirections.Output, SignalModalities.Out_Real_Digital_Rele, OptionFamilies.Signal_SimpleDuplineFastIO, 6, 6));

            this.ProvidedSignals[SignalDirections.Output].Add(FactorySignal.GetSignal(this, SignalDirections.Output, SignalModalities.Out_Real_Digital_Rele, OptionFamilies.Signal_SimpleDuplineFastIO, 7, 7));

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

            // Comes after base.OnInit, so it discards any properties the base added and leaves
            // this module with none.
            this.Properties.Clear();
        }

        #endregion Methods

        #region Properties

        /// <summary>
        /// Reads the output list by position 0, so it only gives the first channel after OnInit has
        /// added the outputs in order. Because of the `as` cast, it returns null instead of
        /// throwing if the element there is not a ModuleSignal.
        /// </summary>
        public ModuleSignal SignalOutput1
        {
            get
            { return this.ProvidedSignals[SignalDirections.Output][0] as ModuleSignal; }
        }

        public ModuleSignal SignalOutput2
        {
            get
            { return this.ProvidedSignals[SignalDirections.Output][1] as ModuleSignal; }
        }

        public ModuleSignal SignalOutput3
        {
            get
            { return this.ProvidedSignals[SignalDirections.Output][2] as ModuleSignal; }
        }

        public ModuleSignal SignalOutput4
        {
            get
            { return this.ProvidedSignals[SignalDirections.Output][3] as ModuleSignal; }
        }

        public ModuleSignal SignalOutput5
        {
            get
            { return this.ProvidedSignals[SignalDirections.Output][4] as ModuleSignal; }
        }

        public ModuleSignal SignalOutput6
        {
            get
            { return this.ProvidedSignals[SignalDirections.Output][5] as ModuleSignal; }
        }

        public ModuleSignal SignalOutput7
        {
            get
            { return this.ProvidedSignals[SignalDirections.Output][6] as ModuleSignal; }
        }

        /// <summary>
        /// Position 7 is the last of the eight outputs added in OnInit, the one named out_8.
        /// </summary>
        public ModuleSignal SignalOutput8
        {
            get
            { return this.ProvidedSignals[SignalDirections.Output][7] as ModuleSignal; }
        }

        #endregion Properties
    }
}
