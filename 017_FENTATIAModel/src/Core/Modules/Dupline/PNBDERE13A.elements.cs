/*
 * Defines the BDE_RE13A relay module (Module__ReleModule) on the SimpleDupline network, with
 * properties from ObjEnum.BDERE13A and one output signal.
 */
using System.Xml.Serialization;
using FENTATIA.Model.Common;
using static FENTATIA.Model.Core.Signal;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;

namespace FENTATIA.Model.Core.Modules.Dupline
{
    internal class PNBDERE13A : BaseDupline
    {
        /// <summary>
        /// Returns a new instance on each call.
        /// </summary>
        public static PNBDERE13A GetInstance(int? id, bool? temp)
            => new PNBDERE13A(id, temp);

        public PNBDERE13A(int? id, bool? temp) : base(id, temp)
        {
        }

        protected override void OnInitModule()
        {
            PartNumber = "BDE_RE13A";

            Family = ElementFamilies.Module__ReleModule;
            NetFamily = NetworkFamilies.SimpleDupline;
        }

        protected override void OnInitProperties()
        {
            ModuleHelper.CreateModuleProperties(this, ObjectTypes.ObjEnum.BDERE13A, "StatusSmartDevice");
        }

        protected override void OnInitGroupAndSignals(bool? temp)
        {
            // One output of kind SimpleFastOUT and no inputs, the same shape as BDA_RE13A but with
            // the BDERE13A object types.
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.BDERE13ADigOutReleDef, "SimpleFastOUT");
        }
    }
}
