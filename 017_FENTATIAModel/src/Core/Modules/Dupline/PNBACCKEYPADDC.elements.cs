/*
 * Defines the BACC_KEYPAD_DC keypad module on the SimpleDupline network: OnInitModule sets its
 * part number and families, OnInitProperties builds its properties from ObjEnum.BACCKEYPADDC with
 * StatusSmartDevice, and OnInitGroupAndSignals creates five signals through ModuleHelper, each
 * given the same temp value.
 */
using System.Xml.Serialization;
using FENTATIA.Model.Common;
using static FENTATIA.Model.Core.Signal;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;

namespace FENTATIA.Model.Core.Modules.Dupline
{
    internal class PNBACCKEYPADDC : BaseDupline
    {
        /// <summary>
        /// Static factory that returns a new object, equivalent to calling the constructor
        /// directly.
        /// </summary>
        public static PNBACCKEYPADDC GetInstance(int? id, bool? temp)
            => new PNBACCKEYPADDC(id, temp);

        public PNBACCKEYPADDC(int? id, bool? temp) : base(id, temp)
        {
        }

        protected override void OnInitModule()
        {
            PartNumber = "BACC_KEYPAD_DC";

            Family = ElementFamilies.Module__KeyPad;
            NetFamily = NetworkFamilies.SimpleDupline;
        }

        protected override void OnInitProperties()
        {
            ModuleHelper.CreateModuleProperties(this, ObjectTypes.ObjEnum.BACCKEYPADDC, "StatusSmartDevice");
        }

        protected override void OnInitGroupAndSignals(bool? temp)
        {
            // The bell and lock switches are inputs of kind SimpleFastIN rather than SimplePush;
            // the two LEDs and the buzzer that follow are SimpleFastOUT outputs.
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.BACCKEYPADDCSwitchBell, "SimpleFastIN");
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.BACCKEYPADDCSwitchLock, "SimpleFastIN");
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.BACCKEYPADDCDigOutLedOut1, "SimpleFastOUT");
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.BACCKEYPADDCDigOutLedOut2, "SimpleFastOUT");
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.BACCKEYPADDCDigOutBuzzer, "SimpleFastOUT");
        }
    }
}
