using ObjT = FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum;

namespace FENTATIA.Model.Core.Modules.Smart
{
    /// <summary>
    /// Smart Device Dynamic Generator
    /// </summary>
    internal class PNSHSUCOT: BaseSmart
    {
        /// <summary>
        /// Gets the instance.
        /// </summary>
        /// <param name="id">The identifier.</param>
        /// <param name="temp">The temporary.</param>
        /// <returns></returns>
        public static PNSHSUCOT GetInstance(int? id, bool? temp)
        {
            // Each call builds a new instance, so two calls with the same id give two separate
            // objects.
            return new PNSHSUCOT(id, temp);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PNSHSUCOT"/> class.
        /// </summary>
        /// <param name="id">The identifier.</param>
        /// <param name="temp">The temporary.</param>
        public PNSHSUCOT(int? id, bool? temp) : base(id, temp)
        {
        }

        /// <summary>
        /// Initializes the module.
        /// </summary>
        protected override void OnInitModule()
        {
            // An environmental sensor, so the family differs from the motion detectors.
            PartNumber = "SHSUCOT";
            Family = Common.ElementFamilies.Module__EnvironmentalSensor;
            NetFamily = Common.NetworkFamilies.SmartDupline;
        }

        /// <summary>
        /// Initializes the properties.
        /// </summary>
        protected override void OnInitProperties()
        {
            // "SinSimple" is the property set used by the environmental sensors with no display
            // and no LED.
            ModuleHelper.CreateModuleProperties(this, ObjT.SHSUCOT, prop1: "StatusSmartDevice", prop2: "SinSimple");
        }

        /// <summary>
        /// Initializes the group and signals.
        /// </summary>
        /// <param name="temp">The temporary.</param>
        protected override void OnInitGroupAndSignals(bool? temp)
        {
            //Signal definition
            ModuleHelper.CreateModuleSignal(this, temp, ObjT.SHSUCOTStatus);
            // The CO2 signal has no standard name argument, unlike the PIR signals.
            ModuleHelper.CreateModuleSignal(this, temp, ObjT.SHSUCOTCO2Def);
            // The temperature signal uses the T_40_80 range, which is shared by every SHSU entry.
            ModuleHelper.CreateModuleSignal(this, temp, ObjT.SHSUCOTTemperatureRangeT_40_80);
        }

        /// <summary>
        /// Gets the consumption.
        /// </summary>
        /// <returns>mA</returns>
        protected override double OnGetConsumption()
        {
            // Current draw is 5 mA.
            return 5;
        }

        /// <summary>
        /// Gets the minimal bus voltage.
        /// </summary>
        /// <returns></returns>
        protected override double OnGetMinBusVoltage()
        {
            // The minimum bus voltage is 5.5 V.
            return 5.5;
        }
    }
}
