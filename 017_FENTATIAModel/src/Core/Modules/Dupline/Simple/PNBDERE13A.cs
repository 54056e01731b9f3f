/*
 * Models the BDE_RE13A relay module on the simple Dupline network. GetNewInstance picks the
 * restoring constructor when a Uid is given and the fresh one otherwise, then sets the location.
 * OnInit gives the module a single relay output named "out_1" and empties Properties.
 * SignalOutput1 reads that output back by position.
 */
using FENTATIA.Model.Common;
using FENTATIA.Model.Factories;
using FENTATIA.Model.Options;
using FENTATIA.Model.Templates;
using FENTATIA.Model.Interfaces;

namespace FENTATIA.Model.Core.Modules.Dupline.Simple
{
    internal class PNBDERE13A : SimpleDuplineBase
    {
        public PNBDERE13A() : base("BDE_RE13A", ElementFamilies.Module__ReleModule, NetworkFamilies.SimpleDupline)
        {
        }

        public PNBDERE13A(int idToRestore) : base("BDE_RE13A", ElementFamilies.Module__ReleModule, idToRestore, NetworkFamilies.SimpleDupline)
        {
        }

        /// <summary>
        /// instParam must not be null. Uid decides between a restored id and a new one, and
        /// Location is copied in both cases.
        /// </summary>
        public static PNBDERE13A GetNewInstance(InstanceParameter instParam)
        {
            PNBDERE13A newInstance = null;
            if (instParam.Uid.HasValue)
            {
                newInstance = new PNBDERE13A(instParam.Uid.Value) ;
            }
            else {
                newInstance = new PNBDERE13A();
            }
            newInstance.CurrentLocation = instParam.Location;

            return newInstance;
        }

        protected override void OnInit()
        {
            base.OnInit();
            // Same pair as the motion detectors in this folder: 3.5 and 5.5.
            this.BusLoad = new BusLoad(3.5, 5.5);

            // The signal is added directly and then fetched back at index 0 to set its names. That
            // works only because it is the first Output added after base.OnInit.
            this.ProvidedSignals[SignalDirections.Output].Add(FactorySignal.GetSignal(this, SignalDirections.Output, SignalModalities.Out_Real_Digital_Rele, OptionFamilies.Signal_SimpleDuplineFastIO, 1, 1, null, true));
            Signal sigOut1 = this.ProvidedSignals[SignalDirections.Output][0] as Signal;
            sigOut1.Relationship = "out_1";
            sigOut1.SystemName = "out_1";

            // Clears Properties after the output is built, so the module ends with no entries
            // there.
            Properties.Clear();

        }

        #region Property
        /// <summary>
        /// Returns null through `as` if Output[0] is not a ModuleSignal.
        /// </summary>
        public ModuleSignal SignalOutput1
        {
            get
            {
                return ProvidedSignals[SignalDirections.Output][0] as ModuleSignal;
            }
        }
        #endregion Property
    }
}
