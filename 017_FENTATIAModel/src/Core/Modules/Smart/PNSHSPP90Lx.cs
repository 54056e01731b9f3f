using ObjT = FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum;

namespace FENTATIA.Model.Core.Modules.Smart
{
    /// <summary>
    /// Smart Device Dynamic Generator
    /// </summary>
    internal class PNSHSPP90Lx: BaseSmart
    {
        /// <summary>
        /// Gets the instance.
        /// </summary>
        /// <param name="id">The identifier.</param>
        /// <param name="temp">The temporary.</param>
        /// <returns></returns>
        public static PNSHSPP90Lx GetInstance(int? id, bool? temp)
        {
            // Each call builds a new instance, so two calls with the same id give two separate
            // objects.
            return new PNSHSPP90Lx(id, temp);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PNSHSPP90Lx"/> class.
        /// </summary>
        /// <param name="id">The identifier.</param>
        /// <param name="temp">The temporary.</param>
        public PNSHSPP90Lx(int? id, bool? temp) : base(id, temp)
        {
        }

        /// <summary>
        /// Initializes the module.
        /// </summary>
        protected override void OnInitModule()
        {
            // The trailing lowercase "x" is part of the part number and of every ObjT member
            // below, so keep it when editing.
            PartNumber = "SHSPP90Lx";
            Family = Common.ElementFamilies.Module__MotionDetector;
            NetFamily = Common.NetworkFamilies.SmartDupline;
        }

        /// <summary>
        /// Initializes the properties.
        /// </summary>
        protected override void OnInitProperties()
        {
            // Shares the "PirBlue" property set with SHSBP90L.
            ModuleHelper.CreateModuleProperties(this, ObjT.SHSPP90Lx, prop1: "StatusSmartDevice", prop2: "PirBlue");
        }

        /// <summary>
        /// Initializes the group and signals.
        /// </summary>
        /// <param name="temp">The temporary.</param>
        protected override void OnInitGroupAndSignals(bool? temp)
        {
            //Signal definition
            ModuleHelper.CreateModuleSignal(this, temp, ObjT.SHSPP90LxStatus);
            // The PIR signals take the shared standard names, so they line up with the other
            // detectors.
            ModuleHelper.CreateModuleSignal(this, temp, ObjT.SHSPP90LxPirPresenceDef, "StdPirPresence");
            ModuleHelper.CreateModuleSignal(this, temp, ObjT.SHSPP90LxPirMovementDef, "StdPirMovement");
            ModuleHelper.CreateModuleSignal(this, temp, ObjT.SHSPP90LxPirAlarmDef, "StdPirAlarm");
            // The lux signal uses the 0 to 100K range.
            ModuleHelper.CreateModuleSignal(this, temp, ObjT.SHSPP90LxLuxRangeL_0_100K);
            // Only a blue LED output is created, which matches the "PirBlue" property set.
            ModuleHelper.CreateModuleSignal(this, temp, ObjT.SHSPP90LxDigOutLedLedBlue);
        }

        /// <summary>
        /// Gets the consumption.
        /// </summary>
        /// <returns>mA</returns>
        protected override double OnGetConsumption()
        {
            // Current draw is 6 mA, while SHSBP90L, with the same signals, draws 5.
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
