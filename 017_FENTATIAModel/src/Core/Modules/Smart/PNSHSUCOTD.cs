using ObjT = FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum;
using FENTATIA.ObjectModel.OptionModels.Modules.SHSU;

namespace FENTATIA.Model.Core.Modules.Smart
{
    /// <summary>
    /// Smart Device Dynamic Generator
    /// </summary>
    internal class PNSHSUCOTD: BaseSmart
    {
        /// <summary>
        /// Gets the instance.
        /// </summary>
        /// <param name="id">The identifier.</param>
        /// <param name="temp">The temporary.</param>
        /// <returns></returns>
        public static PNSHSUCOTD GetInstance(int? id, bool? temp)
        {
            // Each call builds a new instance, so two calls with the same id give two separate
            // objects.
            return new PNSHSUCOTD(id, temp);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PNSHSUCOTD"/> class.
        /// </summary>
        /// <param name="id">The identifier.</param>
        /// <param name="temp">The temporary.</param>
        public PNSHSUCOTD(int? id, bool? temp) : base(id, temp)
        {
        }

        /// <summary>
        /// Initializes the module.
        /// </summary>
        protected override void OnInitModule()
        {
            // The part number here is repeated in OnInitProperties below for the display property.
            PartNumber = "SHSUCOTD";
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
            ModuleHelper.CreateModuleProperties(this, ObjT.SHSUCOTD, prop1: "StatusSmartDevice", prop2: "SHSUdisp");
            // The type test skips the assignment when the global property is not a ShsuDisp, so no
            // null or wrong type is touched. DispPn must equal PartNumber, and both should be
            // changed together.
            if (GetGlobalProperty() is ShsuDisp prop) prop.DispPn.Value = "SHSUCOTD";
        }

        /// <summary>
        /// Initializes the group and signals.
        /// </summary>
        /// <param name="temp">The temporary.</param>
        protected override void OnInitGroupAndSignals(bool? temp)
        {
            //Signal definition
            ModuleHelper.CreateModuleSignal(this, temp, ObjT.SHSUCOTDStatus);
            // The CO2 signal has no standard name argument.
            ModuleHelper.CreateModuleSignal(this, temp, ObjT.SHSUCOTDCO2Def);
            // Temperature uses the same T_40_80 range as the other SHSU sensors.
            ModuleHelper.CreateModuleSignal(this, temp, ObjT.SHSUCOTDTemperatureRangeT_40_80);
        }

        /// <summary>
        /// Gets the consumption.
        /// </summary>
        /// <returns>mA</returns>
        protected override double OnGetConsumption()
        {
            // Current draw is 6 mA, which is 1 mA more than SHSUCOT.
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
