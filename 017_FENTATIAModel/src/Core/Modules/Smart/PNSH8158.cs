namespace FENTATIA.Model.Core.Modules.Smart
{
    using FENTATIA.Model.Common;
    using FENTATIA.Model.ToolBehaviour.ObjectTypes;
    using static FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes;

    /// <summary>
    /// Base element of Part Number SH_8158
    /// </summary>
    internal class PNSH8158 : BaseSmart
    {
        /// <summary>
        /// Factory method for creating new Part Number
        /// </summary>
        /// <param name="id">Element Id</param>
        /// <param name="temp">Element Template state</param>
        public static PNSH8158 GetInstance(int? id, bool? temp) => new(id, temp);

        /// <summary>
        /// Create new instance of Part Number SH_8158
        /// </summary>
        /// <param name="id">Element Id</param>
        /// <param name="temp">Element Template state</param>
        public PNSH8158(int? id, bool? temp) : base(id, temp)
        {
        }

        /// <summary>
        /// Initialize Module with Part Number and Family properties
        /// </summary>
        protected override void OnInitModule()
        {
            // The underscore is part of the part number string and is not present in the class or
            // ObjEnum names, so lookups by part number must use this exact form.
            this.PartNumber = "SH_8158";
            this.Family = ElementFamilies.Module__LightSwitch;
            this.NetFamily = NetworkFamilies.SmartDupline;
        }

        /// <summary>
        /// Define Module properties
        /// </summary>
        protected override void OnInitProperties()
        {
            // The second property-set name is specific to this part number rather than shared with
            // the other light switches defined here.
            ModuleHelper.CreateModuleProperties(this, ObjEnum.SH8158, "StatusSmartDevice", "SH8158SignalNumber");
        }

        /// <summary>
        /// Define signals for each group
        /// </summary>
        /// <param name="temp">Element Template state</param>
        protected override void OnInitGroupAndSignals(bool? temp)
        {
            // Status comes first; the four push-button inputs share the "StdPush" group, while the
            // four LED outputs are created without a group.
            ModuleHelper.CreateModuleSignal(this, temp, ObjEnum.SH8158Status);
            ModuleHelper.CreateModuleSignal(this, temp, ObjEnum.SH8158PushButtonIn1, group: "StdPush");
            ModuleHelper.CreateModuleSignal(this, temp, ObjEnum.SH8158PushButtonIn2, group: "StdPush");
            ModuleHelper.CreateModuleSignal(this, temp, ObjEnum.SH8158PushButtonIn3, group: "StdPush");
            ModuleHelper.CreateModuleSignal(this, temp, ObjEnum.SH8158PushButtonIn4, group: "StdPush");
            // The LED outputs carry no group argument, unlike the guide LEDs of the other light
            // switch, so they fall back to whatever default the helper applies.
            ModuleHelper.CreateModuleSignal(this, temp, ObjEnum.SH8158DigOutLedOut1);
            ModuleHelper.CreateModuleSignal(this, temp, ObjEnum.SH8158DigOutLedOut2);
            ModuleHelper.CreateModuleSignal(this, temp, ObjEnum.SH8158DigOutLedOut3);
            ModuleHelper.CreateModuleSignal(this, temp, ObjEnum.SH8158DigOutLedOut4);
        }

        /// <summary>
        /// Define module current consumption
        /// </summary>
        protected override double OnGetConsumption() => 3.7d;

        /// <summary>
        /// Define module power supply voltage
        /// </summary>
        protected override double OnGetMinBusVoltage() => 4.5d;
    }
}
