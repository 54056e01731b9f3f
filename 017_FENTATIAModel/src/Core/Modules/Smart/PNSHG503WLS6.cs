#region USING DIRECTIVES
using FENTATIA.Model.Common;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;
#endregion

namespace FENTATIA.Model.Core.Modules.Smart
{
    /// <summary>
    /// Smart bus light switch with six push buttons, six LED outputs and a temperature signal; all
    /// fields are set through the base class hooks.
    /// </summary>
    internal class PNSHG503WLS6 : BaseSmart
    {
        /// <summary>
        /// Factory used where a delegate creating a module from id and temp is wanted; it adds
        /// nothing over the constructor.
        /// </summary>
        public static PNSHG503WLS6 GetInstance(int? id, bool? temp)
        {
            return new PNSHG503WLS6(id, temp);
        }
        public PNSHG503WLS6(int? id, bool? temp) : base(id, temp)
        {}
        protected override void OnInitModule()
        {
            // The part number must match the object type keys passed to ModuleHelper below, which
            // all share the SHG503WLS6 prefix.
            PartNumber = "SHG503WLS6";
            Family = ElementFamilies.Module__LightSwitch;
            NetFamily = NetworkFamilies.SmartDupline;
        }
        protected override void OnInitProperties()
        {
            // The two strings name the status and per-button property sets; "SHGpush" pairs with
            // the "StdPush" signal groups below.
            ModuleHelper.CreateModuleProperties(this, ObjectTypes.ObjEnum.SHG503WLS6, "StatusSmartDevice", "SHGpush");
        }
        protected override void OnInitGroupAndSignals(bool? temp)
        {
            // remantent group and its signals: State, 
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SHG503WLS6Status, null, null); 
            // normal group stdpush and its signals: TurnOnOff, TurnOff, TurnOn, StatusLed, 
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SHG503WLS6PushButtonIn1, "StdPush");
            // normal group stdpush and its signals: TurnOnOff, TurnOff, TurnOn, StatusLed, 
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SHG503WLS6PushButtonIn2, "StdPush");
            // normal group stdpush and its signals: TurnOnOff, TurnOff, TurnOn, StatusLed, 
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SHG503WLS6PushButtonIn3, "StdPush");
            // normal group stdpush and its signals: TurnOnOff, TurnOff, TurnOn, StatusLed, 
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SHG503WLS6PushButtonIn4, "StdPush");
            // normal group stdpush and its signals: TurnOnOff, TurnOff, TurnOn, StatusLed, 
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SHG503WLS6PushButtonIn5, "StdPush");
            // normal group stdpush and its signals: TurnOnOff, TurnOff, TurnOn, StatusLed, 
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SHG503WLS6PushButtonIn6, "StdPush");
            // in normal group
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SHG503WLS6TemperatureRangeT_9_50, null, null); 
            // in normal group
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SHG503WLS6DigOutLedOut1, null, null); 
            // in normal group
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SHG503WLS6DigOutLedOut2, null, null); 
            // in normal group
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SHG503WLS6DigOutLedOut3, null, null); 
            // in normal group
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SHG503WLS6DigOutLedOut4, null, null); 
            // in normal group
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SHG503WLS6DigOutLedOut5, null, null); 
            // in normal group
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SHG503WLS6DigOutLedOut6, null, null); 
        }
        /// <summary>
        /// Fixed per-module consumption summed in bus load figures; it does not depend on how many
        /// signals are configured.
        /// </summary>
        protected override double OnGetConsumption()
        { return 1.0; }
        /// <summary>
        /// Minimum bus voltage for this module; 4.5 is shared by every device here except the
        /// motion detector.
        /// </summary>
        protected override double OnGetMinBusVoltage()
        { return 4.5; }
    }
}
