using FENTATIA.Model.Common;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;

namespace FENTATIA.Model.Core.Modules.Dct
{
    /// <summary>
    /// A Modbus RTU (serial) device described by a driver of the Modbus driver catalogue: the part number
    /// is the device's key there, and the device's driver groups give the module's groups and
    /// signals.
    /// </summary>
    internal class ModuleModbusRtu : Module
    {
        public static ModuleModbusRtu GetInstance(string pn, int? id, bool? temp)
        {
            return new ModuleModbusRtu(pn, id, temp);
        }

        public ModuleModbusRtu(string pn, int? id, bool? temp) : base(id, temp, pn)
        {
        }

        protected override void OnInitModule()
        {
            Family = ElementFamilies.Module__Modbus_Rtu;
            NetFamily = NetworkFamilies.ModbusRTU;
            Meter = ModbusDrivers.ModbusDrivers.Instance.GetDevice(PartNumber);
        }

        protected override void OnInitProperties()
        {
            ModuleHelper.CreateModuleProperties(this, ObjectTypes.ObjEnum.DctModuleRtu, "StatusDctDevice", "ModbusComSettings", PartNumber);
            IconPath = ObjectTypeManager.Instance.GetIconPathFromObjectEnum((int)ObjectTypes.ObjEnum.DctModuleRtu);
        }

        protected override void OnInitGroupAndSignals(bool? temp)
        {
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.DctModuleRtuStatus);
            if (Meter?.Device == null)
                return;
            foreach (var group in Meter.Device.GroupList)
                ModuleModbusHelper.BuildGroupAndSignals(group, temp, this, this, 0);
        }
    }
}
