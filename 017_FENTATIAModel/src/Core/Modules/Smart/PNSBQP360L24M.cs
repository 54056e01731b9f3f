/*
 * Describes one smart motion-detector module by overriding BaseSmart's hooks with fixed data: the
 * part number, two families, one property set, seven signals and two constant electrical figures.
 * GetInstance and the constructor only pass id and temp on to the base, so every value set here is
 * a literal or an enum member.
 */
namespace FENTATIA.Model.Core.Modules.Smart
{
    using Common;

    using ToolBehaviour.ObjectTypes;

    /// <summary>SBQ</summary>
    internal class PNSBQP360L24M : BaseSmart
    {
        /// <summary>Get instance</summary>
        public static PNSBQP360L24M GetInstance(int? id, bool? temp)
        {
            return new PNSBQP360L24M(id, temp);
        }

        /// <summary>New</summary>
        public PNSBQP360L24M(int? id, bool? temp)
            : base(id, temp)
        {
        }

        /// <summary>Init</summary>
        protected override void OnInitModule()
        {
            PartNumber = "SBQP360L24M";
            Family = ElementFamilies.Module__MotionDetector;
            NetFamily = NetworkFamilies.SmartDupline;
        }

        /// <summary>OnInitProperties</summary>
        protected override void OnInitProperties()
        {
            // The enum member and the part number string must name the same model. The first
            // string after it is the same as in the SBB classes, while the second differs from all
            // of them.
            ModuleHelper.CreateModuleProperties(this, ObjectTypes.ObjEnum.SBQP360L24M, "StatusSmartDevice", "PirSBQP360L24Mod");
        }

        /// <summary>OnInitGroupAndSignals</summary>
        protected override void OnInitGroupAndSignals(bool? temp)
        {
            // temp reaches each signal unchanged, null included. The status, lux and both LED
            // signals use the call without a string tag, while the three PIR signals each pass
            // their own tag.
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SBQP360L24MStatus);
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SBQP360L24MPirPresenceDef, "StdPirPresence");
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SBQP360L24MPirMovementDef, "StdPirMovement");
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SBQP360L24MPirAlarmDef, "StdPirAlarm");
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SBQP360L24MLuxRangeL_0_80K);
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SBQP360L24MDigOutLedLedWhite);
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SBQP360L24MDigOutLedLedBlue);
        }

        /// <summary>Get consumption</summary>
        protected override double OnGetConsumption()
        {
            return 5.5;
        }

        /// <summary>OnGetMinBusVoltage</summary>
        protected override double OnGetMinBusVoltage()
        {
            // 5F is a float literal widened to double; 5 is exact in both types, so the method
            // returns exactly 5.0.
            return 5F;
        }
    }
}
