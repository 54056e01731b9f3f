/*
 * Defines the SHQP360L7M motion-detector module type for BaseSmart. It sets its identity under
 * Module__MotionDetector, builds properties from its object type under the name PirSBQP360L7Mod,
 * and creates seven signals. Presence, movement and alarm each get their own group, while the lux
 * signal and the two LED outputs get none.
 */
#region USING DIRECTIVES
using FENTATIA.Model.Common;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;
#endregion

namespace FENTATIA.Model.Core.Modules.Smart
{
    internal class PNSHQP360L7M : BaseSmart
    {
        public static PNSHQP360L7M GetInstance(int? id, bool? temp)
        {
            return new PNSHQP360L7M(id, temp);
        }
        public PNSHQP360L7M(int? id, bool? temp) : base(id, temp)
        {}
        protected override void OnInitModule()
        {
            PartNumber = "SHQP360L7M";
            Family = ElementFamilies.Module__MotionDetector;
            NetFamily = NetworkFamilies.SmartDupline;
        }
        protected override void OnInitProperties()
        {
            ModuleHelper.CreateModuleProperties(this, ObjectTypes.ObjEnum.SHQP360L7M, "StatusSmartDevice", "PirSBQP360L7Mod");
        }
        /// <summary>
        /// Each PIR signal is given a separate group name instead of one shared group, as the
        /// multi-input modules here use. The status signal is created first, as in the other
        /// modules except SHPOUTV224.
        /// </summary>
        protected override void OnInitGroupAndSignals(bool? temp)
        {
            // remantent group and its signals: State, 
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SHQP360L7MStatus, null, null); 
            // normal group StdPirPresence and its signals: PirPresence, 
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SHQP360L7MPirPresenceDef, "StdPirPresence");
            // normal group StdPirMovement and its signals: PirMovement, 
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SHQP360L7MPirMovementDef, "StdPirMovement");
            // normal group StdPirAlarm and its signals: PirAlarm, 
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SHQP360L7MPirAlarmDef, "StdPirAlarm");
            // in normal group
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SHQP360L7MLuxRangeL_0_80K, null, null); 
            // in normal group
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SHQP360L7MDigOutLedLedWhite, null, null); 
            // in normal group
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SHQP360L7MDigOutLedLedBlue, null, null);
        }
        /// <summary>
        /// At 5.5, this is the highest consumption among the modules in this set.
        /// </summary>
        protected override double OnGetConsumption()
        { return 5.5; }
        /// <summary>
        /// The only module here whose minimum bus voltage is 5.0 instead of 4.5.
        /// </summary>
        protected override double OnGetMinBusVoltage()
        { return 5.0; }
    }
}
