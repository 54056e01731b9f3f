namespace FENTATIA.Model.Core.Modules.Smart
{
    using FENTATIA.Model.Common;
    using FENTATIA.Model.ToolBehaviour.ObjectTypes;
    using static FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes;

    /// <summary>
    /// Base element of Part Number SHA4XLS2TEMDIS
    /// </summary>
    internal class PNSHA4XLS2TEMDIS : BaseSmart
    {
        /// <summary>
        /// Factory method for creating new Part Number
        /// </summary>
        /// <param name="id">Element Id</param>
        /// <param name="temp">Element Template state</param>
        public static PNSHA4XLS2TEMDIS GetInstance(int? id, bool? temp) => new(id, temp);

        /// <summary>
        /// Create new instance of Part Number SHA4XLS2TEMDIS
        /// </summary>
        /// <param name="id">Element Id</param>
        /// <param name="temp">Element Template state</param>
        public PNSHA4XLS2TEMDIS(int? id, bool? temp) : base(id, temp)
        {
        }

        /// <summary>
        /// Initialize Module with Part Number and Family properties
        /// </summary>
        protected override void OnInitModule()
        {
            // This part number and the one ending in U share family, bus type, property sets,
            // signal layout, current draw and minimum voltage; only the part number and ObjEnum
            // prefix differ.
            this.PartNumber = "SHA4XLS2TEMDIS";
            this.Family = ElementFamilies.Module__TempDisplay;
            this.NetFamily = NetworkFamilies.SmartDupline;
        }

        /// <summary>
        /// Define Module properties
        /// </summary>
        protected override void OnInitProperties()
        {
            // The "TemdisLs2" set is shared with the U variant, so changing it affects both
            // display types.
            ModuleHelper.CreateModuleProperties(this, ObjEnum.SHA4XLS2TEMDIS, "StatusSmartDevice", "TemdisLs2");
        }

        /// <summary>
        /// Define signals for each group
        /// </summary>
        /// <param name="temp">Element Template state</param>
        protected override void OnInitGroupAndSignals(bool? temp)
        {
            // Status precedes the two temperature signals; the Sys variant is created as a
            // separate signal next to the plain reading over the same -50 to 100 range.
            ModuleHelper.CreateModuleSignal(this, temp, ObjEnum.SHA4XLS2TEMDISStatus);
            ModuleHelper.CreateModuleSignal(this, temp, ObjEnum.SHA4XLS2TEMDISTemperatureRangeT_50_100);
            ModuleHelper.CreateModuleSignal(this, temp, ObjEnum.SHA4XLS2TEMDISTemperatureRangeT_50_100Sys);
            // Here the group is passed positionally rather than by the group name used in other
            // modules, so it relies on group being the fourth parameter of the helper.
            ModuleHelper.CreateModuleSignal(this, temp, ObjEnum.SHA4XLS2TEMDISPushButtonTemdisIn1, "TemdisLs2Input");
            ModuleHelper.CreateModuleSignal(this, temp, ObjEnum.SHA4XLS2TEMDISPushButtonTemdisIn2, "TemdisLs2Input");
            ModuleHelper.CreateModuleSignal(this, temp, ObjEnum.SHA4XLS2TEMDISDigOutLedOut1, "TemdisLs2Led");
            ModuleHelper.CreateModuleSignal(this, temp, ObjEnum.SHA4XLS2TEMDISDigOutLedOut2, "TemdisLs2Led");
            ModuleHelper.CreateModuleSignal(this, temp, ObjEnum.SHA4XLS2TEMDISDigOutLedOut3, "TemdisLs2Led");
            ModuleHelper.CreateModuleSignal(this, temp, ObjEnum.SHA4XLS2TEMDISDigOutLedOut4, "TemdisLs2Led");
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
