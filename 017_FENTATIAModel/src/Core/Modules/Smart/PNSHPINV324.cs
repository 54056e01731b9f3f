/*
 * Defines the SHPINV324 input module type for BaseSmart. It registers the part number and families
 * and builds properties from the SHPINV324 object type with ModuleHelper. It then creates a status
 * signal followed by three inputs, all in group RangeInput10V.
 */
#region USING DIRECTIVES
using FENTATIA.Model.Common;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;

#endregion

namespace FENTATIA.Model.Core.Modules.Smart
{
    internal class PNSHPINV324 : BaseSmart
    {
        /// <summary>
        /// Static factory with no caching, so two calls with the same id give two separate objects.
        /// </summary>
        public static PNSHPINV324 GetInstance(int? id, bool? temp)
        {
            return new PNSHPINV324(id, temp);
        }
        public PNSHPINV324(int? id, bool? temp) : base(id, temp)
        {}
        protected override void OnInitModule()
        {
            PartNumber = "SHPINV324";
            Family = ElementFamilies.Module__InputModule;
            NetFamily = NetworkFamilies.SmartDupline;
        }
        protected override void OnInitProperties()
        {
            ModuleHelper.CreateModuleProperties(this, ObjectTypes.ObjEnum.SHPINV324, "StatusSmartDevice", "SinSimple");
        }
        /// <summary>
        /// The three input calls differ only in object type, In1 to In3, and each passes the temp
        /// flag through unchanged.
        /// </summary>
        protected override void OnInitGroupAndSignals(bool? temp)
        {
            // remantent group and its signals: State, 
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SHPINV324Status, null, null);
            // normal group RangeInput10V and its signals: In, 
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SHPINV324Input10VIn1, "RangeInput10V");
            // normal group RangeInput10V and its signals: In, 
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SHPINV324Input10VIn2, "RangeInput10V");
            // normal group RangeInput10V and its signals: In, 
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SHPINV324Input10VIn3, "RangeInput10V");
        }
        /// <summary>
        /// Constant 2.0, independent of the number of inputs created.
        /// </summary>
        protected override double OnGetConsumption()
        { return 2.0; }
        protected override double OnGetMinBusVoltage()
        { return 4.5; }
    }
}
