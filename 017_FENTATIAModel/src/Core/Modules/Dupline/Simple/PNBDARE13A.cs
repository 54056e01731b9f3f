/*
 * Describes a relay module in the simple Dupline network family with one relay output on hardware
 * channel 1 and no inputs. GetNewInstance chooses between restoring an id and a fresh element,
 * then sets the location. OnInit runs the base setup and sets the bus load. It then adds the
 * output, names it out_1 and clears the property set.
 */
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Templates;
using FENTATIA.Model.Factories;
using FENTATIA.Model.Common;

namespace FENTATIA.Model.Core.Modules.Dupline.Simple
{
    internal class PNBDARE13A : SimpleDuplineBase
    {
        public PNBDARE13A()
            : base("BDA_RE13A"
                  , ElementFamilies.Module__ReleModule
                  , NetworkFamilies.SimpleDupline)
        { }

        public PNBDARE13A(int idToRestore)
            : base("BDA_RE13A"
                  , ElementFamilies.Module__ReleModule
                  , idToRestore
                  , NetworkFamilies.SimpleDupline)
        { }

        #region STATIC FUNCTIONS: instance creator

        /// <summary>
        /// When instParam.Uid has a value, it becomes the restored id; otherwise the base assigns
        /// one. The location is set afterwards in both cases.
        /// </summary>
        public static PNBDARE13A GetNewInstance(InstanceParameter instParam)
        {
            PNBDARE13A rv = null;

            if (instParam.Uid != null)
                rv = new PNBDARE13A(instParam.Uid.Value);
            else
                rv = new PNBDARE13A();

            rv.CurrentLocation = instParam.Location;

            return rv;
        }

        #endregion

        #region INIT

        protected override void OnInit()
        {
            base.OnInit();

            //load
            BusLoad = new BusLoad(3.5, 5.5);

            //signals - makes output
            this.ProvidedSignals[SignalDirections.Output]
                .Add(FactorySignal.GetSignal(this
                                             , SignalDirections.Output
                                             , SignalModalities.Out_Real_Digital_Rele
                                             , OptionFamilies.Signal_SimpleDuplineFastIO
                                             , 1
                                             , 1));//hw channel = 1
            // The output is read back from slot 0, the entry just added, so its names can be set;
            // SignalOutput1 reads the same slot.
            Signal _s_out_1 = this.ProvidedSignals[SignalDirections.Output][0] as Signal;
            _s_out_1.Relationship = "out_1";
            _s_out_1.SystemName = "out_1";

            //properties - NONE

            //remove not allowed properties
            this.Properties.Clear();
        }

        #endregion

        #region PUBLIC PROPERTIES

        /// <summary>
        /// Because only one output is added, index 0 is the only valid slot in the output list.
        /// </summary>
        public ModuleSignal SignalOutput1 { get { return (this.ProvidedSignals[SignalDirections.Output][0] as ModuleSignal); } }

        #endregion
    }
}
