using System.Collections.Generic;
using FENTATIA.Model.Management.Modbus.Slave.MemoryMaps;
using FENTATIA.Model.Serializations;

namespace FENTATIA.Model.Management.Modbus.Slave.Tokens.Requests
{
    /// <summary>Builds the slave map of the installation, keeping what the user set.</summary>
    public class CompileModbusSlaveRequest : TokenRequest
    {
        public CompileModbusSlaveRequest(IList<ModbusRegisterInfo> registersInfo, int modbusId)
        {
            RegistersInfo = registersInfo;
            ModbusId = modbusId;
        }

        public IList<ModbusRegisterInfo> RegistersInfo { get; }

        public int ModbusId { get; }
    }

    /// <summary>Drops every map and what the user set on it, then builds the slave map again.</summary>
    public class ResetModbusSlaveRequest : CompileModbusSlaveRequest
    {
        public ResetModbusSlaveRequest(IList<ModbusRegisterInfo> registersInfo, int modbusId)
            : base(registersInfo, modbusId)
        {
        }
    }

    /// <summary>Carries the addresses and publications of a map saved by an older version into the new maps.</summary>
    public class ConvertModbusSlaveRequest : TokenRequest
    {
        public ConvertModbusSlaveRequest(
            Dictionary<int, OldModbusMapReloadTemplateModule> oldModules,
            Dictionary<int, OldModbusMapReloadTemplateFunction> oldFunctions,
            IList<ModbusRegisterInfo> registersInfo,
            IList<ModbusRegisterInfo> oldRegistersInfo)
        {
            OldModules = oldModules;
            OldFunctions = oldFunctions;
            RegistersInfo = registersInfo;
            OldRegistersInfo = oldRegistersInfo;
        }

        public Dictionary<int, OldModbusMapReloadTemplateModule> OldModules { get; }

        public Dictionary<int, OldModbusMapReloadTemplateFunction> OldFunctions { get; }

        public IList<ModbusRegisterInfo> RegistersInfo { get; }

        public IList<ModbusRegisterInfo> OldRegistersInfo { get; }
    }

    /// <summary>Asks whether the map of an installation element is published under a virtual device id.</summary>
    public class IsVirtualElementRequest : TokenRequest
    {
        public IsVirtualElementRequest(int installationUid)
        {
            InstallationUid = installationUid;
        }

        public int InstallationUid { get; }
    }

    /// <summary>Checks the registers placed by the user; each entry comes back flagged Ok or Error.</summary>
    public class ValidateModbusSlaveRequest : TokenRequest
    {
        public ValidateModbusSlaveRequest(IList<ModbusValidate> listToValidate)
        {
            ListToValidate = listToValidate;
        }

        public IList<ModbusValidate> ListToValidate { get; }
    }

    /// <summary>Stores what the user set on one register: publication, address and virtual device id.</summary>
    public class UpdateModbusRequest : TokenRequest
    {
        public UpdateModbusRequest(bool isPublished, int modbusId, int? virtualId, int address, int virtualAddress,
            bool isVirtual, ModbusRegisters? register, int mapUId, int contentUId)
        {
            IsPublished = isPublished;
            ModbusId = modbusId;
            VirtualId = virtualId;
            Address = address;
            VirtualAddress = virtualAddress;
            IsVirtual = isVirtual;
            Register = register;
            MapUId = mapUId;
            ContentUId = contentUId;
        }

        public bool IsPublished { get; }

        public int ModbusId { get; }

        public int? VirtualId { get; }

        /// <summary>Address of the register in the controller's own map.</summary>
        public int Address { get; }

        /// <summary>Address of the register inside the virtual device.</summary>
        public int VirtualAddress { get; }

        public bool IsVirtual { get; }

        /// <summary>The kind of register; null looks in both.</summary>
        public ModbusRegisters? Register { get; }

        public int MapUId { get; }

        public int ContentUId { get; }
    }
}
