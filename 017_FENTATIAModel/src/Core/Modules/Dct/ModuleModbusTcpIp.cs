using FENTATIA.Model.Common;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;

namespace FENTATIA.Model.Core.Modules.Dct
{
    /// <summary>
    /// A Modbus TCP/IP device described by a driver of the Modbus driver catalogue: the part number
    /// is the device's key there, and the device's driver groups give the module's groups and
    /// signals.
    /// </summary>
    internal class ModuleModbusTcpIp : Module
    {
        public static ModuleModbusTcpIp GetInstance(string pn, int? id, bool? temp)
        {
            return new ModuleModbusTcpIp(pn, id, temp);
        }

        public ModuleModbusTcpIp(string pn, int? id, bool? temp) : base(id, temp, pn)
        {
        }

        protected override void OnInitModule()
        {
            Family = ElementFamilies.Module__Modbus_TcpIp;
            NetFamily = NetworkFamilies.ModbusTCP;
            Meter = ModbusDrivers.ModbusDrivers.Instance.GetDevice(PartNumber);
        }

        protected override void OnInitProperties()
        {
            ModuleHelper.CreateModuleProperties(this, ObjectTypes.ObjEnum.DctModuleTcp, "StatusDctDevice", "ModbusComSettings", PartNumber);
            IconPath = ObjectTypeManager.Instance.GetIconPathFromObjectEnum((int)ObjectTypes.ObjEnum.DctModuleTcp);
        }

        protected override void OnInitGroupAndSignals(bool? temp)
        {
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.DctModuleTcpStatus);
            if (Meter?.Device == null)
                return;
            foreach (var group in Meter.Device.GroupList)
                ModuleModbusHelper.BuildGroupAndSignals(group, temp, this, this, 0);
        }
    }
}
