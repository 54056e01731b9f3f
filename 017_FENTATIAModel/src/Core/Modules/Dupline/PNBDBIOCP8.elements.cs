/*
 * Describes the BDB_IOCP8 decentral unit on the SimpleDupline network: OnInitModule sets part
 * number and families, OnInitProperties builds properties from ObjEnum.BDBIOCP8 with
 * StatusSmartDevice, and OnInitGroupAndSignals creates eight signals, four inputs and four
 * outputs, through ModuleHelper with the caller's temp value.
 */
using System.Xml.Serialization;
using FENTATIA.Model.Common;
using static FENTATIA.Model.Core.Signal;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;

namespace FENTATIA.Model.Core.Modules.Dupline
{
    internal class PNBDBIOCP8 : BaseDupline
    {
        /// <summary>
        /// Static factory returning a new object per call.
        /// </summary>
        public static PNBDBIOCP8 GetInstance(int? id, bool? temp)
            => new PNBDBIOCP8(id, temp);

        public PNBDBIOCP8(int? id, bool? temp) : base(id, temp)
        {
        }

        protected override void OnInitModule()
        {
            PartNumber = "BDB_IOCP8";

            // Shares Module__DecentralUnits with the other BDB units in this document.
            Family = ElementFamilies.Module__DecentralUnits;
            NetFamily = NetworkFamilies.SimpleDupline;
        }

        protected override void OnInitProperties()
        {
            ModuleHelper.CreateModuleProperties(this, ObjectTypes.ObjEnum.BDBIOCP8, "StatusSmartDevice");
        }

        protected override void OnInitGroupAndSignals(bool? temp)
        {
            // Push-button inputs 1 to 4 of kind SimplePush come first, followed by LED outputs 1
            // to 4 of kind SimpleFastOUT; the layout matches BDB_IOCP8A and B5X_LS4.
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.BDBIOCP8SwitchPushButtonIn1, "SimplePush");
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.BDBIOCP8SwitchPushButtonIn2, "SimplePush");
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.BDBIOCP8SwitchPushButtonIn3, "SimplePush");
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.BDBIOCP8SwitchPushButtonIn4, "SimplePush");
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.BDBIOCP8DigOutLedOut1, "SimpleFastOUT");
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.BDBIOCP8DigOutLedOut2, "SimpleFastOUT");
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.BDBIOCP8DigOutLedOut3, "SimpleFastOUT");
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.BDBIOCP8DigOutLedOut4, "SimpleFastOUT");
        }
    }
}
