/*
 * Models the SHE5XP90L smart module, set to the MotionDetector family and the SmartDupline
 * network. The static factory and constructor pass id and temp to BaseSmart. The overrides fill in
 * the ModuleHelper property set (StatusSmartDevice, PirWhiteBlue), the signal list and fixed
 * electrical values.
 */
using FENTATIA.Model.Common;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;

namespace FENTATIA.Model.Core.Modules.Smart
{
    internal class PNSHE5XP90L : BaseSmart
    {
        public static PNSHE5XP90L GetInstance(int? id, bool? temp)
        {
            return new PNSHE5XP90L(id, temp);
        }

        public PNSHE5XP90L(int? id, bool? temp) : base(id, temp)
        {

        }


        #region Protected Methods

        protected override void OnInitModule()
        {
           PartNumber = "SHE5XP90L";
           Family = ElementFamilies.Module__MotionDetector;
           NetFamily = NetworkFamilies.SmartDupline;
        }

        protected override void OnInitProperties()
        {
            ModuleHelper.CreateModuleProperties(this, ObjectTypes.ObjEnum.SHE5XP90L, "StatusSmartDevice",
                "PirWhiteBlue");
        }

        /// <summary>
        /// Six signals: status, presence, movement and alarm PIR signals with their Std tags, a lux
        /// range, and a default LED output; temp is forwarded unchanged.
        /// </summary>
        protected override void OnInitGroupAndSignals(bool? temp)
        {
            ModuleHelper.CreateModuleSignal(this,temp, ObjectTypes.ObjEnum.SHE5XP90LStatus );
            ModuleHelper.CreateModuleSignal(this,temp, ObjectTypes.ObjEnum.SHE5XP90LPirPresenceDef , "StdPirPresence");
            ModuleHelper.CreateModuleSignal(this,temp, ObjectTypes.ObjEnum.SHE5XP90LPirMovementDef , "StdPirMovement");
            ModuleHelper.CreateModuleSignal(this,temp, ObjectTypes.ObjEnum.SHE5XP90LPirAlarmDef , "StdPirAlarm");
            ModuleHelper.CreateModuleSignal(this,temp, ObjectTypes.ObjEnum.SHE5XP90LLuxRangeL_0_100K );
            ModuleHelper.CreateModuleSignal(this,temp, ObjectTypes.ObjEnum.SHE5XP90LDigOutLedDef );
        }

        /// <summary>
        /// Returns 5.8, and the minimum bus voltage below returns 5.5; neither reads instance
        /// state.
        /// </summary>
        protected override double OnGetConsumption()
        {
            return 5.8;
        }
        protected override double OnGetMinBusVoltage()
        {
            return 5.5;
        }
        #endregion
    }
}
