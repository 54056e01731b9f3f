using ObjT = FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum;

namespace FENTATIA.Model.Core.Modules.Smart
{
    /// <summary>
    /// Smart Device Dynamic Generator
    /// </summary>
    internal class PNSHSUCOTHL: BaseSmart
    {
        /// <summary>
        /// Gets the instance.
        /// </summary>
        /// <param name="id">The identifier.</param>
        /// <param name="temp">The temporary.</param>
        /// <returns></returns>
        public static PNSHSUCOTHL GetInstance(int? id, bool? temp)
        {
            // Each call builds a new instance, so two calls with the same id give two separate
            // objects.
            return new PNSHSUCOTHL(id, temp);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PNSHSUCOTHL"/> class.
        /// </summary>
        /// <param name="id">The identifier.</param>
        /// <param name="temp">The temporary.</param>
        public PNSHSUCOTHL(int? id, bool? temp) : base(id, temp)
        {
        }

        /// <summary>
        /// Initializes the module.
        /// </summary>
        protected override void OnInitModule()
        {
            // The part number must stay in step with the ObjT.SHSUCOTHL members used below.
            PartNumber = "SHSUCOTHL";
            Family = Common.ElementFamilies.Module__EnvironmentalSensor;
            NetFamily = Common.NetworkFamilies.SmartDupline;
        }

        /// <summary>
        /// Initializes the properties.
        /// </summary>
        protected override void OnInitProperties()
        {
            // "SHSUled" is the property set for the LED variants, and it is shared with SHSUCOTL.
            ModuleHelper.CreateModuleProperties(this, ObjT.SHSUCOTHL, prop1: "StatusSmartDevice", prop2: "SHSUled");
        }

        /// <summary>
        /// Initializes the group and signals.
        /// </summary>
        /// <param name="temp">The temporary.</param>
        protected override void OnInitGroupAndSignals(bool? temp)
        {
            //Signal definition
            ModuleHelper.CreateModuleSignal(this, temp, ObjT.SHSUCOTHLStatus);
            // The CO2, temperature and humidity signals are the same as in SHSUCOTH; no LED signal
            // is created here.
            ModuleHelper.CreateModuleSignal(this, temp, ObjT.SHSUCOTHLCO2Def);
            ModuleHelper.CreateModuleSignal(this, temp, ObjT.SHSUCOTHLTemperatureRangeT_40_80);
            ModuleHelper.CreateModuleSignal(this, temp, ObjT.SHSUCOTHLHumidityDef);
        }

        /// <summary>
        /// Gets the consumption.
        /// </summary>
        /// <returns>mA</returns>
        protected override double OnGetConsumption()
        {
            // Current draw is 7 mA, the highest of these entries.
            return 7;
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
