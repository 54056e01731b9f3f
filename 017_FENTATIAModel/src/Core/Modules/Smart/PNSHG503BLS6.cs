/*
 * Describes one SmartDupline LightSwitch module with six push-button inputs and six LED outputs,
 * the widest layout in this folder, plus a status signal and a TemperatureRangeT_9_50 signal.
 * Properties are requested under "SHGpush", as for the four-button switch. Id and temp go
 * unchanged to BaseSmart, and the overrides set fields or call ModuleHelper with this instance.
 * OnInitGroupAndSignals makes fourteen signal calls, each given the same temp.
 */
using FENTATIA.Model.Common;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;

namespace FENTATIA.Model.Core.Modules.Smart
{
    internal class PNSHG503BLS6 : BaseSmart
    {
        #region Static Methods

        public static PNSHG503BLS6 GetInstance(int? id, bool? temp)
        {
            return new PNSHG503BLS6(id, temp);
        }

        #endregion Static Methods

        #region Public Constructors

        /// <summary>
        /// Stores nothing of its own; both arguments go to BaseSmart.
        /// </summary>
        public PNSHG503BLS6(int? id, bool? temp) : base(id, temp)
        {
        }

        #endregion Public Constructors

        #region Protected Methods

        protected override void OnInitModule()
        {
            // Shares family, network and property strings with the four-button switch type, so
            // this part number is what sets it apart.
            PartNumber = "SHG503BLS6";
            Family = ElementFamilies.Module__LightSwitch;
            NetFamily = NetworkFamilies.SmartDupline;
        }

        protected override void OnInitProperties()
        {
            ModuleHelper.CreateModuleProperties(this, ObjectTypes.ObjEnum.SHG503BLS6, "StatusSmartDevice", "SHGpush");
        }

        protected override void OnInitGroupAndSignals(bool? temp)
        {
            // Status
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SHG503BLS6Status, null, null, 1);

            // PushButtonIn
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SHG503BLS6PushButtonIn1, "StdPush", null, 1);
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SHG503BLS6PushButtonIn2, "StdPush", null, 1);
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SHG503BLS6PushButtonIn3, "StdPush", null, 1);
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SHG503BLS6PushButtonIn4, "StdPush", null, 1);
            // Inputs 5 and 6 are the two extra buttons over the four-input types and use the same
            // "StdPush" string.
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SHG503BLS6PushButtonIn5, "StdPush", null, 1);
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SHG503BLS6PushButtonIn6, "StdPush", null, 1);

            // TemperatureRangeT_9_50
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SHG503BLS6TemperatureRangeT_9_50, null, null, 1);

            // DigOutLedOut
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SHG503BLS6DigOutLedOut1, null, null, 1);
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SHG503BLS6DigOutLedOut2, null, null, 1);
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SHG503BLS6DigOutLedOut3, null, null, 1);
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SHG503BLS6DigOutLedOut4, null, null, 1);
            // Outputs 5 and 6 mirror the extra inputs, giving six of each.
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SHG503BLS6DigOutLedOut5, null, null, 1);
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SHG503BLS6DigOutLedOut6, null, null, 1);
        }

        /// <summary>
        /// Same constant as the four-button switch despite the extra signals; signal count does not
        /// feed into it.
        /// </summary>
        protected override double OnGetConsumption()
        {
            return 1.0;
        }

        protected override double OnGetMinBusVoltage()
        {
            return 4.5;
        }

        #endregion Protected Methods
    }
}
