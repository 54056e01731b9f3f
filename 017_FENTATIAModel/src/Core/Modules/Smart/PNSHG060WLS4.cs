/*
 * Describes one SmartDupline module of the LightSwitch family with a status signal, four
 * push-button inputs named with "StdPush", a TemperatureRangeT_9_50 signal and four LED outputs.
 * Its properties are built with the "SHGpush" string. Id and temp go unchanged to BaseSmart. The
 * overrides set fields, call ModuleHelper with this instance, and hand temp to each of the ten
 * signals.
 */
using FENTATIA.Model.Common;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;

namespace FENTATIA.Model.Core.Modules.Smart
{
    internal class PNSHG060WLS4 : BaseSmart
    {
        #region Static Methods

        public static PNSHG060WLS4 GetInstance(int? id, bool? temp)
        {
            return new PNSHG060WLS4(id, temp);
        }

        #endregion Static Methods

        #region Public Constructors

        public PNSHG060WLS4(int? id, bool? temp) : base(id, temp)
        {
        }

        #endregion Public Constructors

        #region Protected Methods

        protected override void OnInitModule()
        {
            // Shares the LightSwitch family with the six-button type in this folder; the part
            // number separates the two.
            PartNumber = "SHG060WLS4";
            Family = ElementFamilies.Module__LightSwitch;
            NetFamily = NetworkFamilies.SmartDupline;
        }

        protected override void OnInitProperties()
        {
            ModuleHelper.CreateModuleProperties(this, ObjectTypes.ObjEnum.SHG060WLS4, "StatusSmartDevice", "SHGpush");
        }

        protected override void OnInitGroupAndSignals(bool? temp)
        {
            // Status
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SHG060WLS4Status, null, null, 1);

            // PushButtonIn
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SHG060WLS4PushButtonIn1, "StdPush", null, 1);
            // Every input uses "StdPush" where the dimmer and display types use their own input
            // strings.
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SHG060WLS4PushButtonIn2, "StdPush", null, 1);
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SHG060WLS4PushButtonIn3, "StdPush", null, 1);
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SHG060WLS4PushButtonIn4, "StdPush", null, 1);

            // TemperatureRangeT_9_50
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SHG060WLS4TemperatureRangeT_9_50, null, null, 1);

            // DigOutLedOut
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SHG060WLS4DigOutLedOut1, null, null, 1);
            // Outputs match inputs in number, four each, and pass null for the name string.
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SHG060WLS4DigOutLedOut2, null, null, 1);
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SHG060WLS4DigOutLedOut3, null, null, 1);
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SHG060WLS4DigOutLedOut4, null, null, 1);
        }

        /// <summary>
        /// Fixed value, returned unchanged for any instance.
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
