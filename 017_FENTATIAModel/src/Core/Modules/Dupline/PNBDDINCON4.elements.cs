/*
 * Models the BDD_INCON4 decentral unit on the SimpleDupline network: properties come from
 * ObjEnum.BDDINCON4 with StatusSmartDevice, and the signals are four push-button inputs plus one
 * LED output, all created through ModuleHelper with the caller's temp value.
 */
using System.Xml.Serialization;
using FENTATIA.Model.Common;
using static FENTATIA.Model.Core.Signal;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;

namespace FENTATIA.Model.Core.Modules.Dupline
{
    internal class PNBDDINCON4 : BaseDupline
    {
        /// <summary>
        /// Static factory; returns a new object per call.
        /// </summary>
        public static PNBDDINCON4 GetInstance(int? id, bool? temp)
            => new PNBDDINCON4(id, temp);

        /// <summary>
        /// Nullable id and temp go to the base as given.
        /// </summary>
        public PNBDDINCON4(int? id, bool? temp) : base(id, temp)
        {
        }

        protected override void OnInitModule()
        {
            PartNumber = "BDD_INCON4";

            Family = ElementFamilies.Module__DecentralUnits;
            NetFamily = NetworkFamilies.SimpleDupline;
        }

        protected override void OnInitProperties()
        {
            ModuleHelper.CreateModuleProperties(this, ObjectTypes.ObjEnum.BDDINCON4, "StatusSmartDevice");
        }

        protected override void OnInitGroupAndSignals(bool? temp)
        {
            // Same four SimplePush inputs as BDB_INCON4, with one SimpleFastOUT LED output added
            // after them.
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.BDDINCON4SwitchPushButtonIn1, "SimplePush");
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.BDDINCON4SwitchPushButtonIn2, "SimplePush");
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.BDDINCON4SwitchPushButtonIn3, "SimplePush");
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.BDDINCON4SwitchPushButtonIn4, "SimplePush");
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.BDDINCON4DigOutLedOut1, "SimpleFastOUT");
        }
    }
}
