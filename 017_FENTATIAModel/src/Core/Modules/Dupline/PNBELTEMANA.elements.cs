/*
 * Defines the BEL_TEMANA temperature-sensor module on the SimpleDupline network, with properties
 * from ObjEnum.BELTEMANA and one temperature input signal.
 */
using System.Xml.Serialization;
using FENTATIA.Model.Common;
using static FENTATIA.Model.Core.Signal;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;

namespace FENTATIA.Model.Core.Modules.Dupline
{
    internal class PNBELTEMANA : BaseDupline
    {
        /// <summary>
        /// Returns a new object per call.
        /// </summary>
        public static PNBELTEMANA GetInstance(int? id, bool? temp)
            => new PNBELTEMANA(id, temp);

        public PNBELTEMANA(int? id, bool? temp) : base(id, temp)
        {
        }

        protected override void OnInitModule()
        {
            PartNumber = "BEL_TEMANA";

            Family = ElementFamilies.Module__TempSensor;
            NetFamily = NetworkFamilies.SimpleDupline;
        }

        protected override void OnInitProperties()
        {
            ModuleHelper.CreateModuleProperties(this, ObjectTypes.ObjEnum.BELTEMANA, "StatusSmartDevice");
        }

        protected override void OnInitGroupAndSignals(bool? temp)
        {
            // The single signal is an input of kind SimpleFastIN, whereas the B5X_TEMDIS
            // temperature signals are created without a kind string.
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.BELTEMANATemperatureRangeT_0_50, "SimpleFastIN");
        }
    }
}
