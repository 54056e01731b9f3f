/*
 * Defines the SHPINT1P1 input module type for BaseSmart. It sets its identity under
 * Module__InputModule, builds properties from the SHPINT1P1 object type, and creates three
 * signals, of which only the potentiometer gets a group name, RangeInputPotentiometer.
 */
#region USING DIRECTIVES
using FENTATIA.Model.Common;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;
#endregion

namespace FENTATIA.Model.Core.Modules.Smart
{
    internal class PNSHPINT1P1 : BaseSmart
    {
        public static PNSHPINT1P1 GetInstance(int? id, bool? temp)
        {
            return new PNSHPINT1P1(id, temp);
        }
        public PNSHPINT1P1(int? id, bool? temp) : base(id, temp)
        {}
        protected override void OnInitModule()
        {
            PartNumber = "SHPINT1P1";
            Family = ElementFamilies.Module__InputModule;
            NetFamily = NetworkFamilies.SmartDupline;
        }
        protected override void OnInitProperties()
        {
            ModuleHelper.CreateModuleProperties(this, ObjectTypes.ObjEnum.SHPINT1P1, "StatusSmartDevice", "SinSimple");
        }
        protected override void OnInitGroupAndSignals(bool? temp)
        {
            // remantent group and its signals: State, 
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SHPINT1P1Status, null, null);
            // Created like the status signal, with both trailing arguments null. Unlike the
            // potentiometer below, it is given no group name.
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SHPINT1P1TemperatureRangeT_10_85, null, null);
            // normal group RangeInputPotentiometer and its signals: In, 
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SHPINT1P1PotentiometerDef, "RangeInputPotentiometer");
        }
        /// <summary>
        /// Returns 2.0 regardless of the signals created, and the minimum bus voltage below stays
        /// 4.5.
        /// </summary>
        protected override double OnGetConsumption()
        { return 2.0; }
        protected override double OnGetMinBusVoltage()
        { return 4.5; }
    }
}
