/*
 * Defines one WiDupline wireless relay model on BaseWidup, laid out like PNSHJWRE10AE115 with only
 * the part number and SHJWRE10AE230 enum members changed. Construction forwards id and temp to the
 * base class. The overrides set the identity fields and request properties under the status and
 * relay keys. They then create the status and output signals on the module, and seven load signals
 * only when a Load group is returned.
 */
using FENTATIA.Model.Common;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;
using FENTATIA.ObjectModel.ModbusDriverEditor.Common;
using Props = FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes;

namespace FENTATIA.Model.Core.Modules.Widup
{
    class PNSHJWRE10AE230 : BaseWidup
    {
        /// <summary>
        /// Returns a new object on each call with no setup beyond the constructor.
        /// </summary>
        public static PNSHJWRE10AE230 GetInstance(int? id, bool? temp)
        {
            return new PNSHJWRE10AE230(id, temp);
        }

        public PNSHJWRE10AE230(int? id, bool? temp) : base(id, temp)
        {
        }

        protected override void OnInitModule()
        {
            // Equal to the enum member name that selects the properties below.
            PartNumber = "SHJWRE10AE230";
            Family = ElementFamilies.Module__Wireless;
            NetFamily = NetworkFamilies.WiDupline;
        }

        protected override void OnInitProperties()
        {
            // WidupRelay here matches the key used by the other relay models in this folder.
            ModuleHelper.CreateModuleProperties(this, Props.ObjEnum.SHJWRE10AE230, "StatusWidupDevice", "WidupRelay");
        }

        protected override void OnInitGroupAndSignals(bool? temp)
        {
            //Streams
            ModuleHelper.CreateModuleSignal(this, temp, FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.SHJWRE10AE230Status);
            // Both module-level signals here pass no string key.
            ModuleHelper.CreateModuleSignal(this, temp, FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.SHJWRE10AE230DigOutReleDef);
            //Groups
            Groups.IGroup loadGroup = ModuleHelper.CreateGroupProperty(this, this, temp,
                Props.ObjEnum.GroupLoad,
                "Load", 0, 1, GroupType.Load);
            // If CreateGroupProperty returns null, the module is left with just the status and
            // output signals.
            if (loadGroup != null)
            {
                // These follow the same seven-signal order as PNSHJWRE10AE115, each with a null
                // key and loadGroup last.
                ModuleHelper.CreateModuleSignal(this, temp, Props.ObjEnum.SHJWRE10AE230DctkWhl1Def, null, loadGroup);
                ModuleHelper.CreateModuleSignal(this, temp, Props.ObjEnum.SHJWRE10AE230DctkWl1Def, null, loadGroup);
                ModuleHelper.CreateModuleSignal(this, temp, Props.ObjEnum.SHJWRE10AE230DctkVAl1Def, null, loadGroup);
                ModuleHelper.CreateModuleSignal(this, temp, Props.ObjEnum.SHJWRE10AE230Dctkvarl1Def, null, loadGroup);
                ModuleHelper.CreateModuleSignal(this, temp, Props.ObjEnum.SHJWRE10AE230DctVl1nDef, null, loadGroup);
                ModuleHelper.CreateModuleSignal(this, temp, Props.ObjEnum.SHJWRE10AE230DctAl1Def, null, loadGroup);
                ModuleHelper.CreateModuleSignal(this, temp, Props.ObjEnum.SHJWRE10AE230DctPFl1Def, null, loadGroup);
            }


        }
    }
}
