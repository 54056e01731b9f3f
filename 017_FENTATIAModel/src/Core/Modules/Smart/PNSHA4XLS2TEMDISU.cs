namespace FENTATIA.Model.Core.Modules.Smart
{
    using FENTATIA.Model.Common;
    using FENTATIA.Model.ToolBehaviour.ObjectTypes;
    using static FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes;

    /// <summary>
    /// Base element of Part Number SHA4XLS2TEMDISU
    /// </summary>
    internal class PNSHA4XLS2TEMDISU : BaseSmart
    {
        /// <summary>
        /// Factory method for creating new Part Number
        /// </summary>
        /// <param name="id">Element Id</param>
        /// <param name="temp">Element Template state</param>
        public static PNSHA4XLS2TEMDISU GetInstance(int? id, bool? temp) => new(id, temp);

        /// <summary>
        /// Create new instance of Part Number SHA4XLS2TEMDISU
        /// </summary>
        /// <param name="id">Element Id</param>
        /// <param name="temp">Element Template state</param>
        public PNSHA4XLS2TEMDISU(int? id, bool? temp) : base(id, temp)
        {
        }

        /// <summary>
        /// Initialize Module with Part Number and Family properties
        /// </summary>
        protected override void OnInitModule()
        {
            // Kept in step with the variant without the U suffix; a change to one of the two
            // usually belongs in both.
            this.PartNumber = "SHA4XLS2TEMDISU";
            this.Family = ElementFamilies.Module__TempDisplay;
            this.NetFamily = NetworkFamilies.SmartDupline;
        }

        /// <summary>
        /// Define Module properties
        /// </summary>
        protected override void OnInitProperties()
        {
            // Uses the same "TemdisLs2" property set as the variant without the U suffix.
            ModuleHelper.CreateModuleProperties(this, ObjEnum.SHA4XLS2TEMDISU, "StatusSmartDevice", "TemdisLs2");
        }

        /// <summary>
        /// Define signals for each group
        /// </summary>
        /// <param name="temp">Element Template state</param>
        protected override void OnInitGroupAndSignals(bool? temp)
        {
            // Signal order and grouping mirror the variant without the U suffix, with the ObjEnum
            // prefix swapped.
            ModuleHelper.CreateModuleSignal(this, temp, ObjEnum.SHA4XLS2TEMDISUStatus);
            ModuleHelper.CreateModuleSignal(this, temp, ObjEnum.SHA4XLS2TEMDISUTemperatureRangeT_50_100);
            ModuleHelper.CreateModuleSignal(this, temp, ObjEnum.SHA4XLS2TEMDISUTemperatureRangeT_50_100Sys);
            // The group is again passed positionally, relying on group being the fourth parameter
            // of the helper.
            ModuleHelper.CreateModuleSignal(this, temp, ObjEnum.SHA4XLS2TEMDISUPushButtonTemdisIn1, "TemdisLs2Input");
            ModuleHelper.CreateModuleSignal(this, temp, ObjEnum.SHA4XLS2TEMDISUPushButtonTemdisIn2, "TemdisLs2Input");
            ModuleHelper.CreateModuleSignal(this, temp, ObjEnum.SHA4XLS2TEMDISUDigOutLedOut1, "TemdisLs2Led");
            ModuleHelper.CreateModuleSignal(this, temp, ObjEnum.SHA4XLS2TEMDISUDigOutLedOut2, "TemdisLs2Led");
            ModuleHelper.CreateModuleSignal(this, temp, ObjEnum.SHA4XLS2TEMDISUDigOutLedOut3, "TemdisLs2Led");
            ModuleHelper.CreateModuleSignal(this, temp, ObjEnum.SHA4XLS2TEMDISUDigOutLedOut4, "TemdisLs2Led");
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
