/*
 * Models the SHE5XLS4P90L smart module, placed in the MotionDetector family on the SmartDupline
 * network. The factory and constructor hand id and temp to BaseSmart. The protected overrides fill
 * in identity and a property set that ModuleHelper builds with StatusSmartDevice and PirWhiteBlue.
 * They also supply the signal list and fixed values of 1 for consumption and 4.5 for minimum bus
 * voltage.
 */
using FENTATIA.Model.Common;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;

namespace FENTATIA.Model.Core.Modules.Smart
{
    internal class PNSHE5XLS4P90L : BaseSmart
    {
        /// <summary>
        /// Each call yields a new instance built from the given id and temp.
        /// </summary>
        public static PNSHE5XLS4P90L GetInstance(int? id, bool? temp)
        {
            return new PNSHE5XLS4P90L(id, temp);
        }

        public PNSHE5XLS4P90L(int? id, bool? temp) : base(id, temp)
        {

        }


        #region Protected Methods

        protected override void OnInitModule()
        {
           PartNumber = "SHE5XLS4P90L";
           Family = ElementFamilies.Module__MotionDetector;
           NetFamily = NetworkFamilies.SmartDupline;
        }

        protected override void OnInitProperties()
        {
            ModuleHelper.CreateModuleProperties(this, ObjectTypes.ObjEnum.SHE5XLS4P90L, "StatusSmartDevice",
                "PirWhiteBlue");
        }

        /// <summary>
        /// Creates ten signals: status, four push-button inputs tagged StdPush, a lux range, three
        /// PIR signals (presence, movement, alarm) with their own Std tags, and one default LED
        /// output with no tag.
        /// </summary>
        protected override void OnInitGroupAndSignals(bool? temp)
        {
            ModuleHelper.CreateModuleSignal(this,temp, ObjectTypes.ObjEnum.SHE5XLS4P90LStatus );
            ModuleHelper.CreateModuleSignal(this,temp, ObjectTypes.ObjEnum.SHE5XLS4P90LPushButtonIn1 , "StdPush");
            ModuleHelper.CreateModuleSignal(this,temp, ObjectTypes.ObjEnum.SHE5XLS4P90LPushButtonIn2 , "StdPush");
            ModuleHelper.CreateModuleSignal(this,temp, ObjectTypes.ObjEnum.SHE5XLS4P90LPushButtonIn3 , "StdPush");
            ModuleHelper.CreateModuleSignal(this,temp, ObjectTypes.ObjEnum.SHE5XLS4P90LPushButtonIn4 , "StdPush");
            ModuleHelper.CreateModuleSignal(this,temp, ObjectTypes.ObjEnum.SHE5XLS4P90LLuxRangeL_0_100K );
            ModuleHelper.CreateModuleSignal(this,temp, ObjectTypes.ObjEnum.SHE5XLS4P90LPirPresenceDef , "StdPirPresence");
            ModuleHelper.CreateModuleSignal(this,temp, ObjectTypes.ObjEnum.SHE5XLS4P90LPirMovementDef , "StdPirMovement");
            ModuleHelper.CreateModuleSignal(this,temp, ObjectTypes.ObjEnum.SHE5XLS4P90LPirAlarmDef ,"StdPirAlarm" );
            ModuleHelper.CreateModuleSignal(this,temp, ObjectTypes.ObjEnum.SHE5XLS4P90LDigOutLedDef );
        }

        /// <summary>
        /// Fixed at 1 whatever signals or state the instance holds.
        /// </summary>
        protected override double OnGetConsumption()
        {
            return 1;
        }
        protected override double OnGetMinBusVoltage()
        {
            return 4.5;
        }
        #endregion
    }
}
