/*
 * Describes the BDB_IOCP8_U part as a BaseSmart module in the DecentralUnits element family on the
 * SmartDupline network. GetInstance and the constructor only pass id and temp on to BaseSmart. The
 * override methods then supply the part number, one property set, nine signals and two fixed
 * electrical figures, and temp is handed to every signal the module creates. The signals are one
 * status, four switch/push-button inputs and four LED outputs.
 */
using FENTATIA.Model.Common;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;

namespace FENTATIA.Model.Core.Modules.Smart
{
    internal class PNBDBIOCP8U : BaseSmart
    {
        /// <summary>
        /// Returns a new object on every call with no caching, so two calls with the same id give
        /// two separate modules.
        /// </summary>
        public static PNBDBIOCP8U GetInstance(int? id, bool? temp)
        {
            return new PNBDBIOCP8U(id, temp);
        }

        public PNBDBIOCP8U(int? id, bool? temp) : base(id, temp) { }

        
        protected override void OnInitModule()
        {
            PartNumber = "BDB_IOCP8_U";
            Family = ElementFamilies.Module__DecentralUnits;
            NetFamily = NetworkFamilies.SmartDupline;
        }


        protected override void OnInitProperties()
        {
            this.CreateModuleProperties(ObjectTypes.ObjEnum.BDBIOCP8U, "StatusSmartDevice", "SinSimple");
        }


        protected override void OnInitGroupAndSignals(bool? temp)
        {
            // Nine signals in all: 1 status + 4 inputs + 4 LED outputs, created in this order.
            // Only the inputs pass the extra "StdSwitchPush" argument; the status and the outputs
            // use the shorter overload.
            this.CreateModuleSignal(temp, ObjectTypes.ObjEnum.BDBIOCP8UStatus);
            this.CreateModuleSignal(temp, ObjectTypes.ObjEnum.BDBIOCP8USwitchPushButtonIn1, "StdSwitchPush");
            this.CreateModuleSignal(temp, ObjectTypes.ObjEnum.BDBIOCP8USwitchPushButtonIn2, "StdSwitchPush");
            this.CreateModuleSignal(temp, ObjectTypes.ObjEnum.BDBIOCP8USwitchPushButtonIn3, "StdSwitchPush");
            this.CreateModuleSignal(temp, ObjectTypes.ObjEnum.BDBIOCP8USwitchPushButtonIn4, "StdSwitchPush");
            this.CreateModuleSignal(temp, ObjectTypes.ObjEnum.BDBIOCP8UDigOutLedOut1);
            this.CreateModuleSignal(temp, ObjectTypes.ObjEnum.BDBIOCP8UDigOutLedOut2);
            this.CreateModuleSignal(temp, ObjectTypes.ObjEnum.BDBIOCP8UDigOutLedOut3);
            this.CreateModuleSignal(temp, ObjectTypes.ObjEnum.BDBIOCP8UDigOutLedOut4);
        }


        protected override double OnGetConsumption()
        {
            // A fixed constant that does not depend on the signals created above.
            return 1.6;
        }


        protected override double OnGetMinBusVoltage()
        {
            return 4.5;
        }
    }
}
