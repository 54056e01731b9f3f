/*
 * Defines the SHPINA224 module type by overriding BaseSmart hooks. The hooks set its identity and
 * families, build properties from the SHPINA224 object type through ModuleHelper, create a status
 * signal plus two inputs in group RangeInput20mA, and report a constant consumption and minimum
 * bus voltage. BaseSmart decides when the hooks run.
 */
#region USING DIRECTIVES
using FENTATIA.Model.Common;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;
#endregion

namespace FENTATIA.Model.Core.Modules.Smart
{
    internal class PNSHPINA224 : BaseSmart
    {
        /// <summary>
        /// Passes id and temp unchanged to the constructor, so each call returns a new instance.
        /// </summary>
        public static PNSHPINA224 GetInstance(int? id, bool? temp)
        {
            return new PNSHPINA224(id, temp);
        }
        public PNSHPINA224(int? id, bool? temp) : base(id, temp)
        {}
        protected override void OnInitModule()
        {
            PartNumber = "SHPINA224";
            Family = ElementFamilies.Module__AnalogueInput;
            NetFamily = NetworkFamilies.SmartDupline;
        }
        protected override void OnInitProperties()
        {
            ModuleHelper.CreateModuleProperties(this, ObjectTypes.ObjEnum.SHPINA224, "StatusSmartDevice", "SinSimple");
        }
        protected override void OnInitGroupAndSignals(bool? temp)
        {
            // remantent group and its signals: State, 
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SHPINA224Status, null, null); 
            // normal group RangeInput20mA and its signals: In, 
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SHPINA224Input20mAIn1, "RangeInput20mA");
            // normal group RangeInput20mA and its signals: In, 
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SHPINA224Input20mAIn2, "RangeInput20mA");
        }
        /// <summary>
        /// Constant 1.0, whatever id, temp or signals were created.
        /// </summary>
        protected override double OnGetConsumption()
        { return 1.0; }
        protected override double OnGetMinBusVoltage()
        { return 4.5; }
    }
}
