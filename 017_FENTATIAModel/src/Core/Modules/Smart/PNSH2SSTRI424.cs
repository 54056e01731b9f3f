namespace FENTATIA.Model.Core.Modules.Smart
{
    using FENTATIA.Model.ToolBehaviour.ObjectTypes;
    using static FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes;
    using FENTATIA.Model.Common;

    /// <summary>
    /// Base element of Part Number SH2SSTRI424
    /// </summary>
    internal class PNSH2SSTRI424 : BaseSmart
    {
        /// <summary>
        /// Factory method for creating new Part Number
        /// </summary>
        /// <param name="id">Element Id</param>
        /// <param name="temp">Element Template state</param>
        public static PNSH2SSTRI424 GetInstance(int? id, bool? temp) => new(id, temp);

        /// <summary>
        /// Create new instance of Part Number SH2SSTRI424
        /// </summary>
        /// <param name="id">Element Id</param>
        /// <param name="temp">Element Template state</param>
        public PNSH2SSTRI424(int? id, bool? temp) : base(id, temp)
        {
        }

        /// <summary>
        /// Initialize Module with Part Number and Family properties
        /// </summary>
        protected override void OnInitModule()
        {
            // The part number is the key that distinguishes this type from other triac modules
            // sharing the same family and bus type, so it must match the ObjEnum entries used
            // below.
            this.PartNumber = "SH2SSTRI424";
            this.Family = ElementFamilies.Module__TriacModule;
            this.NetFamily = NetworkFamilies.SmartDupline;
        }

        /// <summary>
        /// Define Module properties
        /// </summary>
        protected override void OnInitProperties()
        {
            // The enum value and the two property-set names are passed together; the second name
            // selects the relay safe-mode settings that set this module apart from the other smart
            // modules here.
            ModuleHelper.CreateModuleProperties(this, ObjEnum.SH2SSTRI424, "StatusSmartDevice", "ReleSafeMode");
        }

        /// <summary>
        /// Define signals for each group
        /// </summary>
        /// <param name="temp">Element Template state</param>
        protected override void OnInitGroupAndSignals(bool? temp)
        {
            // The status signal is created first, as in every module of this bus type, and the
            // four relay outputs follow in channel order 1 to 4 without a group.
            ModuleHelper.CreateModuleSignal(this, temp, ObjEnum.SH2SSTRI424Status);
            ModuleHelper.CreateModuleSignal(this, temp, ObjEnum.SH2SSTRI424DigOutReleOut1);
            ModuleHelper.CreateModuleSignal(this, temp, ObjEnum.SH2SSTRI424DigOutReleOut2);
            ModuleHelper.CreateModuleSignal(this, temp, ObjEnum.SH2SSTRI424DigOutReleOut3);
            ModuleHelper.CreateModuleSignal(this, temp, ObjEnum.SH2SSTRI424DigOutReleOut4);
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
