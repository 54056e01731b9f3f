/*
 * Models the SHE5XLS4TH smart module, classed in the LightSwitch family on the SmartDupline
 * network. Id and temp reach BaseSmart unchanged through the factory or constructor. The protected
 * overrides then supply identity and a property set that ModuleHelper builds using
 * StatusSmartDevice and LS4PushButton. They also provide the signal list and constants for
 * consumption and minimum bus voltage.
 */
using FENTATIA.Model.Common;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;

namespace FENTATIA.Model.Core.Modules.Smart
{
    internal class PNSHE5XLS4TH : BaseSmart
    {
        /// <summary>
        /// New instance on every call; nulls for id or temp are passed on as they are.
        /// </summary>
        public static PNSHE5XLS4TH GetInstance(int? id, bool? temp)
        {
            return new PNSHE5XLS4TH(id, temp);
        }

        public PNSHE5XLS4TH(int? id, bool? temp) : base(id, temp)
        {

        }


        #region Protected Methods

        protected override void OnInitModule()
        {
           PartNumber = "SHE5XLS4TH";
           Family = ElementFamilies.Module__LightSwitch;
           NetFamily = NetworkFamilies.SmartDupline;
        }

        protected override void OnInitProperties()
        {
            ModuleHelper.CreateModuleProperties(this, ObjectTypes.ObjEnum.SHE5XLS4TH, "StatusSmartDevice",
                "LS4PushButton");
        }

        /// <summary>
        /// Creates eleven signals: status, four push-button inputs tagged StdPush, a humidity
        /// signal, a T_40_80 temperature range, and four LED outputs tagged StdGuideLed; every call
        /// gets the same temp flag.
        /// </summary>
        protected override void OnInitGroupAndSignals(bool? temp)
        {
            ModuleHelper.CreateModuleSignal(this,temp, ObjectTypes.ObjEnum.SHE5XLS4THStatus );
            ModuleHelper.CreateModuleSignal(this,temp, ObjectTypes.ObjEnum.SHE5XLS4THPushButtonIn1 , "StdPush");
            ModuleHelper.CreateModuleSignal(this,temp, ObjectTypes.ObjEnum.SHE5XLS4THPushButtonIn2 , "StdPush");
            ModuleHelper.CreateModuleSignal(this,temp, ObjectTypes.ObjEnum.SHE5XLS4THPushButtonIn3 , "StdPush");
            ModuleHelper.CreateModuleSignal(this,temp, ObjectTypes.ObjEnum.SHE5XLS4THPushButtonIn4 , "StdPush");
            ModuleHelper.CreateModuleSignal(this,temp, ObjectTypes.ObjEnum.SHE5XLS4THHumidityDef );
            ModuleHelper.CreateModuleSignal(this,temp, ObjectTypes.ObjEnum.SHE5XLS4THTemperatureRangeT_40_80 );
            ModuleHelper.CreateModuleSignal(this,temp, ObjectTypes.ObjEnum.SHE5XLS4THDigOutLedOut1 , "StdGuideLed");
            ModuleHelper.CreateModuleSignal(this,temp, ObjectTypes.ObjEnum.SHE5XLS4THDigOutLedOut2 , "StdGuideLed");
            ModuleHelper.CreateModuleSignal(this,temp, ObjectTypes.ObjEnum.SHE5XLS4THDigOutLedOut3 , "StdGuideLed");
            ModuleHelper.CreateModuleSignal(this,temp, ObjectTypes.ObjEnum.SHE5XLS4THDigOutLedOut4 , "StdGuideLed");
        }

        /// <summary>
        /// Returns 3.2 regardless of instance state.
        /// </summary>
        protected override double OnGetConsumption()
        {
            return 3.2;
        }
        protected override double OnGetMinBusVoltage()
        {
            return 4.5;
        }
        #endregion
    }
}
