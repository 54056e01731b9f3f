#region USING DIRECTIVES
using FENTATIA.Model.Common;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;
#endregion

namespace FENTATIA.Model.Core.Modules.Smart
{
    /// <summary>
    /// Smart temperature display with four buttons, a temperature signal and four LED outputs.
    /// </summary>
    internal class PNSHG503WSLT : BaseSmart
    {
        public static PNSHG503WSLT GetInstance(int? id, bool? temp)
        {
            return new PNSHG503WSLT(id, temp);
        }
        public PNSHG503WSLT(int? id, bool? temp) : base(id, temp)
        {}
        protected override void OnInitModule()
        {
            // Part number differs from the SHG060WSLT prefix of the signal keys; both names are
            // needed as they are.
            PartNumber = "SHG503WSLT";
            Family = ElementFamilies.Module__TempDisplay;
            NetFamily = NetworkFamilies.SmartDupline;
        }
        protected override void OnInitProperties()
        {
            // Properties use SHG503WSLT keys while signals below use SHG060WSLT keys, so the two
            // sets come from different object type entries.
            ModuleHelper.CreateModuleProperties(this, ObjectTypes.ObjEnum.SHG503WSLT, "StatusSmartDevice", "SHGtemdis");
        }
        protected override void OnInitGroupAndSignals(bool? temp)
        {
            // remantent group and its signals: State, Temperature, 
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SHG060WSLTStatus, null, null); 
            // normal group SGHtemdisInput and its signals: TempOnOff, TempOn, TempOff, Temp, 
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SHG060WSLTPushButtonIn1, "SGHtemdisInput");
            // normal group SGHtemdisInput and its signals: TempOnOff, TempOn, TempOff, Temp, 
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SHG060WSLTPushButtonIn2, "SGHtemdisInput");
            // normal group SGHtemdisInput and its signals: TempOnOff, TempOn, TempOff, Temp, 
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SHG060WSLTPushButtonIn3, "SGHtemdisInput");
            // normal group SGHtemdisInput and its signals: TempOnOff, TempOn, TempOff, Temp, 
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SHG060WSLTPushButtonIn4, "SGHtemdisInput");
            // in normal group
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SHG060WSLTTemperatureRangeT_9_50, null, null); 
            // in normal group
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SHG060WSLTDigOutLedOut1, null, null); 
            // in normal group
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SHG060WSLTDigOutLedOut2, null, null); 
            // in normal group
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SHG060WSLTDigOutLedOut3, null, null); 
            // in normal group
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SHG060WSLTDigOutLedOut4, null, null);
        }
        /// <summary>
        /// Same consumption and minimum voltage as the other glass panel devices.
        /// </summary>
        protected override double OnGetConsumption()
        { return 1.0; }
        protected override double OnGetMinBusVoltage()
        { return 4.5; }
    }
}
