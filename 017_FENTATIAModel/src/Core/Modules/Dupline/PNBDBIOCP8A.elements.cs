/*
 * Defines the BDB_IOCP8A decentral unit on the SimpleDupline network, built the same way as
 * BDB_IOCP8 but with its own part number and object types: properties from ObjEnum.BDBIOCP8A with
 * StatusSmartDevice, then four push-button inputs and four LED outputs created through
 * ModuleHelper.
 */
using System.Xml.Serialization;
using FENTATIA.Model.Common;
using static FENTATIA.Model.Core.Signal;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;

namespace FENTATIA.Model.Core.Modules.Dupline
{
    internal class PNBDBIOCP8A : BaseDupline
    {
        /// <summary>
        /// Each call builds a separate instance; id and temp pass straight to the constructor.
        /// </summary>
        public static PNBDBIOCP8A GetInstance(int? id, bool? temp)
            => new PNBDBIOCP8A(id, temp);

        public PNBDBIOCP8A(int? id, bool? temp) : base(id, temp)
        {
        }

        protected override void OnInitModule()
        {
            // The only value set in OnInitModule that differs from BDB_IOCP8; family and network
            // family are identical.
            PartNumber = "BDB_IOCP8A";

            Family = ElementFamilies.Module__DecentralUnits;
            NetFamily = NetworkFamilies.SimpleDupline;
        }

        protected override void OnInitProperties()
        {
            ModuleHelper.CreateModuleProperties(this, ObjectTypes.ObjEnum.BDBIOCP8A, "StatusSmartDevice");
        }

        protected override void OnInitGroupAndSignals(bool? temp)
        {
            // Inputs use SimplePush and outputs use SimpleFastOUT, each created with the same
            // temp.
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.BDBIOCP8ASwitchPushButtonIn1, "SimplePush");
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.BDBIOCP8ASwitchPushButtonIn2, "SimplePush");
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.BDBIOCP8ASwitchPushButtonIn3, "SimplePush");
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.BDBIOCP8ASwitchPushButtonIn4, "SimplePush");
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.BDBIOCP8ADigOutLedOut1, "SimpleFastOUT");
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.BDBIOCP8ADigOutLedOut2, "SimpleFastOUT");
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.BDBIOCP8ADigOutLedOut3, "SimpleFastOUT");
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.BDBIOCP8ADigOutLedOut4, "SimpleFastOUT");
        }
    }
}
