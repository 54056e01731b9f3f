/*
 * Describes a WiDupline module with four push-button inputs and a temperature signal. Its
 * properties use the "WidupTemperaturePushButton" category, which it shares with SHE5XWLS4BFT.
 * GetInstance and the constructor only forward id and temp. The signal initialiser adds a status
 * signal, then four "StdPush" inputs, and finally the temperature signal, with no group for any of
 * them.
 */
using FENTATIA.Model.Common;
using FENTATIA.Model.Core.Modules;
using FENTATIA.ObjectModel.ModbusDriverEditor.Common;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;

namespace FENTATIA.Model.Core.Modules.Widup
{
    internal class PNSHE5XWLS4WFT : BaseWidup
    {
        public static PNSHE5XWLS4WFT GetInstance(int? id, bool? temp)
        {
            return new PNSHE5XWLS4WFT(id, temp);
        }

        public PNSHE5XWLS4WFT(int? id, bool? temp)
            : base(id, temp)
        {
        }

        protected override void OnInitModule()
        {
            PartNumber = "SHE5XWLS4WFT";
            Family = ElementFamilies.Module__Wireless;
            NetFamily = NetworkFamilies.WiDupline;

        }

        protected override void OnInitProperties()
        {
            ModuleHelper.CreateModuleProperties(this, ObjectTypes.ObjEnum.SHE5XWLS4WFT, "StatusWidupDevice", "WidupTemperaturePushButton", null, null);
        }

        protected override void OnInitGroupAndSignals(bool? temp)
        {
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SHE5XWLS4WFTStatus, null, null);
            // The four inputs share "StdPush", unlike the status signal, which passes null.
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SHE5XWLS4WFTPushButtonIn1, "StdPush", null);
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SHE5XWLS4WFTPushButtonIn2, "StdPush", null);
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SHE5XWLS4WFTPushButtonIn3, "StdPush", null);
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SHE5XWLS4WFTPushButtonIn4, "StdPush", null);
            // The temperature signal is created last and passes null for both the string and the
            // group, the same as the status signal.
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SHE5XWLS4WFTTemperatureRangeT_40_80, null, null);

        }

    }
}
