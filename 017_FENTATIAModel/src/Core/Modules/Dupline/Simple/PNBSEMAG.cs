/*
 * Models the BSE_MAG alarm product on the simple Dupline network. GetNewInstance picks a restored
 * or new id and sets the location. OnInit gives the module one digital switch input named "in_1"
 * and then clears Properties. SignalInput1 returns it by position.
 */
using FENTATIA.Model.Common;
using FENTATIA.Model.Factories;
using FENTATIA.Model.Options;
using FENTATIA.Model.Templates;
using FENTATIA.Model.Interfaces;

namespace FENTATIA.Model.Core.Modules.Dupline.Simple
{
    internal class PNBSEMAG : SimpleDuplineBase
    {
        public PNBSEMAG() : base("BSE_MAG", ElementFamilies.Module__AlarmProduct, NetworkFamilies.SimpleDupline)
        {
        }

        public PNBSEMAG(int idToRestore) : base("BSE_MAG", ElementFamilies.Module__AlarmProduct, idToRestore, NetworkFamilies.SimpleDupline)
        {
        }

        /// <summary>
        /// instParam must not be null. A present Uid is restored and an absent one gives a new id,
        /// and Location is set in both cases.
        /// </summary>
        public static PNBSEMAG GetNewInstance(InstanceParameter instParam)
        {
            PNBSEMAG newInstance = null;
            if (instParam.Uid.HasValue)
            {
                newInstance = new PNBSEMAG(instParam.Uid.Value);
            }
            else
            {
                newInstance = new PNBSEMAG();
            }
            newInstance.CurrentLocation = instParam.Location;

            return newInstance;
        }

        protected override void OnInit()
        {
            base.OnInit();
            // 1.5 and 5.5, the same as the BSA alarm products.
            this.BusLoad = new BusLoad(1.5, 5.5);

            // Added as Input[0]. The following lines rely on that index to name it.
            this.ProvidedSignals[SignalDirections.Input].Add(FactorySignal.GetSignal(this, SignalDirections.Input, SignalModalities.In_Real_Digital_Switch, OptionFamilies.Signal_SimpleDuplineFastIO, 1, 1, null, true));
            Signal sigIn1 = this.ProvidedSignals[SignalDirections.Input][0] as Signal;
            sigIn1.Relationship = "in_1";
            sigIn1.SystemName = "in_1";

            // Empties Properties after the signal list is built.
            Properties.Clear();
        }


        #region Property
        /// <summary>
        /// Positional lookup; it is null if Input[0] is not a ModuleSignal.
        /// </summary>
        public ModuleSignal SignalInput1
        {
            get
            {
                return ProvidedSignals[SignalDirections.Input][0] as ModuleSignal;
            }
        }
        #endregion Property
    }
}
