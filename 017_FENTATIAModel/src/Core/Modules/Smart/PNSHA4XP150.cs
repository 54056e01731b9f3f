namespace FENTATIA.Model.Core.Modules.Smart
{
    using FENTATIA.Model.Common;
    using FENTATIA.Model.ToolBehaviour.ObjectTypes;
    using static FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes;

    /// <summary>
    /// Base element of Part Number SHA4XP150
    /// </summary>
    internal class PNSHA4XP150 : BaseSmart
    {
        /// <summary>
        /// Factory method for creating new Part Number
        /// </summary>
        /// <param name="id">Element Id</param>
        /// <param name="temp">Element Template state</param>
        public static PNSHA4XP150 GetInstance(int? id, bool? temp) => new(id, temp);

        /// <summary>
        /// Create new instance of Part Number SHA4XP150
        /// </summary>
        /// <param name="id">Element Id</param>
        /// <param name="temp">Element Template state</param>
        public PNSHA4XP150(int? id, bool? temp) : base(id, temp)
        {
        }

        /// <summary>
        /// Initialize Module with Part Number and Family properties
        /// </summary>
        protected override void OnInitModule()
        {
            // This is the only one of the three plain PIR detectors without a lux signal; it
            // otherwise matches the L variants.
            this.PartNumber = "SHA4XP150";
            this.Family = ElementFamilies.Module__MotionDetector;
            this.NetFamily = NetworkFamilies.SmartDupline;
        }

        /// <summary>
        /// Define Module properties
        /// </summary>
        protected override void OnInitProperties()
        {
            ModuleHelper.CreateModuleProperties(this, ObjEnum.SHA4XP150, "StatusSmartDevice", "PirWhiteBlue");
        }

        /// <summary>
        /// Define signals for each group
        /// </summary>
        /// <param name="temp">Element Template state</param>
        protected override void OnInitGroupAndSignals(bool? temp)
        {
            // The three PIR signals each get their own group so they can be configured
            // independently; the LED output stays ungrouped.
            ModuleHelper.CreateModuleSignal(this, temp, ObjEnum.SHA4XP150Status);
            ModuleHelper.CreateModuleSignal(this, temp, ObjEnum.SHA4XP150PirPresenceDef, group: "StdPirPresence");
            ModuleHelper.CreateModuleSignal(this, temp, ObjEnum.SHA4XP150PirMovementDef, group: "StdPirMovement");
            ModuleHelper.CreateModuleSignal(this, temp, ObjEnum.SHA4XP150PirAlarmDef, group: "StdPirAlarm");
            ModuleHelper.CreateModuleSignal(this, temp, ObjEnum.SHA4XP150DigOutLedDef);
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
