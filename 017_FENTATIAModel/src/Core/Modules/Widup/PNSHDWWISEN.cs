/*
 * Describes a WiDupline module whose properties use the "WidupWindowSensor" string. Besides
 * setting the part number and families, it creates a status signal and a single switch signal.
 * Neither signal belongs to a group, and neither receives the extra string argument.
 */
using FENTATIA.Model.Common;
using FENTATIA.Model.Core.Modules;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;

namespace FENTATIA.Model.Core.Modules.Widup
{
    internal class PNSHDWWISEN : BaseWidup
    {
        public static PNSHDWWISEN GetInstance(int? id, bool? temp)
        {
            return new PNSHDWWISEN(id, temp);
        }

        public PNSHDWWISEN(int? id, bool? temp)
            : base(id, temp)
        {
        }

        protected override void OnInitModule()
        {
            PartNumber = "SHDWWISEN";
            Family = ElementFamilies.Module__Wireless;
            NetFamily = NetworkFamilies.WiDupline;
        }

        protected override void OnInitProperties()
        {
            ModuleHelper.CreateModuleProperties(this, ObjectTypes.ObjEnum.SHDWWISEN, "StatusWidupDevice", "WidupWindowSensor", null, null);
        }

        protected override void OnInitGroupAndSignals(bool? temp)
        {
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SHDWWISENStatus, null, null);
            // This is the single switch input; the SHDWWISENIN1 variant, which shares the same
            // property category, creates two.
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SHDWWISENSwitchDef, null, null);
        }
    }
}
