namespace FENTATIA.Model.Core.Modules.Smart
{
    using FENTATIA.Model.Common;
    using FENTATIA.Model.ToolBehaviour.ObjectTypes;
    using static FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes;

    /// <summary>
    /// Base element of Part Number SHA4XLS4P90L
    /// </summary>
    internal class PNSHA4XLS4P90L : BaseSmart
    {
        /// <summary>
        /// Factory method for creating new Part Number
        /// </summary>
        /// <param name="id">Element Id</param>
        /// <param name="temp">Element Template state</param>
        public static PNSHA4XLS4P90L GetInstance(int? id, bool? temp) => new(id, temp);

        /// <summary>
        /// Create new instance of Part Number SHA4XLS4P90L
        /// </summary>
        /// <param name="id">Element Id</param>
        /// <param name="temp">Element Template state</param>
        public PNSHA4XLS4P90L(int? id, bool? temp) : base(id, temp)
        {
        }

        /// <summary>
        /// Initialize Module with Part Number and Family properties
        /// </summary>
        protected override void OnInitModule()
        {
            // This is the only motion detector here that also has four push buttons, yet it shares
            // family and the "PirWhiteBlue" property set with the plain PIR modules.
            this.PartNumber = "SHA4XLS4P90L";
            this.Family = ElementFamilies.Module__MotionDetector;
            this.NetFamily = NetworkFamilies.SmartDupline;
        }

        /// <summary>
        /// Define Module properties
        /// </summary>
        protected override void OnInitProperties()
        {
            // The "PirWhiteBlue" set is shared by all four motion detectors in this folder.
            ModuleHelper.CreateModuleProperties(this, ObjEnum.SHA4XLS4P90L, "StatusSmartDevice", "PirWhiteBlue");
        }

        /// <summary>
        /// Define signals for each group
        /// </summary>
        /// <param name="temp">Element Template state</param>
        protected override void OnInitGroupAndSignals(bool? temp)
        {
            // Status, four push buttons in "StdPush", then the lux sensor, the three PIR signals,
            // each in its own group, and a single LED output without a group.
            ModuleHelper.CreateModuleSignal(this, temp, ObjEnum.SHA4XLS4P90LStatus);
            ModuleHelper.CreateModuleSignal(this, temp, ObjEnum.SHA4XLS4P90LPushButtonIn1, group: "StdPush");
            ModuleHelper.CreateModuleSignal(this, temp, ObjEnum.SHA4XLS4P90LPushButtonIn2, group: "StdPush");
            ModuleHelper.CreateModuleSignal(this, temp, ObjEnum.SHA4XLS4P90LPushButtonIn3, group: "StdPush");
            ModuleHelper.CreateModuleSignal(this, temp, ObjEnum.SHA4XLS4P90LPushButtonIn4, group: "StdPush");
            // Unlike the plain PIR modules, the lux signal here sits between the push buttons and
            // the PIR signals rather than after them.
            ModuleHelper.CreateModuleSignal(this, temp, ObjEnum.SHA4XLS4P90LLuxRangeL_0_100K);
            ModuleHelper.CreateModuleSignal(this, temp, ObjEnum.SHA4XLS4P90LPirPresenceDef, group: "StdPirPresence");
            ModuleHelper.CreateModuleSignal(this, temp, ObjEnum.SHA4XLS4P90LPirMovementDef, group: "StdPirMovement");
            ModuleHelper.CreateModuleSignal(this, temp, ObjEnum.SHA4XLS4P90LPirAlarmDef, group: "StdPirAlarm");
            ModuleHelper.CreateModuleSignal(this, temp, ObjEnum.SHA4XLS4P90LDigOutLedDef);
        }

        /// <summary>
        /// Define module current consumption
        /// </summary>
        protected override double OnGetConsumption() => 1.0d;

        /// <summary>
        /// Define module power supply voltage
        /// </summary>
        protected override double OnGetMinBusVoltage() => 4.5d;
    }
}
