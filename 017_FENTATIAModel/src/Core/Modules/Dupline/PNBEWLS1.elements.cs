/*
 * Describes the BEW_LS1 light-switch module on the SimpleDupline network: properties come from
 * ObjEnum.BEWLS1 with StatusSmartDevice, and the signals are one push-button input and one LED
 * output.
 */
using System.Xml.Serialization;
using FENTATIA.Model.Common;
using static FENTATIA.Model.Core.Signal;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;

namespace FENTATIA.Model.Core.Modules.Dupline
{
    internal class PNBEWLS1 : BaseDupline
    {
        /// <summary>
        /// Returns a new instance on each call.
        /// </summary>
        public static PNBEWLS1 GetInstance(int? id, bool? temp)
            => new PNBEWLS1(id, temp);

        public PNBEWLS1(int? id, bool? temp) : base(id, temp)
        {
        }

        protected override void OnInitModule()
        {
            PartNumber = "BEW_LS1";

            Family = ElementFamilies.Module__LightSwitch;
            NetFamily = NetworkFamilies.SimpleDupline;
        }

        protected override void OnInitProperties()
        {
            ModuleHelper.CreateModuleProperties(this, ObjectTypes.ObjEnum.BEWLS1, "StatusSmartDevice");
        }

        protected override void OnInitGroupAndSignals(bool? temp)
        {
            // A one-channel version of the B5X_LS4 layout: SimplePush input 1, then SimpleFastOUT
            // LED output 1, both given the same temp.
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.BEWLS1PushButtonIn1, "SimplePush");
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.BEWLS1DigOutLedOut1, "SimpleFastOUT");
        }
    }
}
