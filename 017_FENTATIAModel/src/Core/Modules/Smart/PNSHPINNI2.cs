/*
 * Defines the SHPINNI2 analogue-input module type for BaseSmart. It sets the part number and
 * families and builds properties from the SHPINNI2 object type with ModuleHelper. It then creates
 * a status signal and two temperature inputs in group RangeInputNiPt, each given the temp flag
 * passed to the constructor.
 */
#region USING DIRECTIVES

using FENTATIA.Model.Common;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;

#endregion


namespace FENTATIA.Model.Core.Modules.Smart
{
    internal class PNSHPINNI2 : BaseSmart
    {
        public static PNSHPINNI2 GetInstance(int? id, bool? temp)
        {
            return new PNSHPINNI2(id, temp);
        }
        public PNSHPINNI2(int? id, bool? temp) : base(id, temp)
        {}
        protected override void OnInitModule()
        {
            PartNumber = "SHPINNI2";
            Family = ElementFamilies.Module__AnalogueInput;
            NetFamily = NetworkFamilies.SmartDupline;
        }
        protected override void OnInitProperties()
        {
            ModuleHelper.CreateModuleProperties(this, ObjectTypes.ObjEnum.SHPINNI2, "StatusSmartDevice", "SinSimple");
        }
        /// <summary>
        /// Signals are created in the order status, In1, In2. The two inputs differ only by object
        /// type and are given the same group name.
        /// </summary>
        protected override void OnInitGroupAndSignals(bool? temp)
        {
            // remantent group and its signals: State, 
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SHPINNI2Status, null, null);
            // normal group RangeInputNiPt and its signals: Temperature, 
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SHPINNI2TemperatureRangeT_130_250_In1, "RangeInputNiPt");
            // normal group RangeInputNiPt and its signals: Temperature, 
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SHPINNI2TemperatureRangeT_130_250_In2, "RangeInputNiPt");
        }
        /// <summary>
        /// Constant 2.0, the same value as the other input modules here.
        /// </summary>
        protected override double OnGetConsumption()
        { return 2.0; }
        protected override double OnGetMinBusVoltage()
        { return 4.5; }
    }
}
