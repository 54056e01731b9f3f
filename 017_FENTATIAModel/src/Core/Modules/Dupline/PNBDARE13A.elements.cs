/*
 * Defines the BDA_RE13A relay module (family Module__ReleModule) on the SimpleDupline network,
 * with properties from ObjEnum.BDARE13A and one output signal.
 */
using System.Xml.Serialization;
using FENTATIA.Model.Common;
using static FENTATIA.Model.Core.Signal;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;

namespace FENTATIA.Model.Core.Modules.Dupline
{
    internal class PNBDARE13A : BaseDupline
    {
        public static PNBDARE13A GetInstance(int? id, bool? temp)
            => new PNBDARE13A(id, temp);

        public PNBDARE13A(int? id, bool? temp) : base(id, temp)
        {
        }

        protected override void OnInitModule()
        {
            PartNumber = "BDA_RE13A";

            Family = ElementFamilies.Module__ReleModule;
            NetFamily = NetworkFamilies.SimpleDupline;
        }

        protected override void OnInitProperties()
        {
            ModuleHelper.CreateModuleProperties(this, ObjectTypes.ObjEnum.BDARE13A, "StatusSmartDevice");
        }

        protected override void OnInitGroupAndSignals(bool? temp)
        {
            // A single output of kind SimpleFastOUT and no inputs; BDA_SSTRI1 and BDE_RE13A in
            // this document have the same shape, differing only in part number and object types.
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.BDARE13ADigOutReleDef, "SimpleFastOUT");
        }
    }
}
