/*
 * Models the SHE5XP150L smart module, a MotionDetector-family device on the SmartDupline network.
 * Id and temp flow to BaseSmart through the factory or constructor. OnInitProperties builds
 * properties from StatusSmartDevice and PirWhiteBlue through ModuleHelper, and
 * OnInitGroupAndSignals adds the signals. Consumption and minimum bus voltage are constants.
 */
using FENTATIA.Model.Common;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;

namespace FENTATIA.Model.Core.Modules.Smart
{
    internal class PNSHE5XP150L : BaseSmart
    {
        public static PNSHE5XP150L GetInstance(int? id, bool? temp)
        {
            return new PNSHE5XP150L(id, temp);
        }

        public PNSHE5XP150L(int? id, bool? temp) : base(id, temp)
        {

        }


        #region Protected Methods

        protected override void OnInitModule()
        {
           PartNumber = "SHE5XP150L";
           Family = ElementFamilies.Module__MotionDetector;
           NetFamily = NetworkFamilies.SmartDupline;
        }

        protected override void OnInitProperties()
        {
            ModuleHelper.CreateModuleProperties(this, ObjectTypes.ObjEnum.SHE5XP150L, "StatusSmartDevice",
                "PirWhiteBlue");
        }

        /// <summary>
        /// Six signals: status and three PIR signals tagged StdPirPresence, StdPirMovement and
        /// StdPirAlarm, then an untagged lux range and an untagged default LED output; temp goes to
        /// each.
        /// </summary>
        protected override void OnInitGroupAndSignals(bool? temp)
        {
            ModuleHelper.CreateModuleSignal(this,temp, ObjectTypes.ObjEnum.SHE5XP150LStatus );
            ModuleHelper.CreateModuleSignal(this,temp, ObjectTypes.ObjEnum.SHE5XP150LPirPresenceDef , "StdPirPresence");
            ModuleHelper.CreateModuleSignal(this,temp, ObjectTypes.ObjEnum.SHE5XP150LPirMovementDef , "StdPirMovement");
            ModuleHelper.CreateModuleSignal(this,temp, ObjectTypes.ObjEnum.SHE5XP150LPirAlarmDef , "StdPirAlarm");
            ModuleHelper.CreateModuleSignal(this,temp, ObjectTypes.ObjEnum.SHE5XP150LLuxRangeL_0_100K );
            ModuleHelper.CreateModuleSignal(this,temp, ObjectTypes.ObjEnum.SHE5XP150LDigOutLedDef );
        }

        /// <summary>
        /// Always 5.7; nothing here depends on the signals created.
        /// </summary>
        protected override double OnGetConsumption()
        {
            return 5.7;
        }
        protected override double OnGetMinBusVoltage()
        {
            return 5.5;
        }
        #endregion
    }
}
