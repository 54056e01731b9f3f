/*
 * Defines the SHPOUTV224 analogue-output module type for BaseSmart. It sets its identity and
 * families, builds properties from its object type, and creates two outputs in group
 * RangeOutput10V.
 */
#region USING DIRECTIVES
using FENTATIA.Model.Common;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;

#endregion

namespace FENTATIA.Model.Core.Modules.Smart
{
    internal class PNSHPOUTV224 : BaseSmart
    {
        public static PNSHPOUTV224 GetInstance(int? id, bool? temp)
        {
            return new PNSHPOUTV224(id, temp);
        }
        public PNSHPOUTV224(int? id, bool? temp) : base(id, temp)
        {}
        protected override void OnInitModule()
        {
            PartNumber = "SHPOUTV224";
            Family = ElementFamilies.Module__AnalogueOutput;
            NetFamily = NetworkFamilies.SmartDupline;
        }
        protected override void OnInitProperties()
        {
            ModuleHelper.CreateModuleProperties(this, ObjectTypes.ObjEnum.SHPOUTV224, "StatusSmartDevice", "SinSimple");
        }
        /// <summary>
        /// Unlike the other modules here, the first signal is a presence signal,
        /// SHPOUTV224PresenceDef, rather than a Status object type. It is still created with two
        /// null trailing arguments.
        /// </summary>
        protected override void OnInitGroupAndSignals(bool? temp)
        {
            // remantent group and its signals: Presence, 
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SHPOUTV224PresenceDef, null, null);
            // normal group RangeOutput10V and its signals: Out, 
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SHPOUTV224Output10VOut1, "RangeOutput10V");
            // normal group RangeOutput10V and its signals: Out, 
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SHPOUTV224Output10VOut2, "RangeOutput10V");
        }
        /// <summary>
        /// Returns 1.1, which differs from the 2.0 of the input modules and the 1.0 of SHPINA224.
        /// </summary>
        protected override double OnGetConsumption()
        { return 1.1; }
        protected override double OnGetMinBusVoltage()
        { return 4.5; }
    }
}
