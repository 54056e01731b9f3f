/*
 * Describes a decentral-unit module on the simple Dupline network with one switch input on
 * hardware channel 1. GetNewInstance picks the constructor by whether a Uid is present and sets
 * the location. OnInit runs the base setup, sets a bus load of 2.0 and 5.5, and adds and names the
 * input. It then clears the property set.
 */
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Templates;
using FENTATIA.Model.Factories;
using FENTATIA.Model.Common;

namespace FENTATIA.Model.Core.Modules.Dupline.Simple
{
    internal class PNBDAINVOL : SimpleDuplineBase
    {
        public PNBDAINVOL()
            : base("BDA_INVOL"
                  , ElementFamilies.Module__DecentralUnits
                  , NetworkFamilies.SimpleDupline)
        { }

        public PNBDAINVOL(int idToRestore)
            : base("BDA_INVOL"
                  , ElementFamilies.Module__DecentralUnits
                  , idToRestore
                  , NetworkFamilies.SimpleDupline)
        { }

        #region STATIC FUNCTIONS: instance creator

        /// <summary>
        /// A Uid with a value rebuilds the element under that id, while a null Uid creates a new
        /// one; the location is assigned afterwards in both cases.
        /// </summary>
        public static PNBDAINVOL GetNewInstance(InstanceParameter instParam)
        {
            PNBDAINVOL rv = null;

            if (instParam.Uid != null)
                rv = new PNBDAINVOL(instParam.Uid.Value);
            else
                rv = new PNBDAINVOL();

            rv.CurrentLocation = instParam.Location;

            return rv;
        }

        #endregion

        #region INIT

        protected override void OnInit()
        {
            base.OnInit();

            //load
            BusLoad = new BusLoad(2.0, 5.5);

            //signals - makes input
            Signal _s_in_1 = FactorySignal.GetSignal(this
                                                     , SignalDirections.Input
                                                     , SignalModalities.In_Real_Digital_Switch
                                                     , OptionFamilies.Signal_SimpleDuplineFastIO
                                                     , 1
                                                     , 1) as Signal;//hw channel = 1
            _s_in_1.Relationship = "in_1";
            _s_in_1.SystemName = "in_1";
            this.ProvidedSignals[SignalDirections.Input].Add(_s_in_1);

            //properties - NONE

            //remove not allowed properties
            this.Properties.Clear();
        }

        #endregion

        #region PUBLIC PROPERTIES

        /// <summary>
        /// Returns slot 0 of the input list, which is null-cast with as if it is not a
        /// ModuleSignal.
        /// </summary>
        public ModuleSignal SignalInput1 { get { return (this.ProvidedSignals[SignalDirections.Input][0] as ModuleSignal); } }

        #endregion
    }
}
