using ObjT = FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum;

namespace FENTATIA.Model.Core.Modules.Smart
{
    /// <summary>
    /// Smart Device Dynamic Generator
    /// </summary>
    internal class PNSHSUCOTH: BaseSmart
    {
        /// <summary>
        /// Gets the instance.
        /// </summary>
        /// <param name="id">The identifier.</param>
        /// <param name="temp">The temporary.</param>
        /// <returns></returns>
        public static PNSHSUCOTH GetInstance(int? id, bool? temp)
        {
            // Each call builds a new instance, so two calls with the same id give two separate
            // objects.
            return new PNSHSUCOTH(id, temp);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PNSHSUCOTH"/> class.
        /// </summary>
        /// <param name="id">The identifier.</param>
        /// <param name="temp">The temporary.</param>
        public PNSHSUCOTH(int? id, bool? temp) : base(id, temp)
        {
        }

        /// <summary>
        /// Initializes the module.
        /// </summary>
        protected override void OnInitModule()
        {
            // The part number must stay in step with the ObjT.SHSUCOTH members used below.
            PartNumber = "SHSUCOTH";
            Family = Common.ElementFamilies.Module__EnvironmentalSensor;
            NetFamily = Common.NetworkFamilies.SmartDupline;
        }

        /// <summary>
        /// Initializes the properties.
        /// </summary>
        protected override void OnInitProperties()
        {
            // Uses the plain "SinSimple" property set, the same as SHSUCOT and SHSUT.
            ModuleHelper.CreateModuleProperties(this, ObjT.SHSUCOTH, prop1: "StatusSmartDevice", prop2: "SinSimple");
        }

        /// <summary>
        /// Initializes the group and signals.
        /// </summary>
        /// <param name="temp">The temporary.</param>
        protected override void OnInitGroupAndSignals(bool? temp)
        {
            //Signal definition
            ModuleHelper.CreateModuleSignal(this, temp, ObjT.SHSUCOTHStatus);
            // CO2 comes first, then temperature, then humidity, the same order as SHSUCOTHD and
            // SHSUCOTHL.
            ModuleHelper.CreateModuleSignal(this, temp, ObjT.SHSUCOTHCO2Def);
            ModuleHelper.CreateModuleSignal(this, temp, ObjT.SHSUCOTHTemperatureRangeT_40_80);
            // Humidity is the signal this model adds over SHSUCOT.
            ModuleHelper.CreateModuleSignal(this, temp, ObjT.SHSUCOTHHumidityDef);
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
