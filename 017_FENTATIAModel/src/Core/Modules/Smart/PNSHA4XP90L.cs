namespace FENTATIA.Model.Core.Modules.Smart
{
    using FENTATIA.Model.Common;
    using FENTATIA.Model.ToolBehaviour.ObjectTypes;
    using static FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes;

    /// <summary>
    /// Base element of Part Number SHA4XP90L
    /// </summary>
    internal class PNSHA4XP90L : BaseSmart
    {
        /// <summary>
        /// Factory method for creating new Part Number
        /// </summary>
        /// <param name="id">Element Id</param>
        /// <param name="temp">Element Template state</param>
        public static PNSHA4XP90L GetInstance(int? id, bool? temp) => new(id, temp);

        /// <summary>
        /// Create new instance of Part Number SHA4XP90L
        /// </summary>
        /// <param name="id">Element Id</param>
        /// <param name="temp">Element Template state</param>
        public PNSHA4XP90L(int? id, bool? temp) : base(id, temp)
        {
        }

        /// <summary>
        /// Initialize Module with Part Number and Family properties
        /// </summary>
        protected override void OnInitModule()
        {
            // Family, property set, signals, current draw and voltage all match the 150L; only the
            // identifiers differ.
            this.PartNumber = "SHA4XP90L";
            this.Family = ElementFamilies.Module__MotionDetector;
            this.NetFamily = NetworkFamilies.SmartDupline;
        }

        /// <summary>
        /// Define Module properties
        /// </summary>
        protected override void OnInitProperties()
        {
            ModuleHelper.CreateModuleProperties(this, ObjEnum.SHA4XP90L, "StatusSmartDevice", "PirWhiteBlue");
        }

        /// <summary>
        /// Define signals for each group
        /// </summary>
        /// <param name="temp">Element Template state</param>
        protected override void OnInitGroupAndSignals(bool? temp)
        {
            // Same signal order as the 150L: status, presence, movement, alarm, lux, then the LED
            // output.
            ModuleHelper.CreateModuleSignal(this, temp, ObjEnum.SHA4XP90LStatus);
            ModuleHelper.CreateModuleSignal(this, temp, ObjEnum.SHA4XP90LPirPresenceDef, group: "StdPirPresence");
            ModuleHelper.CreateModuleSignal(this, temp, ObjEnum.SHA4XP90LPirMovementDef, group: "StdPirMovement");
            ModuleHelper.CreateModuleSignal(this, temp, ObjEnum.SHA4XP90LPirAlarmDef, group: "StdPirAlarm");
            ModuleHelper.CreateModuleSignal(this, temp, ObjEnum.SHA4XP90LLuxRangeL_0_100K);
            ModuleHelper.CreateModuleSignal(this, temp, ObjEnum.SHA4XP90LDigOutLedDef);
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
