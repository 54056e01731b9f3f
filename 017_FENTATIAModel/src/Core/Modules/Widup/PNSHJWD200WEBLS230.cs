/*
 * Defines one WiDupline wireless dimmer model on top of BaseWidup by filling in fixed identity
 * values, a property set and its signals. GetInstance and the constructor only forward id and temp
 * to the base constructor. The three protected overrides then supply the part number and families,
 * the properties keyed by the SHJWD200WEBLS230 enum value, and the signals. Signals come in two
 * tiers: four on the module itself, then four more that go with a single Load group and are
 * created only when that group exists.
 */
using FENTATIA.Model.Common;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;
using FENTATIA.ObjectModel.ModbusDriverEditor.Common;
using Props = FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes;

namespace FENTATIA.Model.Core.Modules.Widup
{
    class PNSHJWD200WEBLS230 : BaseWidup
    {
        /// <summary>
        /// Builds a new instance on every call and does nothing beyond the constructor, so nothing
        /// is cached or shared between calls.
        /// </summary>
        public static PNSHJWD200WEBLS230 GetInstance(int? id, bool? temp)
        {
            return new PNSHJWD200WEBLS230(id, temp);
        }

        public PNSHJWD200WEBLS230(int? id, bool? temp) : base(id, temp)
        {
        }

        protected override void OnInitModule()
        {
            // The string matches the enum member name used in OnInitProperties below.
            PartNumber = "SHJWD200WEBLS230";
            Family = ElementFamilies.Module__Wireless;
            NetFamily = NetworkFamilies.WiDupline;
        }

        protected override void OnInitProperties()
        {
            // The status and dimmer string keys here are the same pair that PNSHJWD200WEWLS230
            // passes, so both dimmer models take their properties from identical keys.
            ModuleHelper.CreateModuleProperties(this, Props.ObjEnum.SHJWD200WEBLS230, "StatusWidupDevice", "WidupDimmer");
        }

        protected override void OnInitGroupAndSignals(bool? temp)
        {
            //Streams
            ModuleHelper.CreateModuleSignal(this, temp, FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.SHJWD200WEBLS230Status);
            // The second argument gives each signal a string key: DimmerSmart for the dimmer and
            // StdPush for both push-button inputs, while the status signal above passes none.
            ModuleHelper.CreateModuleSignal(this, temp, FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.SHJWD200WEBLS230DimmerDef, "DimmerSmart");
            ModuleHelper.CreateModuleSignal(this, temp, FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.SHJWD200WEBLS230PushButtonIn1, "StdPush");
            ModuleHelper.CreateModuleSignal(this, temp, FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.SHJWD200WEBLS230PushButtonIn2, "StdPush");
            //Groups
            Groups.IGroup loadGroup = ModuleHelper.CreateGroupProperty(this, this, temp,
                Props.ObjEnum.GroupLoad,
                "Load", 0, 1, GroupType.Load);
            // CreateGroupProperty may return null, and then all four load signals are skipped,
            // leaving the module with only the four signals made above.
            if (loadGroup != null)
            {
                //Streams
                ModuleHelper.CreateModuleSignal(this, temp, Props.ObjEnum.SHJWD200WEBLS230DctkWhl1Def, null, loadGroup);
                // Like the line above, these pass null where the module-level calls pass a string
                // key, and give loadGroup as the last argument.
                ModuleHelper.CreateModuleSignal(this, temp, Props.ObjEnum.SHJWD200WEBLS230DctkWl1Def, null, loadGroup);
                ModuleHelper.CreateModuleSignal(this, temp, Props.ObjEnum.SHJWD200WEBLS230DctVl1nDef, null, loadGroup);
                ModuleHelper.CreateModuleSignal(this, temp, Props.ObjEnum.SHJWD200WEBLS230DctAl1Def, null, loadGroup);
            }
        }
    }
}
