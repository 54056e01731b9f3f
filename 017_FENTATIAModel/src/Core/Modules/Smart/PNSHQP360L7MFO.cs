using ObjT = FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum;

namespace FENTATIA.Model.Core.Modules.Smart
{
    /// <summary>
    /// Smart Device Dynamic Generator
    /// </summary>
    internal class PNSHQP360L7MFO: BaseSmart
    {
        /// <summary>
        /// Gets the instance.
        /// </summary>
        /// <param name="id">The identifier.</param>
        /// <param name="temp">The temporary.</param>
        /// <returns></returns>
        public static PNSHQP360L7MFO GetInstance(int? id, bool? temp)
        {
            // Each call builds a new instance, so two calls with the same id give two separate
            // objects.
            return new PNSHQP360L7MFO(id, temp);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PNSHQP360L7MFO"/> class.
        /// </summary>
        /// <param name="id">The identifier.</param>
        /// <param name="temp">The temporary.</param>
        public PNSHQP360L7MFO(int? id, bool? temp) : base(id, temp)
        {
        }

        /// <summary>
        /// Initializes the module.
        /// </summary>
        protected override void OnInitModule()
        {
            // The part number differs from the MF entry only by the trailing "O", and every ObjT
            // member below carries the same suffix.
            PartNumber = "SHQP360L7MFO";
            Family = Common.ElementFamilies.Module__MotionDetector;
            NetFamily = Common.NetworkFamilies.SmartDupline;
        }

        /// <summary>
        /// Initializes the properties.
        /// </summary>
        protected override void OnInitProperties()
        {
            // Same property set as the MF model; only the object type differs.
            ModuleHelper.CreateModuleProperties(this, ObjT.SHQP360L7MFO, prop1: "StatusSmartDevice",
                prop2: "PirSBQP360L7Mod");
        }

        /// <summary>
        /// Initializes the group and signals.
        /// </summary>
        /// <param name="temp">The temporary.</param>
        protected override void OnInitGroupAndSignals(bool? temp)
        {
            //Signal definition
            ModuleHelper.CreateModuleSignal(this, temp, ObjT.SHQP360L7MFOStatus);
            // The PIR signals take the shared standard names, so they line up with the other
            // detectors' presence, movement and alarm signals.
            ModuleHelper.CreateModuleSignal(this, temp, ObjT.SHQP360L7MFOPirPresenceDef, "StdPirPresence");
            ModuleHelper.CreateModuleSignal(this, temp, ObjT.SHQP360L7MFOPirMovementDef, "StdPirMovement");
            ModuleHelper.CreateModuleSignal(this, temp, ObjT.SHQP360L7MFOPirAlarmDef, "StdPirAlarm");
            // The lux signal uses the 0 to 80K range, the same as the MF model.
            ModuleHelper.CreateModuleSignal(this, temp, ObjT.SHQP360L7MFOLuxRangeL_0_80K);
            // White and blue LED outputs, the same as the MF model.
            ModuleHelper.CreateModuleSignal(this, temp, ObjT.SHQP360L7MFODigOutLedLedWhite);
            ModuleHelper.CreateModuleSignal(this, temp, ObjT.SHQP360L7MFODigOutLedLedBlue);
        }

        /// <summary>
        /// Gets the consumption.
        /// </summary>
        /// <returns>mA</returns>
        protected override double OnGetConsumption()
        {
            // Current draw in mA, the same 5.5 as the MF model.
            return 5.5;
        }

        /// <summary>
        /// Gets the minimal bus voltage.
        /// </summary>
        /// <returns></returns>
        protected override double OnGetMinBusVoltage()
        {
            // The minimum bus voltage is 5.0 V, the same as the MF model.
            return 5.0;
        }
    }
}
