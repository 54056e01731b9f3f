/*
 * Describes a WiDupline module in the "WidupRelay" property category whose measurement signals sit
 * under a load group. The factory and constructor only forward id and temp. The signal initialiser
 * first creates an ungrouped status signal. It then creates one GroupLoad group property named
 * "Load" and attaches seven measurement signals to it, so each of them depends on that group being
 * returned.
 */
using FENTATIA.Model.Common;
using FENTATIA.Model.Core.Modules;
using FENTATIA.ObjectModel.ModbusDriverEditor.Common;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;

namespace FENTATIA.Model.Core.Modules.Widup
{
    internal class PNSHDWEM16A230 : BaseWidup
    {
        public static PNSHDWEM16A230 GetInstance(int? id, bool? temp)
        {
            return new PNSHDWEM16A230(id, temp);
        }

        public PNSHDWEM16A230(int? id, bool? temp)
            : base(id, temp)
        {
        }

        protected override void OnInitModule()
        {
            PartNumber = "SHDWEM16A230";
            Family = ElementFamilies.Module__Wireless;
            NetFamily = NetworkFamilies.WiDupline;
        }

        protected override void OnInitProperties()
        {
            ModuleHelper.CreateModuleProperties(this, ObjectTypes.ObjEnum.SHDWEM16A230, "StatusWidupDevice", "WidupRelay", null, null);
        }

        protected override void OnInitGroupAndSignals(bool? temp)
        {
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SHDWEM16A230Status, null, null);
            // The object returned here is passed as the last argument of every measurement signal
            // below. The group must therefore exist before any of them is created.
            var TasGrpHwp = ModuleHelper.CreateGroupProperty(this, this, temp,
                ObjectTypes.ObjEnum.GroupLoad, "Load", 0, 1,
                     FENTATIA.ObjectModel.ModbusDriverEditor.Common.GroupType.Normal, 0);

            // If no group comes back, all seven measurement signals are skipped and the module
            // ends up with only its status signal.
            if (TasGrpHwp != null)
            {
                ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SHDWEM16A230DctkWhl1Def, null, TasGrpHwp);
                ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SHDWEM16A230DctkWl1Def, null, TasGrpHwp);
                ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SHDWEM16A230DctkVAl1Def, null, TasGrpHwp);
                ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SHDWEM16A230Dctkvarl1Def, null, TasGrpHwp);
                ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SHDWEM16A230DctVl1nDef, null, TasGrpHwp);
                ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SHDWEM16A230DctAl1Def, null, TasGrpHwp);
                ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SHDWEM16A230DctPFl1Def, null, TasGrpHwp);

            }

        }

    }
}
