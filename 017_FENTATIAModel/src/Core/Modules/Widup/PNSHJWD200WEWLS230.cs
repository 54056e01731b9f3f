/*
 * Defines one WiDupline wireless dimmer model on BaseWidup. It has the same shape as
 * PNSHJWD200WEBLS230 and differs only in the part number and the SHJWD200WEWLS230 enum members.
 * The factory and constructor forward id and temp unchanged. The overrides set the identity
 * fields, request properties under the status and dimmer string keys, and create signals. Status,
 * dimmer and two push-button signals always go on the module. Four further signals are added only
 * when a Load group is actually returned.
 */
using FENTATIA.Model.Common;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;
using FENTATIA.ObjectModel.ModbusDriverEditor.Common;
using Props = FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes;

namespace FENTATIA.Model.Core.Modules.Widup
{
    class PNSHJWD200WEWLS230 : BaseWidup
    {
        /// <summary>
        /// Returns a fresh object on each call, identical to calling the constructor directly.
        /// </summary>
        public static PNSHJWD200WEWLS230 GetInstance(int? id, bool? temp)
        {
            return new PNSHJWD200WEWLS230(id, temp);
        }

        public PNSHJWD200WEWLS230(int? id, bool? temp) : base(id, temp)
        {
        }

        protected override void OnInitModule()
        {
            // The value equals the enum member name passed to CreateModuleProperties below.
            PartNumber = "SHJWD200WEWLS230";
            Family = ElementFamilies.Module__Wireless;
            NetFamily = NetworkFamilies.WiDupline;
        }

        protected override void OnInitProperties()
        {
            // Uses the same StatusWidupDevice and WidupDimmer keys as the other dimmer model, so
            // both get properties from identical keys.
            ModuleHelper.CreateModuleProperties(this, Props.ObjEnum.SHJWD200WEWLS230, "StatusWidupDevice", "WidupDimmer");
        }

        protected override void OnInitGroupAndSignals(bool? temp)
        {
            //Streams
            ModuleHelper.CreateModuleSignal(this, temp, FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.SHJWD200WEWLS230Status);
            // The dimmer signal uses the DimmerSmart key, and both push-button inputs use StdPush;
            // the status signal before them takes no key.
            ModuleHelper.CreateModuleSignal(this, temp, FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.SHJWD200WEWLS230DimmerDef, "DimmerSmart");
            ModuleHelper.CreateModuleSignal(this, temp, FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.SHJWD200WEWLS230PushButtonIn1, "StdPush");
            ModuleHelper.CreateModuleSignal(this, temp, FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.SHJWD200WEWLS230PushButtonIn2, "StdPush");
            //Groups
            Groups.IGroup loadGroup = ModuleHelper.CreateGroupProperty(this, this, temp,
                Props.ObjEnum.GroupLoad,
                "Load", 0, 1, GroupType.Load);
            // A null group means the module is left with just its four direct signals and none of
            // the load signals.
            if (loadGroup != null)
            {
                //Streams
                ModuleHelper.CreateModuleSignal(this, temp, Props.ObjEnum.SHJWD200WEWLS230DctkWhl1Def, null, loadGroup);
                // Each load signal passes null for the key and loadGroup as the final argument,
                // unlike the module-level calls above.
                ModuleHelper.CreateModuleSignal(this, temp, Props.ObjEnum.SHJWD200WEWLS230DctkWl1Def, null, loadGroup);
                ModuleHelper.CreateModuleSignal(this, temp, Props.ObjEnum.SHJWD200WEWLS230DctVl1nDef, null, loadGroup);
                ModuleHelper.CreateModuleSignal(this, temp, Props.ObjEnum.SHJWD200WEWLS230DctAl1Def, null, loadGroup);
            }
        }
    }
}
