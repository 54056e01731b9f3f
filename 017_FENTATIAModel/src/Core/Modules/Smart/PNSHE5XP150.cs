/*
 * Models the SHE5XP150 smart module in the MotionDetector family on the SmartDupline network. It
 * forwards id and temp to BaseSmart and uses ModuleHelper for a property set based on
 * StatusSmartDevice and PirWhiteBlue. Its signals are status, PIR presence, movement and alarm,
 * each tagged with a matching Std name, and one untagged default LED output.
 */
using FENTATIA.Model.Common;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;

namespace FENTATIA.Model.Core.Modules.Smart
{
    internal class PNSHE5XP150 : BaseSmart
    {
        public static PNSHE5XP150 GetInstance(int? id, bool? temp)
        {
            // Returns a new instance for each call.
            return new PNSHE5XP150(id, temp);
        }

        public PNSHE5XP150(int? id, bool? temp) : base(id, temp)
        {

        }


        #region Protected Methods

        protected override void OnInitModule()
        {
           PartNumber = "SHE5XP150";
           Family = ElementFamilies.Module__MotionDetector;
           NetFamily = NetworkFamilies.SmartDupline;
        }

        protected override void OnInitProperties()
        {
            ModuleHelper.CreateModuleProperties(this, ObjectTypes.ObjEnum.SHE5XP150, "StatusSmartDevice",
                "PirWhiteBlue");
        }

        protected override void OnInitGroupAndSignals(bool? temp)
        {
            ModuleHelper.CreateModuleSignal(this,temp, ObjectTypes.ObjEnum.SHE5XP150Status );
            ModuleHelper.CreateModuleSignal(this,temp, ObjectTypes.ObjEnum.SHE5XP150PirPresenceDef , "StdPirPresence");
            ModuleHelper.CreateModuleSignal(this,temp, ObjectTypes.ObjEnum.SHE5XP150PirMovementDef , "StdPirMovement");
            ModuleHelper.CreateModuleSignal(this,temp, ObjectTypes.ObjEnum.SHE5XP150PirAlarmDef , "StdPirAlarm");
            ModuleHelper.CreateModuleSignal(this,temp, ObjectTypes.ObjEnum.SHE5XP150DigOutLedDef );
        }

        /// <summary>
        /// Fixed at 5.7, with a minimum bus voltage of 5.5 below; neither reads instance state.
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
