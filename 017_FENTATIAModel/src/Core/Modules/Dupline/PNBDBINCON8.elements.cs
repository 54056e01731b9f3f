/*
 * Defines the BDB_INCON8 decentral unit on the SimpleDupline network, the eight-input counterpart
 * of BDB_INCON4: the overrides set part number and families, build properties from
 * ObjEnum.BDBINCON8 with StatusSmartDevice, and create eight push-button input signals.
 */
using System.Xml.Serialization;
using FENTATIA.Model.Common;
using static FENTATIA.Model.Core.Signal;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;

namespace FENTATIA.Model.Core.Modules.Dupline
{
    internal class PNBDBINCON8 : BaseDupline
    {
        /// <summary>
        /// Returns a new instance on each call; nothing is cached.
        /// </summary>
        public static PNBDBINCON8 GetInstance(int? id, bool? temp)
            => new PNBDBINCON8(id, temp);

        public PNBDBINCON8(int? id, bool? temp) : base(id, temp)
        {
        }

        protected override void OnInitModule()
        {
            PartNumber = "BDB_INCON8";

            // Same family as BDB_INCON4, BDB_IOCP8, BDB_IOCP8A, BDD_INCON4 and BDA_INVOL in this
            // document.
            Family = ElementFamilies.Module__DecentralUnits;
            NetFamily = NetworkFamilies.SimpleDupline;
        }

        protected override void OnInitProperties()
        {
            ModuleHelper.CreateModuleProperties(this, ObjectTypes.ObjEnum.BDBINCON8, "StatusSmartDevice");
        }

        protected override void OnInitGroupAndSignals(bool? temp)
        {
            // Push-button inputs 1 to 8 in ascending order, all of kind SimplePush and all sharing
            // the temp value passed in; there are no output signals.
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.BDBINCON8SwitchPushButtonIn1, "SimplePush");
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.BDBINCON8SwitchPushButtonIn2, "SimplePush");
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.BDBINCON8SwitchPushButtonIn3, "SimplePush");
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.BDBINCON8SwitchPushButtonIn4, "SimplePush");
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.BDBINCON8SwitchPushButtonIn5, "SimplePush");
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.BDBINCON8SwitchPushButtonIn6, "SimplePush");
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.BDBINCON8SwitchPushButtonIn7, "SimplePush");
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.BDBINCON8SwitchPushButtonIn8, "SimplePush");
        }
    }
}
