/*
 * Describes a WiDupline module with four push-button inputs plus a temperature signal. Its
 * properties use the "WidupTemperaturePushButton" string rather than "WidupPushButton".
 * GetInstance and the constructor only forward id and temp. The signal initialiser adds, in order,
 * a status signal, four "StdPush" inputs, and the temperature signal, none of them grouped.
 */
using FENTATIA.Model.Common;
using FENTATIA.Model.Core.Modules;
using FENTATIA.ObjectModel.ModbusDriverEditor.Common;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;

namespace FENTATIA.Model.Core.Modules.Widup
{
    internal class PNSHE5XWLS4BFT : BaseWidup
    {
        public static PNSHE5XWLS4BFT GetInstance(int? id, bool? temp)
        {
            return new PNSHE5XWLS4BFT(id, temp);
        }

        public PNSHE5XWLS4BFT(int? id, bool? temp)
            : base(id, temp)
        {
        }

        protected override void OnInitModule()
        {
            PartNumber = "SHE5XWLS4BFT";
            Family = ElementFamilies.Module__Wireless;
            NetFamily = NetworkFamilies.WiDupline;

        }

        protected override void OnInitProperties()
        {
            ModuleHelper.CreateModuleProperties(this, ObjectTypes.ObjEnum.SHE5XWLS4BFT, "StatusWidupDevice", "WidupTemperaturePushButton", null, null);
        }

        protected override void OnInitGroupAndSignals(bool? temp)
        {
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SHE5XWLS4BFTStatus, null, null);
            // All four inputs pass "StdPush"; the status signal above passes null instead.
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SHE5XWLS4BFTPushButtonIn1, "StdPush", null);
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SHE5XWLS4BFTPushButtonIn2, "StdPush", null);
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SHE5XWLS4BFTPushButtonIn3, "StdPush", null);
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SHE5XWLS4BFTPushButtonIn4, "StdPush", null);
            // The temperature signal is created last. Like the status signal, it passes null for
            // both the extra string and the group.
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SHE5XWLS4BFTTemperatureRangeT_40_80, null, null);

        }

    }
}
