namespace FENTATIA.Model.Core.Modules.Smart
{
    using FENTATIA.Model.Common;
    using FENTATIA.Model.ToolBehaviour.ObjectTypes;
    using static FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes;

    /// <summary>
    /// Base element of Part Number SHA4XP150L
    /// </summary>
    internal class PNSHA4XP150L : BaseSmart
    {
        /// <summary>
        /// Factory method for creating new Part Number
        /// </summary>
        /// <param name="id">Element Id</param>
        /// <param name="temp">Element Template state</param>
        public static PNSHA4XP150L GetInstance(int? id, bool? temp) => new(id, temp);

        /// <summary>
        /// Create new instance of Part Number SHA4XP150L
        /// </summary>
        /// <param name="id">Element Id</param>
        /// <param name="temp">Element Template state</param>
        public PNSHA4XP150L(int? id, bool? temp) : base(id, temp)
        {
        }

        /// <summary>
        /// Initialize Module with Part Number and Family properties
        /// </summary>
        protected override void OnInitModule()
        {
            // This detector is identical to the 90L apart from the part number and ObjEnum prefix.
            this.PartNumber = "SHA4XP150L";
            this.Family = ElementFamilies.Module__MotionDetector;
            this.NetFamily = NetworkFamilies.SmartDupline;
        }

        /// <summary>
        /// Define Module properties
        /// </summary>
        protected override void OnInitProperties()
        {
            ModuleHelper.CreateModuleProperties(this, ObjEnum.SHA4XP150L, "StatusSmartDevice", "PirWhiteBlue");
        }

        /// <summary>
        /// Define signals for each group
        /// </summary>
        /// <param name="temp">Element Template state</param>
        protected override void OnInitGroupAndSignals(bool? temp)
        {
            // The lux signal follows the PIR signals here, the reverse of the order used by the
            // push-button detector.
            ModuleHelper.CreateModuleSignal(this, temp, ObjEnum.SHA4XP150LStatus);
            ModuleHelper.CreateModuleSignal(this, temp, ObjEnum.SHA4XP150LPirPresenceDef, group: "StdPirPresence");
            ModuleHelper.CreateModuleSignal(this, temp, ObjEnum.SHA4XP150LPirMovementDef, group: "StdPirMovement");
            ModuleHelper.CreateModuleSignal(this, temp, ObjEnum.SHA4XP150LPirAlarmDef, group: "StdPirAlarm");
            ModuleHelper.CreateModuleSignal(this, temp, ObjEnum.SHA4XP150LLuxRangeL_0_100K);
            ModuleHelper.CreateModuleSignal(this, temp, ObjEnum.SHA4XP150LDigOutLedDef);
        }

        /// <summary>
        /// Define module current consumption
        /// </summary>
        protected override double OnGetConsumption() => 5.7d;

        /// <summary>
        /// Define module power supply voltage
        /// </summary>
        protected override double OnGetMinBusVoltage() => 5.5d;
    }
}
