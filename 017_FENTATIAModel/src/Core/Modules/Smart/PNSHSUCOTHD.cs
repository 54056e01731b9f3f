using ObjT = FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum;
using FENTATIA.ObjectModel.OptionModels.Modules.SHSU;

namespace FENTATIA.Model.Core.Modules.Smart
{
    /// <summary>
    /// Smart Device Dynamic Generator
    /// </summary>
    internal class PNSHSUCOTHD : BaseSmart
    {
        /// <summary>
        /// Gets the instance.
        /// </summary>
        /// <param name="id">The identifier.</param>
        /// <param name="temp">The temporary.</param>
        /// <returns></returns>
        public static PNSHSUCOTHD GetInstance(int? id, bool? temp)
        {
            // Each call builds a new instance, so two calls with the same id give two separate
            // objects.
            return new PNSHSUCOTHD(id, temp);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PNSHSUCOTHD"/> class.
        /// </summary>
        /// <param name="id">The identifier.</param>
        /// <param name="temp">The temporary.</param>
        public PNSHSUCOTHD(int? id, bool? temp) : base(id, temp)
        {
        }

        /// <summary>
        /// Initializes the module.
        /// </summary>
        protected override void OnInitModule()
        {
            // The part number here is repeated in OnInitProperties below for the display property.
            PartNumber = "SHSUCOTHD";
            Family = Common.ElementFamilies.Module__EnvironmentalSensor;
            NetFamily = Common.NetworkFamilies.SmartDupline;
        }

        /// <summary>
        /// Initializes the properties.
        /// </summary>
        protected override void OnInitProperties()
        {
            // The "SHSUdisp" property set is the one that yields a ShsuDisp global property, which
            // is used on the next line.
            ModuleHelper.CreateModuleProperties(this, ObjT.SHSUCOTHD, prop1: "StatusSmartDevice", prop2: "SHSUdisp");
            // The type test skips the assignment when the global property is not a ShsuDisp.
            // DispPn must equal PartNumber, "SHSUCOTHD".
            if (GetGlobalProperty() is ShsuDisp prop) prop.DispPn.Value = "SHSUCOTHD";
        }

        /// <summary>
        /// Initializes the group and signals.
        /// </summary>
        /// <param name="temp">The temporary.</param>
        protected override void OnInitGroupAndSignals(bool? temp)
        {
            //Signal definition
            ModuleHelper.CreateModuleSignal(this, temp, ObjT.SHSUCOTHDStatus);
            // CO2 comes first, then temperature, then humidity, the same order as SHSUCOTH.
            ModuleHelper.CreateModuleSignal(this, temp, ObjT.SHSUCOTHDCO2Def);
            ModuleHelper.CreateModuleSignal(this, temp, ObjT.SHSUCOTHDTemperatureRangeT_40_80);
            // Humidity is the signal that sets this model apart from SHSUCOTD.
            ModuleHelper.CreateModuleSignal(this, temp, ObjT.SHSUCOTHDHumidityDef);
        }

        /// <summary>
        /// Gets the consumption.
        /// </summary>
        /// <returns>mA</returns>
        protected override double OnGetConsumption()
        {
            // Current draw is 6 mA, which is 1 mA more than SHSUCOTH.
            return 6;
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
