namespace FENTATIA.Model.Core.Modules.Smart
{
    using FENTATIA.Model.Common;
    using FENTATIA.Model.ToolBehaviour.ObjectTypes;
    using static FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes;

    /// <summary>
    /// Base element of Part Number SHA4XLS4TH
    /// </summary>
    internal class PNSHA4XLS4TH : BaseSmart
    {
        /// <summary>
        /// Factory method for creating new Part Number
        /// </summary>
        /// <param name="id">Element Id</param>
        /// <param name="temp">Element Template state</param>
        public static PNSHA4XLS4TH GetInstance(int? id, bool? temp) => new(id, temp);

        /// <summary>
        /// Create new instance of Part Number SHA4XLS4TH
        /// </summary>
        /// <param name="id">Element Id</param>
        /// <param name="temp">Element Template state</param>
        public PNSHA4XLS4TH(int? id, bool? temp) : base(id, temp)
        {
        }

        /// <summary>
        /// Initialize Module with Part Number and Family properties
        /// </summary>
        protected override void OnInitModule()
        {
            // This module is classed as a light switch even though it also carries humidity and
            // temperature signals.
            this.PartNumber = "SHA4XLS4TH";
            this.Family = ElementFamilies.Module__LightSwitch;
            this.NetFamily = NetworkFamilies.SmartDupline;
        }

        /// <summary>
        /// Define Module properties
        /// </summary>
        protected override void OnInitProperties()
        {
            // Uses the "LS4PushButton" set instead of the set for the other light switch.
            ModuleHelper.CreateModuleProperties(this, ObjEnum.SHA4XLS4TH, "StatusSmartDevice", "LS4PushButton");
        }

        /// <summary>
        /// Define signals for each group
        /// </summary>
        /// <param name="temp">Element Template state</param>
        protected override void OnInitGroupAndSignals(bool? temp)
        {
            // Status, four push buttons in "StdPush", humidity, then temperature over -40 to 80,
            // narrower than the -50 to 100 range of the displays.
            ModuleHelper.CreateModuleSignal(this, temp, ObjEnum.SHA4XLS4THStatus);
            ModuleHelper.CreateModuleSignal(this, temp, ObjEnum.SHA4XLS4THPushButtonIn1, group: "StdPush");
            ModuleHelper.CreateModuleSignal(this, temp, ObjEnum.SHA4XLS4THPushButtonIn2, group: "StdPush");
            ModuleHelper.CreateModuleSignal(this, temp, ObjEnum.SHA4XLS4THPushButtonIn3, group: "StdPush");
            ModuleHelper.CreateModuleSignal(this, temp, ObjEnum.SHA4XLS4THPushButtonIn4, group: "StdPush");
            ModuleHelper.CreateModuleSignal(this, temp, ObjEnum.SHA4XLS4THHumidityDef);
            ModuleHelper.CreateModuleSignal(this, temp, ObjEnum.SHA4XLS4THTemperatureRangeT_40_80);
            // These four LED outputs are grouped as "StdGuideLed", whereas the other light switch
            // leaves its LED outputs ungrouped.
            ModuleHelper.CreateModuleSignal(this, temp, ObjEnum.SHA4XLS4THDigOutLedOut1, group: "StdGuideLed");
            ModuleHelper.CreateModuleSignal(this, temp, ObjEnum.SHA4XLS4THDigOutLedOut2, group: "StdGuideLed");
            ModuleHelper.CreateModuleSignal(this, temp, ObjEnum.SHA4XLS4THDigOutLedOut3, group: "StdGuideLed");
            ModuleHelper.CreateModuleSignal(this, temp, ObjEnum.SHA4XLS4THDigOutLedOut4, group: "StdGuideLed");
        }

        /// <summary>
        /// Define module current consumption
        /// </summary>
        protected override double OnGetConsumption() => 3.2d;

        /// <summary>
        /// Define module power supply voltage
        /// </summary>
        protected override double OnGetMinBusVoltage() => 4.5d;
    }
}
