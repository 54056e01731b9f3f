/*
 * Defines the SHPINV2T1P124 analogue-input module type. It combines the two RangeInput10V inputs
 * of SHPINV324 with the temperature and potentiometer signals of SHPINT1P1. Its BaseSmart hooks
 * set its identity, build properties from its object type via ModuleHelper, create five signals,
 * and report a constant consumption and minimum bus voltage.
 */
#region USING DIRECTIVES
using FENTATIA.Model.Common;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;
#endregion

namespace FENTATIA.Model.Core.Modules.Smart
{
    internal class PNSHPINV2T1P124 : BaseSmart
    {
        public static PNSHPINV2T1P124 GetInstance(int? id, bool? temp)
        {
            return new PNSHPINV2T1P124(id, temp);
        }
        /// <summary>
        /// Adds nothing beyond handing id and temp to BaseSmart; all module-specific setup lives in
        /// the hooks below.
        /// </summary>
        public PNSHPINV2T1P124(int? id, bool? temp) : base(id, temp)
        {
        }

        protected override void OnInitModule()
        {
            PartNumber = "SHPINV2T1P124";
            Family = ElementFamilies.Module__AnalogueInput;
            NetFamily = NetworkFamilies.SmartDupline;
        }
        protected override void OnInitProperties()
        {
            ModuleHelper.CreateModuleProperties(this, ObjectTypes.ObjEnum.SHPINV2T1P124, "StatusSmartDevice", "SinSimple");
        }
        protected override void OnInitGroupAndSignals(bool? temp)
        {
            // remantent group and its signals: State, 
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SHPINV2T1P124Status, null, null);
             // normal group RangeInput10V and its signals: In, 
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SHPINV2T1P124Input10VIn1, "RangeInput10V");
             // normal group RangeInput10V and its signals: In, 
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SHPINV2T1P124Input10VIn2, "RangeInput10V");
            // Created with two null trailing arguments and no group name. It sits between the 10V
            // inputs and the potentiometer, keeping temperature before the potentiometer as in
            // SHPINT1P1.
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SHPINV2T1P124TemperatureRangeT_10_85, null, null);
             // normal group RangeInputPotentiometer and its signals: In, 
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SHPINV2T1P124PotentiometerDef, "RangeInputPotentiometer");
        }
        /// <summary>
        /// Constant 2.0, the same as the other input modules here.
        /// </summary>
        protected override double OnGetConsumption()
        { return 2.0; }
        protected override double OnGetMinBusVoltage()
        { return 4.5; }
    }
}
