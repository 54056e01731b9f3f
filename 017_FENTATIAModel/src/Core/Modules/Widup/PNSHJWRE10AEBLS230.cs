/*
 * Defines one WiDupline wireless relay model on BaseWidup. It extends the PNSHJWRE10AE layout with
 * two push-button inputs. Construction forwards id and temp to the base. The overrides set the
 * identity fields and request properties under the status and relay keys. Status and output
 * signals always go on the module. The seven load signals and both push-button signals are created
 * together inside the Load group branch. As a result, the push buttons exist only when a group is
 * returned.
 */
using FENTATIA.Model.Common;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;
using FENTATIA.ObjectModel.ModbusDriverEditor.Common;
using Props = FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes;

namespace FENTATIA.Model.Core.Modules.Widup
{
    class PNSHJWRE10AEBLS230 : BaseWidup
    {
        /// <summary>
        /// Creates a fresh instance per call, equivalent to the constructor.
        /// </summary>
        public static PNSHJWRE10AEBLS230 GetInstance(int? id, bool? temp)
        {
            return new PNSHJWRE10AEBLS230(id, temp);
        }

        public PNSHJWRE10AEBLS230(int? id, bool? temp) : base(id, temp)
        {
        }

        protected override void OnInitModule()
        {
            // Matches the enum member name used for properties below.
            PartNumber = "SHJWRE10AEBLS230";
            Family = ElementFamilies.Module__Wireless;
            NetFamily = NetworkFamilies.WiDupline;
        }

        protected override void OnInitProperties()
        {
            // Uses the same relay and status keys as PNSHJWRE10AE115 and PNSHJWRE10AE230.
            ModuleHelper.CreateModuleProperties(this, Props.ObjEnum.SHJWRE10AEBLS230, "StatusWidupDevice", "WidupRelay");
        }

        protected override void OnInitGroupAndSignals(bool? temp)
        {
            //Streams
            ModuleHelper.CreateModuleSignal(this, temp, FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.SHJWRE10AEBLS230Status);
            // The output signal, like the status signal, is created without a string key.
            ModuleHelper.CreateModuleSignal(this, temp, FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.SHJWRE10AEBLS230DigOutReleDef);
            //Groups
            Groups.IGroup loadGroup = ModuleHelper.CreateGroupProperty(this, this, temp,
                Props.ObjEnum.GroupLoad,
                "Load", 0, 1, GroupType.Load);
            // Everything from here on, including the push buttons, is skipped when no group is
            // returned.
            if (loadGroup != null)
            {
                // The first seven calls mirror the other SHJWRE10AE models, each passing a null
                // key and loadGroup last.
                ModuleHelper.CreateModuleSignal(this, temp, Props.ObjEnum.SHJWRE10AEBLS230DctkWhl1Def, null, loadGroup);
                ModuleHelper.CreateModuleSignal(this, temp, Props.ObjEnum.SHJWRE10AEBLS230DctkWl1Def, null, loadGroup);
                ModuleHelper.CreateModuleSignal(this, temp, Props.ObjEnum.SHJWRE10AEBLS230DctkVAl1Def, null, loadGroup);
                ModuleHelper.CreateModuleSignal(this, temp, Props.ObjEnum.SHJWRE10AEBLS230Dctkvarl1Def, null, loadGroup);
                ModuleHelper.CreateModuleSignal(this, temp, Props.ObjEnum.SHJWRE10AEBLS230DctVl1nDef, null, loadGroup);
                ModuleHelper.CreateModuleSignal(this, temp, Props.ObjEnum.SHJWRE10AEBLS230DctAl1Def, null, loadGroup);
                ModuleHelper.CreateModuleSignal(this, temp, Props.ObjEnum.SHJWRE10AEBLS230DctPFl1Def, null, loadGroup);
                // These push-button signals pass StdPush in the key position, as the dimmer models
                // do, and pass no group. Even so, they are still made only inside the non-null
                // branch, so they vanish along with the load signals when the group is null.
                ModuleHelper.CreateModuleSignal(this, temp, Props.ObjEnum.SHJWRE10AEBLS230PushButtonIn1, "StdPush");
                ModuleHelper.CreateModuleSignal(this, temp, Props.ObjEnum.SHJWRE10AEBLS230PushButtonIn2, "StdPush");
            }


        }
    }
}
