/*
 * Describes a WiDupline push-button module with four inputs. GetInstance and the constructor only
 * forward id and temp to BaseWidup. The overridden initialisers set the part number and both
 * families, create properties tagged "WidupPushButton", and then add a status signal followed by
 * the four input signals.
 */
using FENTATIA.Model.Common;
using FENTATIA.Model.Core.Modules;
using FENTATIA.ObjectModel.ModbusDriverEditor.Common;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;

namespace FENTATIA.Model.Core.Modules.Widup
{
    internal class PNSHE5XWLS4 : BaseWidup
    {
        public static PNSHE5XWLS4 GetInstance(int? id, bool? temp)
        {
            return new PNSHE5XWLS4(id, temp);
        }

        public PNSHE5XWLS4(int? id, bool? temp)
            : base(id, temp)
        {
        }

        protected override void OnInitModule()
        {
            PartNumber = "SHE5XWLS4";
            Family = ElementFamilies.Module__Wireless;
            NetFamily = NetworkFamilies.WiDupline;

        }

        protected override void OnInitProperties()
        {
            ModuleHelper.CreateModuleProperties(this, ObjectTypes.ObjEnum.SHE5XWLS4, "StatusWidupDevice", "WidupPushButton", null, null);
        }

        protected override void OnInitGroupAndSignals(bool? temp)
        {
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SHE5XWLS4Status, null, null);
            // Each input from In1 to In4 passes the same "StdPush" string, where the status signal
            // passes null. No signal is given a group.
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SHE5XWLS4PushButtonIn1, "StdPush", null);
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SHE5XWLS4PushButtonIn2, "StdPush", null);
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SHE5XWLS4PushButtonIn3, "StdPush", null);
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SHE5XWLS4PushButtonIn4, "StdPush", null);

        }

    }
}
