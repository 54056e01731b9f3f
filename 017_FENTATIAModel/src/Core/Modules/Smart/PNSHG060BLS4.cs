/*
 * Models the SHG060BLS4 smart module in the LightSwitch family on the SmartDupline network. Id and
 * temp pass to BaseSmart through the factory or constructor. The protected overrides supply
 * identity and a ModuleHelper property set from StatusSmartDevice and SHGpush. They also provide
 * the signal list and fixed values of 1 for consumption and 4.5 for minimum bus voltage.
 */
using FENTATIA.Model.Common;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;

namespace FENTATIA.Model.Core.Modules.Smart
{
    internal class PNSHG060BLS4 : BaseSmart
    {
        /// <summary>
        /// Each call returns a new, separate instance.
        /// </summary>
        public static PNSHG060BLS4 GetInstance(int? id, bool? temp)
        {
            return new PNSHG060BLS4(id, temp);
        }

        public PNSHG060BLS4(int? id, bool? temp) : base(id, temp)
        {

        }


        #region Protected Methods

        protected override void OnInitModule()
        {
           PartNumber = "SHG060BLS4";
           Family = ElementFamilies.Module__LightSwitch;
           NetFamily = NetworkFamilies.SmartDupline;
        }

        protected override void OnInitProperties()
        {
            ModuleHelper.CreateModuleProperties(this, ObjectTypes.ObjEnum.SHG060BLS4, "StatusSmartDevice",
                "SHGpush");
        }

        /// <summary>
        /// Creates ten signals: status, four push-button inputs tagged StdPush, a T_9_50
        /// temperature range, and four LED outputs; unlike the inputs, the LED outputs get no tag
        /// argument.
        /// </summary>
        protected override void OnInitGroupAndSignals(bool? temp)
        {
            ModuleHelper.CreateModuleSignal(this,temp, ObjectTypes.ObjEnum.SHG060BLS4Status );
            ModuleHelper.CreateModuleSignal(this,temp, ObjectTypes.ObjEnum.SHG060BLS4PushButtonIn1 , "StdPush");
            ModuleHelper.CreateModuleSignal(this,temp, ObjectTypes.ObjEnum.SHG060BLS4PushButtonIn2 , "StdPush");
            ModuleHelper.CreateModuleSignal(this,temp, ObjectTypes.ObjEnum.SHG060BLS4PushButtonIn3 , "StdPush");
            ModuleHelper.CreateModuleSignal(this,temp, ObjectTypes.ObjEnum.SHG060BLS4PushButtonIn4 , "StdPush");
            ModuleHelper.CreateModuleSignal(this,temp, ObjectTypes.ObjEnum.SHG060BLS4TemperatureRangeT_9_50 );
            ModuleHelper.CreateModuleSignal(this,temp, ObjectTypes.ObjEnum.SHG060BLS4DigOutLedOut1 );
            ModuleHelper.CreateModuleSignal(this,temp, ObjectTypes.ObjEnum.SHG060BLS4DigOutLedOut2 );
            ModuleHelper.CreateModuleSignal(this,temp, ObjectTypes.ObjEnum.SHG060BLS4DigOutLedOut3 );
            ModuleHelper.CreateModuleSignal(this,temp, ObjectTypes.ObjEnum.SHG060BLS4DigOutLedOut4 );
        }

        /// <summary>
        /// Returns 1 no matter how many signals were created.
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
