/*
 * Defines the BSP_PIR90x_U module as a BaseSmart subclass. Its hooks set its part number,
 * motion-detector family and SmartDupline network family, build its properties from the BSPPIR90xU
 * object type, and create five signals. The presence, movement and alarm definitions each pass an
 * extra name string to CreateModuleSignal, while the status and LED entries do not. Consumption
 * and minimum bus voltage are fixed constants.
 */
using FENTATIA.Model.Common;

namespace FENTATIA.Model.Core.Modules.Smart
{
    class PNBSPPIR90xU : BaseSmart
    {
        #region Constructors

        public static PNBSPPIR90xU GetInstance(int? id, bool? temp) => new PNBSPPIR90xU(id, temp);

        public PNBSPPIR90xU(int? id, bool? temp) : base(id, temp)
        {
        }

        #endregion

        #region Methods

        #region Init

        protected override void OnInitModule()
        {
            PartNumber = "BSP_PIR90x_U";
            Family = ElementFamilies.Module__MotionDetector;
            NetFamily = NetworkFamilies.SmartDupline;
        }

        protected override void OnInitProperties() =>
            ModuleHelper.CreateModuleProperties(this, FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.BSPPIR90xU, "StatusSmartDevice", "PirBlue");

        protected override void OnInitGroupAndSignals(bool? temp)
        {
            // The status signal is created first, followed by the three PIR definitions and the
            // LED output. The temp flag given to this hook reaches every call unchanged.
            ModuleHelper.CreateModuleSignal(this, temp, FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.BSPPIR90xUStatus);
            ModuleHelper.CreateModuleSignal(this, temp, FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.BSPPIR90xUPirPresenceDef, "StdPirPresence");
            ModuleHelper.CreateModuleSignal(this, temp, FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.BSPPIR90xUPirMovementDef, "StdPirMovement");
            ModuleHelper.CreateModuleSignal(this, temp, FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.BSPPIR90xUPirAlarmDef, "StdPirAlarm");
            ModuleHelper.CreateModuleSignal(this, temp, FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.BSPPIR90xUDigOutLedDef);
        }

        #endregion

        #region GetConsumption

        protected override double OnGetConsumption() => 4.3;

        #endregion

        #region GetMinBusVoltage

        /// <summary>
        /// At 5.5, this is the highest minimum bus voltage among these modules; the others return
        /// 4.5.
        /// </summary>
        protected override double OnGetMinBusVoltage() => 5.5;

        #endregion

        #endregion
    }
}
