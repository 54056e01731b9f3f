using ObjT = FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum;

namespace FENTATIA.Model.Core.Modules.Smart
{
    /// <summary>
    /// Smart Device Dynamic Generator
    /// </summary>
    internal class PNSHSDP90L: BaseSmart
    {
        /// <summary>
        /// Gets the instance.
        /// </summary>
        /// <param name="id">The identifier.</param>
        /// <param name="temp">The temporary.</param>
        /// <returns></returns>
        public static PNSHSDP90L GetInstance(int? id, bool? temp)
        {
            // Each call builds a new instance, so two calls with the same id give two separate
            // objects.
            return new PNSHSDP90L(id, temp);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PNSHSDP90L"/> class.
        /// </summary>
        /// <param name="id">The identifier.</param>
        /// <param name="temp">The temporary.</param>
        public PNSHSDP90L(int? id, bool? temp) : base(id, temp)
        {
        }

        /// <summary>
        /// Initializes the module.
        /// </summary>
        protected override void OnInitModule()
        {
            // The part number must stay in step with the ObjT.SHSDP90L members used below.
            PartNumber = "SHSDP90L";
            Family = Common.ElementFamilies.Module__MotionDetector;
            NetFamily = Common.NetworkFamilies.SmartDupline;
        }

        /// <summary>
        /// Initializes the properties.
        /// </summary>
        protected override void OnInitProperties()
        {
            // "PirRed" is the property set for a detector with a single red LED; it is the only
            // red set in these entries.
            ModuleHelper.CreateModuleProperties(this, ObjT.SHSDP90L, prop1: "StatusSmartDevice", prop2: "PirRed");
        }

        /// <summary>
        /// Initializes the group and signals.
        /// </summary>
        /// <param name="temp">The temporary.</param>
        protected override void OnInitGroupAndSignals(bool? temp)
        {
            //Signal definition
            ModuleHelper.CreateModuleSignal(this, temp, ObjT.SHSDP90LStatus);
            // The PIR signals take the shared standard names, so they line up with the other
            // detectors.
            ModuleHelper.CreateModuleSignal(this, temp, ObjT.SHSDP90LPirPresenceDef, "StdPirPresence");
            ModuleHelper.CreateModuleSignal(this, temp, ObjT.SHSDP90LPirMovementDef, "StdPirMovement");
            ModuleHelper.CreateModuleSignal(this, temp, ObjT.SHSDP90LPirAlarmDef, "StdPirAlarm");
            // The lux signal uses the 0 to 100K range, the same as the other 90L detectors.
            ModuleHelper.CreateModuleSignal(this, temp, ObjT.SHSDP90LLuxRangeL_0_100K);
            // Only a red LED output is created, which matches the "PirRed" property set.
            ModuleHelper.CreateModuleSignal(this, temp, ObjT.SHSDP90LDigOutLedLedRed);
        }

        /// <summary>
        /// Gets the consumption.
        /// </summary>
        /// <returns>mA</returns>
        protected override double OnGetConsumption()
        {
            // Current draw is 6 mA, which is 1 mA more than SHSBP90L.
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
