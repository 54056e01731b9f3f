/*
 * Models the BDB_INCON4 decentral unit on the SimpleDupline network: its properties come from
 * ObjEnum.BDBINCON4 with StatusSmartDevice, and its signals are four push-button inputs created
 * through ModuleHelper with the caller's temp value.
 */
using System.Xml.Serialization;
using FENTATIA.Model.Common;
using static FENTATIA.Model.Core.Signal;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;

namespace FENTATIA.Model.Core.Modules.Dupline
{
    internal class PNBDBINCON4 : BaseDupline
    {
        public static PNBDBINCON4 GetInstance(int? id, bool? temp)
            => new PNBDBINCON4(id, temp);

        /// <summary>
        /// Both arguments are nullable and forwarded to BaseDupline as they are.
        /// </summary>
        public PNBDBINCON4(int? id, bool? temp) : base(id, temp)
        {
        }

        protected override void OnInitModule()
        {
            PartNumber = "BDB_INCON4";

            Family = ElementFamilies.Module__DecentralUnits;
            NetFamily = NetworkFamilies.SimpleDupline;
        }

        protected override void OnInitProperties()
        {
            ModuleHelper.CreateModuleProperties(this, ObjectTypes.ObjEnum.BDBINCON4, "StatusSmartDevice");
        }

        protected override void OnInitGroupAndSignals(bool? temp)
        {
            // Inputs 1 to 4, each of kind SimplePush; unlike BDB_IOCP8 and BDD_INCON4, no LED
            // outputs follow, so this unit exposes inputs only.
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.BDBINCON4SwitchPushButtonIn1, "SimplePush");
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.BDBINCON4SwitchPushButtonIn2, "SimplePush");
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.BDBINCON4SwitchPushButtonIn3, "SimplePush");
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.BDBINCON4SwitchPushButtonIn4, "SimplePush");
        }
    }
}
