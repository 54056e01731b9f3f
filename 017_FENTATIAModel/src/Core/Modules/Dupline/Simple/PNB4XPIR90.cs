/*
 * Describes one Dupline module with a single movement input and two LED outputs, built as a
 * SimpleDuplineBase element in the motion-detector family on the simple Dupline network.
 * GetNewInstance picks the fresh or the restoring constructor and sets the location. OnInit, run
 * after the base initialisation, sets the bus load, creates the three signals and gives each one a
 * Relationship and SystemName. It then empties the property set. The three getters read the signal
 * lists by position, so they depend on the order in which OnInit adds signals.
 */
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Templates;
using FENTATIA.Model.Factories;
using FENTATIA.Model.Common;

namespace FENTATIA.Model.Core.Modules.Dupline.Simple
{
    internal class PNB4XPIR90 : SimpleDuplineBase
    {
        /// <summary>
        /// A fresh instance passes only the type string, the family and the network to the base, so
        /// the base decides the id.
        /// </summary>
        public PNB4XPIR90()
            : base("B4X_PIR90"
                  , ElementFamilies.Module__MotionDetector
                  , NetworkFamilies.SimpleDupline)
        { }

        /// <summary>
        /// The restoring variant places idToRestore between the family and the network, so a saved
        /// element is rebuilt under its earlier id.
        /// </summary>
        public PNB4XPIR90(int idToRestore)
            : base("B4X_PIR90"
                  , ElementFamilies.Module__MotionDetector
                  , idToRestore
                  , NetworkFamilies.SimpleDupline)
        { }

        #region STATIC FUNCTIONS: instance creator

        /// <summary>
        /// Uid is nullable: when it holds a value, that value is the id to restore, otherwise a new
        /// element is made; in both cases the location is copied from instParam.
        /// </summary>
        public static PNB4XPIR90 GetNewInstance(InstanceParameter instParam)
        {
            PNB4XPIR90 rv = null;

            if (instParam.Uid != null)
                rv = new PNB4XPIR90(instParam.Uid.Value);
            else
                rv = new PNB4XPIR90();

            rv.CurrentLocation = instParam.Location;

            return rv;
        }

        #endregion

        #region INIT

        protected override void OnInit()
        {
            // The base initialisation runs before anything here, so the Properties.Clear at the
            // end also drops whatever the base set up.
            base.OnInit();

            //load
            BusLoad = new BusLoad(3.5, 5.5);

            //signals - makes input
            this.ProvidedSignals[SignalDirections.Input]
                .Add(FactorySignal.GetSignal(this
                                             , SignalDirections.Input
                                             , SignalModalities.In_Real_Digital_Pir_Dupline
                                             , OptionFamilies.Signal_SimpleDuplineFastIO
                                             , 1
                                             , 1));//hw channel = 1
            // The input is read back from slot 0, which was just filled, to set its names;
            // SignalInput1Pir reads that same slot.
            Signal _s_in_1 = this.ProvidedSignals[SignalDirections.Input][0] as Signal;
            _s_in_1.Relationship = "pir_mov";
            _s_in_1.SystemName = "pir_mov";


            //signals - makes output
            Signal _s_out_1 = FactorySignal.GetSignal(this
                                                     , SignalDirections.Output
                                                     , SignalModalities.Out_Real_Digital_Led
                                                     , OptionFamilies.Signal_SimpleDuplineFastIO
                                                     , 5
                                                     , 1) as Signal;                       //hw channel = 5
            _s_out_1.Relationship = "out_1";
            _s_out_1.SystemName = "out_1";
            this.ProvidedSignals[SignalDirections.Output].Add(_s_out_1);

            Signal _s_out_2 = FactorySignal.GetSignal(this
                                                     , SignalDirections.Output
                                                     , SignalModalities.Out_Real_Digital_Led
                                                     , OptionFamilies.Signal_SimpleDuplineFastIO
                                                     , 6
                                                     , 2) as Signal;                       //hw channel = 6
            _s_out_2.Relationship = "out_2";
            _s_out_2.SystemName = "out_2";
            this.ProvidedSignals[SignalDirections.Output].Add(_s_out_2);

            //properties - NONE

            //remove not allowed properties
            this.Properties.Clear();
        }

        #endregion

        #region PUBLIC PROPERTIES

        /// <summary>
        /// The getters index by position and cast with as, so they return null if a slot holds
        /// another type. Reordering the Add calls in OnInit changes which signal each getter
        /// returns.
        /// </summary>
        public ModuleSignal SignalInput1Pir
        {
            get { return (this.ProvidedSignals[SignalDirections.Input][0] as ModuleSignal); }
        }

        public ModuleSignal SignalOutput1
        {
            get { return (this.ProvidedSignals[SignalDirections.Output][0] as ModuleSignal); }
        }

        public ModuleSignal SignalOutput2
        {
            get { return (this.ProvidedSignals[SignalDirections.Output][1] as ModuleSignal); }
        }

        #endregion
    }
}
