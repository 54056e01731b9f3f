using FENTATIA.Model;
using FENTATIA.Model.Common;
using FENTATIA.Model.Factories;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Templates;

namespace FENTATIA.Model.Core.Modules.Dupline.Simple
{
  
    internal class PNBSMCAPSTD1 : SimpleDuplineBase
    {
        #region Constructors

        /// <summary>
        /// Creates an instance of BSM_CAPSTD1 module.
        /// </summary>
        public PNBSMCAPSTD1() : base("BSM_CAPSTD1", ElementFamilies.Module__LightSwitch, NetworkFamilies.SimpleDupline)
        {
            return;
        }

        /// <summary>
        /// Creates specified instance of BSM_CAPSTD1 module.
        /// </summary>
        /// <param name="idToRestore">ID of this module.</param>
        public PNBSMCAPSTD1(int idToRestore) : base("BSM_CAPSTD1", ElementFamilies.Module__LightSwitch  ,idToRestore, NetworkFamilies.SimpleDupline)
        {
            return;
        }

        #endregion Constructors
        #region Methods

        /// <summary>
        /// Gets a new instance of PNBSMCAPSTD1 module.
        /// </summary>
        /// <param name="instParam">Parameters to be used in the BSM_CAPSTD1 creation.</param>
        /// <returns>New instance of PNBSMCAPSTD1 module </returns>
        public static PNBSMCAPSTD1 GetNewInstance(InstanceParameter instParam)
        {
            PNBSMCAPSTD1 retValue = null;

            // A present Uid restores an existing module under that id. Without one, a new module
            // is created.
            if (instParam.Uid != null)
                retValue = new PNBSMCAPSTD1(instParam.Uid.Value);
            else
                retValue = new PNBSMCAPSTD1();

            retValue.CurrentLocation = instParam.Location;

            return retValue;
        }

        /// <summary>
        /// Overriden method to initializes base instances of ProvidedSignals.
        ///</summary>
        protected override void OnInit()
        {
            base.OnInit();

            // Set after base.OnInit so it replaces any bus load the base assigned.
            this.BusLoad = new BusLoad(2, 5.5);

            // Adds the single push-button input on channel 1. It is the only input, so
            // SignalInput1 can read it at index 0. Unlike the relay outputs, it also carries the
            // long/two-click activation option family.
            this.ProvidedSignals[SignalDirections.Input].Add(FactorySignal.GetSignal(this, SignalDirections.Input, SignalModalities.In_Real_Digital_PushButton, OptionFamilies.Signal_SimpleDuplineFastIO, OptionFamilies.Signal_LongTwoClickActivation, 1, 1));

            // Must come after the Add above, because SignalInput1 reads index 0 of the input list.
            this.SignalInput1.Relationship = "in_1";

            this.SignalInput1.SystemName = "in_1";

            // Runs last, after base.OnInit, so the module exposes no configurable properties.
            this.Properties.Clear();
        }

        #endregion Methods
        #region Properties

        /// <summary>
        /// Gets the 1st input signal (alias IN_1)
        /// </summary>
        public ModuleSignal SignalInput1
        {
            get
            { return this.ProvidedSignals[SignalDirections.Input][0] as ModuleSignal; }
        }

        #endregion Properties
    }
}
