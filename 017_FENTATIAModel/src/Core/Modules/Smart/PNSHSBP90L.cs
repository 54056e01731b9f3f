using ObjT = FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum;

namespace FENTATIA.Model.Core.Modules.Smart
{
    /// <summary>
    /// Smart Device Dynamic Generator
    /// </summary>
    internal class PNSHSBP90L: BaseSmart
    {
        /// <summary>
        /// Gets the instance.
        /// </summary>
        /// <param name="id">The identifier.</param>
        /// <param name="temp">The temporary.</param>
        /// <returns></returns>
        public static PNSHSBP90L GetInstance(int? id, bool? temp)
        {
            // Each call builds a new instance, so two calls with the same id give two separate
            // objects.
            return new PNSHSBP90L(id, temp);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PNSHSBP90L"/> class.
        /// </summary>
        /// <param name="id">The identifier.</param>
        /// <param name="temp">The temporary.</param>
        public PNSHSBP90L(int? id, bool? temp) : base(id, temp)
        {
        }

        /// <summary>
        /// Initializes the module.
        /// </summary>
        protected override void OnInitModule()
        {
            // The part number must stay in step with the ObjT.SHSBP90L members used below.
            PartNumber = "SHSBP90L";
            Family = Common.ElementFamilies.Module__MotionDetector;
            NetFamily = Common.NetworkFamilies.SmartDupline;
        }

        /// <summary>
        /// Initializes the properties.
        /// </summary>
        protected override void OnInitProperties()
        {
            // "PirBlue" is the property set for a detector with a single blue LED, and it is
            // shared with SHSPP90Lx.
            ModuleHelper.CreateModuleProperties(this, ObjT.SHSBP90L, prop1: "StatusSmartDevice", prop2: "PirBlue");
        }

        /// <summary>
        /// Initializes the group and signals.
        /// </summary>
        /// <param name="temp">The temporary.</param>
        protected override void OnInitGroupAndSignals(bool? temp)
        {
            //Signal definition
            ModuleHelper.CreateModuleSignal(this, temp, ObjT.SHSBP90LStatus);
            // The PIR signals take the shared standard names, so they line up with the other
            // detectors.
            ModuleHelper.CreateModuleSignal(this, temp, ObjT.SHSBP90LPirPresenceDef, "StdPirPresence");
            ModuleHelper.CreateModuleSignal(this, temp, ObjT.SHSBP90LPirMovementDef, "StdPirMovement");
            ModuleHelper.CreateModuleSignal(this, temp, ObjT.SHSBP90LPirAlarmDef, "StdPirAlarm");
            // The lux signal uses the 0 to 100K range.
            ModuleHelper.CreateModuleSignal(this, temp, ObjT.SHSBP90LLuxRangeL_0_100K);
            // Only a blue LED output is created, which matches the "PirBlue" property set.
            ModuleHelper.CreateModuleSignal(this, temp, ObjT.SHSBP90LDigOutLedLedBlue);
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
