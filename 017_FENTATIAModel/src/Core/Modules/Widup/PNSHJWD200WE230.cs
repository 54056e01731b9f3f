/*
 * Describes a WiDupline module in the "WidupDimmer" property category, built like SHJWD200WE115
 * except for its part number and object types. The signal initialiser adds an ungrouped status
 * signal and an ungrouped dimmer signal. It then creates one GroupLoad group property named "Load"
 * carrying four measurement signals. GetInstance and the constructor only forward id and temp.
 */
using FENTATIA.Model.Common;
using FENTATIA.Model.Core.Modules;
using FENTATIA.ObjectModel.ModbusDriverEditor.Common;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;

namespace FENTATIA.Model.Core.Modules.Widup
{
    internal class PNSHJWD200WE230 : BaseWidup
    {
        public static PNSHJWD200WE230 GetInstance(int? id, bool? temp)
        {
            return new PNSHJWD200WE230(id, temp);
        }

        public PNSHJWD200WE230(int? id, bool? temp)
            : base(id, temp)
        {
        }

        protected override void OnInitModule()
        {
            PartNumber = "SHJWD200WE230";
            Family = ElementFamilies.Module__Wireless;
            NetFamily = NetworkFamilies.WiDupline;

        }

        protected override void OnInitProperties()
        {
            ModuleHelper.CreateModuleProperties(this, ObjectTypes.ObjEnum.SHJWD200WE230, "StatusWidupDevice", "WidupDimmer", null, null);
        }

        protected override void OnInitGroupAndSignals(bool? temp)
        {
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SHJWD200WE230Status, null, null);
            // The extra string here is the ToString result of TasmotaEnum.DimmerSmart, and the
            // group argument is null. This signal therefore does not depend on the group created
            // next.
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SHJWD200WE230DimmerDef, TasmotaEnum.DimmerSmart.ToString(), null);
            // Every measurement signal below takes the returned group as its parent, so this call
            // must come first.
            var TasGrpHwp = ModuleHelper.CreateGroupProperty(this, this, temp,
                ObjectTypes.ObjEnum.GroupLoad, "Load", 0, 1,
                     FENTATIA.ObjectModel.ModbusDriverEditor.Common.GroupType.Normal, 0);
            // A null group skips the four measurement signals, leaving only the status and dimmer
            // signals.
            if (TasGrpHwp != null)
            {
                ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SHJWD200WE230DctkWhl1Def, null, TasGrpHwp);
                ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SHJWD200WE230DctkWl1Def, null, TasGrpHwp);
                ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SHJWD200WE230DctVl1nDef, null, TasGrpHwp);
                ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SHJWD200WE230DctAl1Def, null, TasGrpHwp);
            }
        }

    }
}
