#region USING DIRECTIVES

using FENTATIA.Model.Common;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;

#endregion

namespace FENTATIA.Model.Core.Modules.Smart
{
    /// <summary>
    /// Smart bus dimmer with four push buttons and four LED outputs, without a temperature signal.
    /// </summary>
    internal class PNSHG503WSLD : BaseSmart
    {
        public static PNSHG503WSLD GetInstance(int? id, bool? temp)
        {
            return new PNSHG503WSLD(id, temp);
        }
        public PNSHG503WSLD(int? id, bool? temp) : base(id, temp)
        {}
        protected override void OnInitModule()
        {
            // Object type keys below all use the SHG503WSLD prefix, so a change here needs
            // matching key changes.
            PartNumber = "SHG503WSLD";
            Family = ElementFamilies.Module__IGlassDimmer;
            NetFamily = NetworkFamilies.SmartDupline;
        }
        protected override void OnInitProperties()
        {
            // "SHGdimmer" is the property set paired with the "SGHdimmerInput" signal groups; the
            // two spellings differ and must be kept as they stand.
            ModuleHelper.CreateModuleProperties(this, ObjectTypes.ObjEnum.SHG503WSLD, "StatusSmartDevice", "SHGdimmer");
        }
        protected override void OnInitGroupAndSignals(bool? temp)
        {
            // remantent group and its signals: State, 
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SHG503WSLDStatus, null, null);
            // normal group SGHdimmerInput and its signals: DimmerOnOff, DimmerOn, DimmerOff, Dimmer, StatusLed, 
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SHG503WSLDPushButtonIn1, "SGHdimmerInput");
            // normal group SGHdimmerInput and its signals: DimmerOnOff, DimmerOn, DimmerOff, Dimmer, StatusLed, 
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SHG503WSLDPushButtonIn2, "SGHdimmerInput");
            // normal group SGHdimmerInput and its signals: DimmerOnOff, DimmerOn, DimmerOff, Dimmer, StatusLed, 
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SHG503WSLDPushButtonIn3, "SGHdimmerInput");
            // normal group SGHdimmerInput and its signals: DimmerOnOff, DimmerOn, DimmerOff, Dimmer, StatusLed, 
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SHG503WSLDPushButtonIn4, "SGHdimmerInput");
            // in normal group
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SHG503WSLDDigOutLedOut1, null, null); 
            // in normal group
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SHG503WSLDDigOutLedOut2, null, null);
            // in normal group
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SHG503WSLDDigOutLedOut3, null, null); 
            // in normal group
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SHG503WSLDDigOutLedOut4, null, null);
        }
        /// <summary>
        /// Same consumption and voltage figures as the light switch.
        /// </summary>
        protected override double OnGetConsumption()
        { return 1.0; }
        protected override double OnGetMinBusVoltage()
        { return 4.5; }
    }
}
