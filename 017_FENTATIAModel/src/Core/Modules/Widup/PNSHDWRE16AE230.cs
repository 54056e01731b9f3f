/*
 * Describes a WiDupline module in the "WidupRelay" property category with a status signal, an
 * ungrouped output signal, and measurement signals under a load group. The factory and constructor
 * only forward id and temp to BaseWidup. The signal initialiser creates the two ungrouped signals
 * first. It then builds a single GroupLoad group property named "Load" and hangs seven measurement
 * signals on the returned group.
 */
using FENTATIA.Model.Common;
using FENTATIA.Model.Core.Modules;
using FENTATIA.ObjectModel.ModbusDriverEditor.Common;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;

namespace FENTATIA.Model.Core.Modules.Widup
{
    internal class PNSHDWRE16AE230 : BaseWidup
    {
        public static PNSHDWRE16AE230 GetInstance(int? id, bool? temp)
        {
            return new PNSHDWRE16AE230(id, temp);
        }

        public PNSHDWRE16AE230(int? id, bool? temp)
            : base(id, temp)
        {
        }

        protected override void OnInitModule()
        {
            PartNumber = "SHDWRE16AE230";
            Family = ElementFamilies.Module__Wireless;
            NetFamily = NetworkFamilies.WiDupline;
        }

        protected override void OnInitProperties()
        {
            ModuleHelper.CreateModuleProperties(this, ObjectTypes.ObjEnum.SHDWRE16AE230, "StatusWidupDevice", "WidupRelay", null, null);
        }

        protected override void OnInitGroupAndSignals(bool? temp)
        {
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SHDWRE16AE230Status, null, null);
            // This output signal passes null as its group and is created before the group below.
            // It therefore exists even when no group is returned.
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SHDWRE16AE230DigOutReleDef, null, null);
            // The group returned here is the parent handed to each measurement signal that
            // follows.
            var TasGrpHwp = ModuleHelper.CreateGroupProperty(this, this, temp,
                ObjectTypes.ObjEnum.GroupLoad, "Load", 0, 1,
                     FENTATIA.ObjectModel.ModbusDriverEditor.Common.GroupType.Normal, 0);

            // A null result skips all seven grouped signals, leaving only the status and output
            // signals.
            if (TasGrpHwp != null)
            {
                ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SHDWRE16AE230DctkWhl1Def, null, TasGrpHwp);
                ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SHDWRE16AE230DctkWl1Def, null, TasGrpHwp);
                ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SHDWRE16AE230DctkVAl1Def, null, TasGrpHwp);
                ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SHDWRE16AE230Dctkvarl1Def, null, TasGrpHwp);
                ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SHDWRE16AE230DctVl1nDef, null, TasGrpHwp);
                ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SHDWRE16AE230DctAl1Def, null, TasGrpHwp);
                ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SHDWRE16AE230DctPFl1Def, null, TasGrpHwp);
            }

        }

    }
}
