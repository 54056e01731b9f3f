/*
 * Defines the BDA_SSTRI1 module on the SimpleDupline network under the Module__ReleModule family,
 * with properties from ObjEnum.BDASSTRI1 and one output signal.
 */
using System.Xml.Serialization;
using FENTATIA.Model.Common;
using static FENTATIA.Model.Core.Signal;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;

namespace FENTATIA.Model.Core.Modules.Dupline
{
    internal class PNBDASSTRI1 : BaseDupline
    {
        /// <summary>
        /// Returns a fresh instance per call, passing id and temp to the constructor unchanged.
        /// </summary>
        public static PNBDASSTRI1 GetInstance(int? id, bool? temp)
            => new PNBDASSTRI1(id, temp);

        public PNBDASSTRI1(int? id, bool? temp) : base(id, temp)
        {
        }

        protected override void OnInitModule()
        {
            PartNumber = "BDA_SSTRI1";

            Family = ElementFamilies.Module__ReleModule;
            NetFamily = NetworkFamilies.SimpleDupline;
        }

        protected override void OnInitProperties()
        {
            ModuleHelper.CreateModuleProperties(this, ObjectTypes.ObjEnum.BDASSTRI1, "StatusSmartDevice");
        }

        protected override void OnInitGroupAndSignals(bool? temp)
        {
            // The sole signal is an output of kind SimpleFastOUT; the module has no input signals.
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.BDASSTRI1DigOutReleDef, "SimpleFastOUT");
        }
    }
}
