/*
 * Defines one WiDupline wireless relay model on BaseWidup with the same layout as PNSHJWEM16A115,
 * changing only the part number and SHJWEM16A230 enum members. The factory and constructor forward
 * id and temp to the base. The overrides set identity fields, request properties under the status
 * and relay keys, and create signals. The status signal always sits on the module. The seven load
 * signals exist only when a Load group is returned.
 */
using FENTATIA.Model.Common;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;
using FENTATIA.ObjectModel.ModbusDriverEditor.Common;
using Props = FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes;

namespace FENTATIA.Model.Core.Modules.Widup
{
    class PNSHJWEM16A230 : BaseWidup
    {
        /// <summary>
        /// Returns a new object each time, the same as calling the constructor.
        /// </summary>
        public static PNSHJWEM16A230 GetInstance(int? id, bool? temp)
        {
            return new PNSHJWEM16A230(id, temp);
        }

        public PNSHJWEM16A230(int? id, bool? temp) : base(id, temp)
        {
        }

        protected override void OnInitModule()
        {
            // Equal to the enum member name that selects properties below.
            PartNumber = "SHJWEM16A230";
            Family = ElementFamilies.Module__Wireless;
            NetFamily = NetworkFamilies.WiDupline;
        }

        protected override void OnInitProperties()
        {
            // Shares the StatusWidupDevice and WidupRelay keys with the other relay models in this
            // folder.
            ModuleHelper.CreateModuleProperties(this, Props.ObjEnum.SHJWEM16A230, "StatusWidupDevice", "WidupRelay");
        }

        protected override void OnInitGroupAndSignals(bool? temp)
        {
            //Streams
            ModuleHelper.CreateModuleSignal(this, temp, FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.SHJWEM16A230Status);
            //Groups
            Groups.IGroup loadGroup = ModuleHelper.CreateGroupProperty(this, this, temp,
                Props.ObjEnum.GroupLoad,
                "Load", 0, 1, GroupType.Load);
            // When CreateGroupProperty yields null, none of the seven load signals is made and
            // only the status signal remains.
            if (loadGroup != null)
            {
                // These calls use a null key and pass loadGroup last, in the same order as in
                // PNSHJWEM16A115.
                ModuleHelper.CreateModuleSignal(this, temp, Props.ObjEnum.SHJWEM16A230DctkWhl1Def, null, loadGroup);
                ModuleHelper.CreateModuleSignal(this, temp, Props.ObjEnum.SHJWEM16A230DctkWl1Def, null, loadGroup);
                ModuleHelper.CreateModuleSignal(this, temp, Props.ObjEnum.SHJWEM16A230DctkVAl1Def, null, loadGroup);
                ModuleHelper.CreateModuleSignal(this, temp, Props.ObjEnum.SHJWEM16A230Dctkvarl1Def, null, loadGroup);
                ModuleHelper.CreateModuleSignal(this, temp, Props.ObjEnum.SHJWEM16A230DctVl1nDef, null, loadGroup);
                ModuleHelper.CreateModuleSignal(this, temp, Props.ObjEnum.SHJWEM16A230DctAl1Def, null, loadGroup);
                ModuleHelper.CreateModuleSignal(this, temp, Props.ObjEnum.SHJWEM16A230DctPFl1Def, null, loadGroup);
            }


        }
    }
}
