using ObjT = FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum;

namespace FENTATIA.Model.Core.Modules.Smart
{
    /// <summary>
    /// Smart Device Dynamic Generator
    /// </summary>
    internal class PNSHQP360L7MF: BaseSmart
    {
        /// <summary>
        /// Gets the instance.
        /// </summary>
        /// <param name="id">The identifier.</param>
        /// <param name="temp">The temporary.</param>
        /// <returns></returns>
        public static PNSHQP360L7MF GetInstance(int? id, bool? temp)
        {
            // Each call builds a new instance, so two calls with the same id give two separate
            // objects.
            return new PNSHQP360L7MF(id, temp);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PNSHQP360L7MF"/> class.
        /// </summary>
        /// <param name="id">The identifier.</param>
        /// <param name="temp">The temporary.</param>
        public PNSHQP360L7MF(int? id, bool? temp) : base(id, temp)
        {
        }

        /// <summary>
        /// Initializes the module.
        /// </summary>
        protected override void OnInitModule()
        {
            // The part number string is the one this entry is known by, so it should match the
            // ObjT member used for its properties and signals.
            PartNumber = "SHQP360L7MF";
            Family = Common.ElementFamilies.Module__MotionDetector;
            NetFamily = Common.NetworkFamilies.SmartDupline;
        }

        /// <summary>
        /// Initializes the properties.
        /// </summary>
        protected override void OnInitProperties()
        {
            // prop2 picks the property set for this detector; the MFO variant uses the same set
            // "PirSBQP360L7Mod".
            ModuleHelper.CreateModuleProperties(this, ObjT.SHQP360L7MF, prop1: "StatusSmartDevice",
                prop2: "PirSBQP360L7Mod");
        }

        /// <summary>
        /// Initializes the group and signals.
        /// </summary>
        /// <param name="temp">The temporary.</param>
        protected override void OnInitGroupAndSignals(bool? temp)
        {
            //Signal definition
            ModuleHelper.CreateModuleSignal(this, temp, ObjT.SHQP360L7MFStatus);
            // The three PIR signals pass a shared standard name as a fourth argument; the status,
            // lux and LED signals do not.
            ModuleHelper.CreateModuleSignal(this, temp, ObjT.SHQP360L7MFPirPresenceDef, "StdPirPresence");
            ModuleHelper.CreateModuleSignal(this, temp, ObjT.SHQP360L7MFPirMovementDef, "StdPirMovement");
            ModuleHelper.CreateModuleSignal(this, temp, ObjT.SHQP360L7MFPirAlarmDef, "StdPirAlarm");
            // The lux signal here is the 0 to 80K range, while the 90L and SQP360L detectors use
            // the 0 to 100K range.
            ModuleHelper.CreateModuleSignal(this, temp, ObjT.SHQP360L7MFLuxRangeL_0_80K);
            // Two LED outputs, white and blue, are created for this model.
            ModuleHelper.CreateModuleSignal(this, temp, ObjT.SHQP360L7MFDigOutLedLedWhite);
            ModuleHelper.CreateModuleSignal(this, temp, ObjT.SHQP360L7MFDigOutLedLedBlue);
        }

        /// <summary>
        /// Gets the consumption.
        /// </summary>
        /// <returns>mA</returns>
        protected override double OnGetConsumption()
        {
            // Current draw in mA, as the summary says, for one device of this model.
            return 5.5;
        }

        /// <summary>
        /// Gets the minimal bus voltage.
        /// </summary>
        /// <returns></returns>
        protected override double OnGetMinBusVoltage()
        {
            // This model returns 5.0 V as its minimum bus voltage, lower than the 5.5 V the other
            // entries return.
            return 5.0;
        }
    }
}
