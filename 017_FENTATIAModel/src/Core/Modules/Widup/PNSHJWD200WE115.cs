/*
 * Describes a WiDupline module in the "WidupDimmer" property category. Its signal initialiser
 * creates an ungrouped status signal and an ungrouped dimmer signal. It then creates one GroupLoad
 * group property named "Load" and attaches four measurement signals to it. The factory and
 * constructor only forward id and temp to BaseWidup.
 */
using FENTATIA.Model.Common;
using FENTATIA.Model.Core.Modules;
using FENTATIA.ObjectModel.ModbusDriverEditor.Common;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;

namespace FENTATIA.Model.Core.Modules.Widup
{
    internal class PNSHJWD200WE115 : BaseWidup
    {
        public static PNSHJWD200WE115 GetInstance(int? id, bool? temp)
        {
            return new PNSHJWD200WE115(id, temp);
        }

        public PNSHJWD200WE115(int? id, bool? temp)
            : base(id, temp)
        {
        }

        protected override void OnInitModule()
        {
            PartNumber = "SHJWD200WE115";
            Family = ElementFamilies.Module__Wireless;
            NetFamily = NetworkFamilies.WiDupline;

        }

        protected override void OnInitProperties()
        {
            ModuleHelper.CreateModuleProperties(this, ObjectTypes.ObjEnum.SHJWD200WE115, "StatusWidupDevice", "WidupDimmer", null, null);
        }

        protected override void OnInitGroupAndSignals(bool? temp)
        {
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SHJWD200WE115Status, null, null);
            // The dimmer signal receives the string produced by ToString on
            // TasmotaEnum.DimmerSmart in the slot where push-button modules pass "StdPush". It has
            // no group, so it is created even if the group below fails.
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SHJWD200WE115DimmerDef, TasmotaEnum.DimmerSmart.ToString(), null);
            // The group returned here becomes the last argument of each measurement signal below,
            // so it has to be created before them.
            var TasGrpHwp = ModuleHelper.CreateGroupProperty(this, this, temp,
                ObjectTypes.ObjEnum.GroupLoad, "Load", 0, 1,
                     FENTATIA.ObjectModel.ModbusDriverEditor.Common.GroupType.Normal, 0);
            // Four measurement signals hang on the load group here, compared with seven on the
            // relay modules. If no group is returned, all four are skipped.
            if (TasGrpHwp != null)
            {
                ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SHJWD200WE115DctkWhl1Def, null, TasGrpHwp);
                ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SHJWD200WE115DctkWl1Def, null, TasGrpHwp);
                ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SHJWD200WE115DctVl1nDef, null, TasGrpHwp);
                ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SHJWD200WE115DctAl1Def, null, TasGrpHwp);
            }
        }

    }
}
