/*
 * Describes a WiDupline wireless module with a status signal and four push-button inputs.
 * GetInstance and the constructor do nothing beyond forwarding id and temp to BaseWidup. The
 * overridden initialisers set the part number, element family and network family, create
 * properties tagged "WidupPushButton", and then add five signals.
 */
using FENTATIA.Model.Common;
using FENTATIA.Model.Core.Modules;
using FENTATIA.Model.Core.Groups;
using FENTATIA.ObjectModel.ModbusDriverEditor.Common;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;

namespace FENTATIA.Model.Core.Modules.Widup
{
    internal class PNSHA4XWLS4 : BaseWidup
    {
        public static PNSHA4XWLS4 GetInstance(int? id, bool? temp)
        {
            return new PNSHA4XWLS4(id, temp);
        }

        public PNSHA4XWLS4(int? id, bool? temp)
            : base(id, temp)
        {
        }

        protected override void OnInitModule()
        {
            PartNumber = "SHA4XWLS4";
            Family = ElementFamilies.Module__Wireless;
            NetFamily = NetworkFamilies.WiDupline;

        }

        protected override void OnInitProperties()
        {
            ModuleHelper.CreateModuleProperties(this, ObjectTypes.ObjEnum.SHA4XWLS4, "StatusWidupDevice", "WidupPushButton", null, null);
        }

        protected override void OnInitGroupAndSignals(bool? temp)
        {
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SHA4XWLS4Status, null, null);
            // Inputs In1 to In4 each receive the same "StdPush" string, while the status signal
            // above receives null there. None of the five signals is attached to a group.
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SHA4XWLS4PushButtonIn1, "StdPush", null);
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SHA4XWLS4PushButtonIn2, "StdPush", null);
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SHA4XWLS4PushButtonIn3, "StdPush", null);
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SHA4XWLS4PushButtonIn4, "StdPush", null);
        }

    }
}
