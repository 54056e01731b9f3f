/*
 * Defines one WiDupline wireless input model on BaseWidup, with the same layout as PNSHJWINS04115
 * apart from its part number and SHJWINS04230 enum members. The factory and constructor forward id
 * and temp unchanged. The overrides set the identity fields and request properties under the
 * status and input keys. They then put a status signal and four counter/switch/push inputs
 * directly on the module. No group is created, so every signal belongs to the module itself.
 */
using FENTATIA.Model.Common;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;
using FENTATIA.ObjectModel.ModbusDriverEditor.Common;
using Props = FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes;

namespace FENTATIA.Model.Core.Modules.Widup
{
    class PNSHJWINS04230 : BaseWidup
    {
        /// <summary>
        /// Returns a fresh object per call, equivalent to the constructor.
        /// </summary>
        public static PNSHJWINS04230 GetInstance(int? id, bool? temp)
        {
            return new PNSHJWINS04230(id, temp);
        }

        public PNSHJWINS04230(int? id, bool? temp) : base(id, temp)
        {
        }

        protected override void OnInitModule()
        {
            // The same string names the enum member used for properties below.
            PartNumber = "SHJWINS04230";
            Family = ElementFamilies.Module__Wireless;
            NetFamily = NetworkFamilies.WiDupline;
        }

        protected override void OnInitProperties()
        {
            // Uses the WidupInput key shared with the other input model.
            ModuleHelper.CreateModuleProperties(this, Props.ObjEnum.SHJWINS04230, "StatusWidupDevice", "WidupInput");
        }

        protected override void OnInitGroupAndSignals(bool? temp)
        {
            //Streams
            ModuleHelper.CreateModuleSignal(this, temp, FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.SHJWINS04230Status);
            // Each of the four inputs takes the StdCounterSwitchPush key, and the enum member
            // alone tells In1 through In4 apart.
            ModuleHelper.CreateModuleSignal(this, temp, FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.SHJWINS04230CounterSwitchPushButtonIn1, "StdCounterSwitchPush");
            ModuleHelper.CreateModuleSignal(this, temp, FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.SHJWINS04230CounterSwitchPushButtonIn2, "StdCounterSwitchPush");
            ModuleHelper.CreateModuleSignal(this, temp, FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.SHJWINS04230CounterSwitchPushButtonIn3, "StdCounterSwitchPush");
            ModuleHelper.CreateModuleSignal(this, temp, FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.SHJWINS04230CounterSwitchPushButtonIn4, "StdCounterSwitchPush");
        }
    }
}
