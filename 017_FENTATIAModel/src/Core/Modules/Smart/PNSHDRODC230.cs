namespace FENTATIA.Model.Core.Modules.Smart
{
    using FENTATIA.Model.Common;
    using FENTATIA.Model.ToolBehaviour.ObjectTypes;
    using static FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes;

    /// <summary>
    /// Base element of Part Number SHDRODC230
    /// </summary>
    internal class PNSHDRODC230 : BaseSmart
    {
        /// <summary>
        /// Factory method for creating new Part Number
        /// </summary>
        /// <param name="id">Element Id</param>
        /// <param name="temp">Element Template state</param>
        public static PNSHDRODC230 GetInstance(int? id, bool? temp) => new(id, temp);

        /// <summary>
        /// Create new instance of Part Number SHDRODC230
        /// </summary>
        /// <param name="id">Element Id</param>
        /// <param name="temp">Element Template state</param>
        public PNSHDRODC230(int? id, bool? temp) : base(id, temp)
        {
        }

        /// <summary>
        /// Initialize Module with Part Number and Family properties
        /// </summary>
        protected override void OnInitModule()
        {
            // This is the only motor module in this folder.
            this.PartNumber = "SHDRODC230";
            this.Family = ElementFamilies.Module__MotorSmart;
            this.NetFamily = NetworkFamilies.SmartDupline;
        }

        /// <summary>
        /// Define Module properties
        /// </summary>
        protected override void OnInitProperties()
        {
            // "MotorShx" is the property set name for this motor module; it is not shared with any
            // other module here.
            ModuleHelper.CreateModuleProperties(this, ObjEnum.SHDRODC230, "StatusSmartDevice", "MotorShx");
        }

        /// <summary>
        /// Define signals for each group
        /// </summary>
        /// <param name="temp">Element Template state</param>
        protected override void OnInitGroupAndSignals(bool? temp)
        {
            // The whole motor is modelled as a single signal in the "MotorX" group, created after
            // status.
            ModuleHelper.CreateModuleSignal(this, temp, ObjEnum.SHDRODC230Status);
            ModuleHelper.CreateModuleSignal(this, temp, ObjEnum.SHDRODC230MotorDef, group: "MotorX");
        }

        /// <summary>
        /// Define module current consumption
        /// </summary>
        protected override double OnGetConsumption() => 1.1d;

        /// <summary>
        /// Define module power supply voltage
        /// </summary>
        protected override double OnGetMinBusVoltage() => 4.5d;
    }
}
