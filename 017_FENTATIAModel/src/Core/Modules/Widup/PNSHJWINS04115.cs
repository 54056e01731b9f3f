/*
 * Defines one WiDupline wireless input model on BaseWidup. It has no Load group and creates every
 * signal directly on the module. Construction forwards id and temp to the base. The overrides set
 * the identity fields and request properties under the StatusWidupDevice and WidupInput keys. They
 * then create a status signal and four numbered counter/switch/push inputs that all share one
 * string key.
 */
using FENTATIA.Model.Common;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;
using FENTATIA.ObjectModel.ModbusDriverEditor.Common;
using Props = FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes;

namespace FENTATIA.Model.Core.Modules.Widup
{
    class PNSHJWINS04115 : BaseWidup
    {
        /// <summary>
        /// Builds a new instance on every call with nothing added beyond the constructor.
        /// </summary>
        public static PNSHJWINS04115 GetInstance(int? id, bool? temp)
        {
            return new PNSHJWINS04115(id, temp);
        }

        public PNSHJWINS04115(int? id, bool? temp) : base(id, temp)
        {
        }

        protected override void OnInitModule()
        {
            // Matches the enum member name used to select properties below.
            PartNumber = "SHJWINS04115";
            Family = ElementFamilies.Module__Wireless;
            NetFamily = NetworkFamilies.WiDupline;
        }

        protected override void OnInitProperties()
        {
            // WidupInput is also the key used by PNSHJWINS04230, so both input models draw on the
            // same property keys.
            ModuleHelper.CreateModuleProperties(this, Props.ObjEnum.SHJWINS04115, "StatusWidupDevice", "WidupInput");
        }

        protected override void OnInitGroupAndSignals(bool? temp)
        {
            //Streams
            ModuleHelper.CreateModuleSignal(this, temp, FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.SHJWINS04115Status);
            // All four inputs, In1 to In4, pass the same StdCounterSwitchPush key and differ only
            // in their enum member.
            ModuleHelper.CreateModuleSignal(this, temp, FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.SHJWINS04115CounterSwitchPushButtonIn1, "StdCounterSwitchPush");
            ModuleHelper.CreateModuleSignal(this, temp, FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.SHJWINS04115CounterSwitchPushButtonIn2, "StdCounterSwitchPush");
            ModuleHelper.CreateModuleSignal(this, temp, FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.SHJWINS04115CounterSwitchPushButtonIn3, "StdCounterSwitchPush");
            ModuleHelper.CreateModuleSignal(this, temp, FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.SHJWINS04115CounterSwitchPushButtonIn4, "StdCounterSwitchPush");
        }
    }
}
