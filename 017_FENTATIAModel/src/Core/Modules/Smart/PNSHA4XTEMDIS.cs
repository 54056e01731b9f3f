namespace FENTATIA.Model.Core.Modules.Smart
{
    using FENTATIA.Model.Common;
    using FENTATIA.Model.ToolBehaviour.ObjectTypes;
    using static FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes;

    /// <summary>
    /// Base element of Part Number SHA4XTEMDIS
    /// </summary>
    internal class PNSHA4XTEMDIS : BaseSmart
    {
        /// <summary>
        /// Factory method for creating new Part Number
        /// </summary>
        /// <param name="id">Element Id</param>
        /// <param name="temp">Element Template state</param>
        public static PNSHA4XTEMDIS GetInstance(int? id, bool? temp) => new(id, temp);

        /// <summary>
        /// Create new instance of Part Number SHA4XTEMDIS
        /// </summary>
        /// <param name="id">Element Id</param>
        /// <param name="temp">Element Template state</param>
        public PNSHA4XTEMDIS(int? id, bool? temp) : base(id, temp)
        {
        }

        /// <summary>
        /// Initialize Module with Part Number and Family properties
        /// </summary>
        protected override void OnInitModule()
        {
            // A temperature display without the push-button and LED signals of the LS2 displays.
            this.PartNumber = "SHA4XTEMDIS";
            this.Family = ElementFamilies.Module__TempDisplay;
            this.NetFamily = NetworkFamilies.SmartDupline;
        }

        /// <summary>
        /// Define Module properties
        /// </summary>
        protected override void OnInitProperties()
        {
            // Uses "TemdisX" rather than the "TemdisLs2" set, in keeping with its smaller signal
            // set.
            ModuleHelper.CreateModuleProperties(this, ObjEnum.SHA4XTEMDIS, "StatusSmartDevice", "TemdisX");
        }

        /// <summary>
        /// Define signals for each group
        /// </summary>
        /// <param name="temp">Element Template state</param>
        protected override void OnInitGroupAndSignals(bool? temp)
        {
            // Only status and the two temperature signals, both over -50 to 100; there are no
            // inputs or LEDs to group.
            ModuleHelper.CreateModuleSignal(this, temp, ObjEnum.SHA4XTEMDISStatus);
            ModuleHelper.CreateModuleSignal(this, temp, ObjEnum.SHA4XTEMDISTemperatureRangeT_50_100);
            ModuleHelper.CreateModuleSignal(this, temp, ObjEnum.SHA4XTEMDISTemperatureRangeT_50_100Sys);
        }

        /// <summary>
        /// Define module current consumption
        /// </summary>
        protected override double OnGetConsumption() => 2.0d;

        /// <summary>
        /// Define module power supply voltage
        /// </summary>
        protected override double OnGetMinBusVoltage() => 4.5d;
    }
}
