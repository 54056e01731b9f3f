using ObjT = FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum;

namespace FENTATIA.Model.Core.Modules.Smart
{
    /// <summary>
    /// Smart Device Dynamic Generator
    /// </summary>
    internal class PNSHSQP360L: BaseSmart
    {
        /// <summary>
        /// Gets the instance.
        /// </summary>
        /// <param name="id">The identifier.</param>
        /// <param name="temp">The temporary.</param>
        /// <returns></returns>
        public static PNSHSQP360L GetInstance(int? id, bool? temp)
        {
            // Each call builds a new instance, so two calls with the same id give two separate
            // objects.
            return new PNSHSQP360L(id, temp);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PNSHSQP360L"/> class.
        /// </summary>
        /// <param name="id">The identifier.</param>
        /// <param name="temp">The temporary.</param>
        public PNSHSQP360L(int? id, bool? temp) : base(id, temp)
        {
        }

        /// <summary>
        /// Initializes the module.
        /// </summary>
        protected override void OnInitModule()
        {
            // The part number must stay in step with the ObjT.SHSQP360L members used below.
            PartNumber = "SHSQP360L";
            Family = Common.ElementFamilies.Module__MotionDetector;
            NetFamily = Common.NetworkFamilies.SmartDupline;
        }

        /// <summary>
        /// Initializes the properties.
        /// </summary>
        protected override void OnInitProperties()
        {
            // "PirWhiteBlue" is the property set for a detector with two LEDs, which matches the
            // white and blue outputs below.
            ModuleHelper.CreateModuleProperties(this, ObjT.SHSQP360L, prop1: "StatusSmartDevice",
                prop2: "PirWhiteBlue");
        }

        /// <summary>
        /// Initializes the group and signals.
        /// </summary>
        /// <param name="temp">The temporary.</param>
        protected override void OnInitGroupAndSignals(bool? temp)
        {
            //Signal definition
            ModuleHelper.CreateModuleSignal(this, temp, ObjT.SHSQP360LStatus);
            // The PIR signals take the shared standard names, so they line up with the other
            // detectors.
            ModuleHelper.CreateModuleSignal(this, temp, ObjT.SHSQP360LPirPresenceDef, "StdPirPresence");
            ModuleHelper.CreateModuleSignal(this, temp, ObjT.SHSQP360LPirMovementDef, "StdPirMovement");
            ModuleHelper.CreateModuleSignal(this, temp, ObjT.SHSQP360LPirAlarmDef, "StdPirAlarm");
            // The lux signal uses the 0 to 100K range, unlike the 0 to 80K range of the L7MF
            // models.
            ModuleHelper.CreateModuleSignal(this, temp, ObjT.SHSQP360LLuxRangeL_0_100K);
            // White and blue LED outputs; both must exist for the "PirWhiteBlue" property set.
            ModuleHelper.CreateModuleSignal(this, temp, ObjT.SHSQP360LDigOutLedLedWhite);
            ModuleHelper.CreateModuleSignal(this, temp, ObjT.SHSQP360LDigOutLedLedBlue);
        }

        /// <summary>
        /// Gets the consumption.
        /// </summary>
        /// <returns>mA</returns>
        protected override double OnGetConsumption()
        {
            // Current draw is 5.5 mA.
            return 5.5;
        }

        /// <summary>
        /// Gets the minimal bus voltage.
        /// </summary>
        /// <returns></returns>
        protected override double OnGetMinBusVoltage()
        {
            // The minimum bus voltage is 5.5 V, against 5.0 V for the L7MF models.
            return 5.5;
        }
    }
}
