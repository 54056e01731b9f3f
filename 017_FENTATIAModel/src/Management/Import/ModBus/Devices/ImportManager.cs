/*
 * Imports Modbus devices from a device's driver file into a reusable Device. It flattens them into
 * MappedModbusDevice rows that the caller can read, replace and validate, and creates a virtual
 * Modbus module in the installation for each published device. ImportDevice must come first: it
 * resets the state, fetches the file through a helper into the temp folder, fills _device, and
 * only then maps its devices into _listMappedModbusDevice. Validate and GenerateModule work on the
 * list the request passes, not on the stored one, and both set each register's Status as a side
 * effect.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using FENTATIA.Extensions;
using FENTATIA.Model.Common;
using FENTATIA.Model.Factories;
using FENTATIA.Model.Management.Common.Device;
using FENTATIA.Model.Management.Import.ModBus.Devices.GetDevices;
using FENTATIA.Model.Management.Import.ModBus.Devices.Mapped;
using FENTATIA.Model.Management.Import.ModBus.Devices.SerializationDevices.Sh2web24;
using FENTATIA.Model.Management.Import.ModBus.Devices.SerializationDevices.Vmuc;
using FENTATIA.Model.Management.Import.ModBus.Devices.Tokens.Request;
using FENTATIA.Model.Management.Import.ModBus.Devices.Tokens.Response;
using FENTATIA.Model.Templates;
using FENTATIA.Model.WorkSpace.Device;

namespace FENTATIA.Model.Management.Import.ModBus.Devices
{
    /// <summary>
    /// Imports the Modbus devices of a VMUC or SH2WEB24 driver file, maps them for the view,
    /// checks the mapping and creates a Modbus virtual module for each published device.
    /// </summary>
    public class ImportManager : Manager
    {
        private static readonly string[] LogTags = { "Model", "ImportManager" };

        /// <summary>
        /// One Device is reused by every import; OnReset clears it before each new file is read.
        /// </summary>
        private readonly Device _device = new Device();
        /// <summary>
        /// The rows handed out for GetListModbusDeviceRequest; an import or a
        /// SetListModbusDeviceRequest replaces the list whole, and it is never null.
        /// </summary>
        private IList<MappedModbusDevice> _listMappedModbusDevice = new List<MappedModbusDevice>();

        private ImportManager()
        {
        }

        public static ImportManager Instance { get; } = new ImportManager();

        protected override TokenResponse OnProcessToken(TokenRequest token)
        {
            switch (token)
            {
                case ImportDevicesRequest import:
                    return ImportDevice(import);
                case GetListModbusDeviceRequest list:
                    return new GetListModbusDeviceResponse(list, _listMappedModbusDevice);
                case SetListModbusDeviceRequest set:
                    // A null list is stored as empty; the response returns the stored list itself.
                    _listMappedModbusDevice = set.ListModbusDevice ?? new List<MappedModbusDevice>();
                    return new GetListModbusDeviceResponse(set, _listMappedModbusDevice);
                case ValidateModbusRequest validate:
                    // Registers in the passed list get their Status set here, Valid or Invalid.
                    var registersInError = Validate(validate.ListModbusDevice, out var txtError);
                    return new ValidateModbusResponse(validate, txtError, registersInError);
                case GenerateModuleRequest generate:
                    return GenerateModule(generate);
                default:
                    return null;
            }
        }

        protected override void OnReset()
        {
            _device.Reset();
            _listMappedModbusDevice = new List<MappedModbusDevice>();
        }

        private ImportDeviceResponse ImportDevice(ImportDevicesRequest request)
        {
            // Clearing both the device and the id counter makes every import start from nothing,
            // so a failed import leaves an empty list.
            OnReset();
            ImportUIdHelper.Instance.Reset();
            var infoDevice = request.Device;
            var pathTemp = Path.GetTempPath();
            try
            {
                bool? isEnableTcp;
                // The model name picks the file format; any other model is read through the second
                // helper.
                if (infoDevice.ModelName == ModelNames.VMUCEM)
                {
                    var file = VmucHelper.GetFileVmucToDeserialize(infoDevice, pathTemp);
                    // A fetch error goes back as the response's message, with the TCP state null.
                    if (file.Error != null)
                        return new ImportDeviceResponse(request, file.Error, null);
                    var root = DeserializationVmucHelper.GetSerializableVmucEmTcpRoot(file.FileToDeserialize);
                    DeserializationVmucHelper.SetDevice(_device, infoDevice);
                    // ConfModbusTcp is created for the device before the helper fills in its
                    // address settings.
                    _device.ConfModbusTcp = new ConfModbusTcp(_device);
                    DeserializationVmucHelper.SetConfModbusTcp(_device.ConfModbusTcp, infoDevice.IpAddress, infoDevice.HostName);
                    // A null root or map yields no devices rather than an error.
                    foreach (var meter in root?.Map?.MeterList.OfType<SerializableMeter>() ?? Enumerable.Empty<SerializableMeter>())
                    {
                        var modbusDevice = new ModbusDevice(_device);
                        DeserializationVmucHelper.SetDeviceModbus(modbusDevice, meter);
                        foreach (var variable in meter.VarList.OfType<SerializableVar>())
                        {
                            var register = new ModbusDeviceRegister();
                            DeserializationVmucHelper.SetModbusRegisters(register, variable);
                            modbusDevice.ModbusRegisters.Add(register);
                        }
                        _device.ListDevicesModbus.Add(modbusDevice);
                    }
                    // The VMUC file does not say whether Modbus TCP is enabled.
                    isEnableTcp = null;
                }
                else
                {
                    var file = Sx2web24Helper.GetFileSh2Web24ToDeserialize(infoDevice, pathTemp);
                    if (file.Error != null)
                        return new ImportDeviceResponse(request, file.Error, null);
                    var root = DeserializationSh2web24Helper.GetSerializableSh2web24TcpRoot(file.FileToDeserialize);
                    // Without a Modbus TCP connection section the file is rejected before _device
                    // is filled.
                    if (root?.ConfigInfo?.Connection?.ConnectionModbusTcp == null)
                    {
                        return new ImportDeviceResponse(request,
                            string.Format(FENTATIA.Localization.OldKeys.LogsLabels.ImportManagerModbusUnableToFindDriver.Localize(), infoDevice.IpOrHostname), null);
                    }
                    DeserializationSh2web24Helper.SetDevice(_device, infoDevice);
                    _device.ConfModbusTcp = new ConfModbusTcp(_device);
                    DeserializationSh2web24Helper.SetConfModbusTcp(_device.ConfModbusTcp, root, infoDevice.IpAddress, infoDevice.HostName);
                    isEnableTcp = _device.ConfModbusTcp.TcpEnabled;
                }

                // Mapping happens last, and the list is assigned only after every device has been
                // mapped, so an exception leaves the empty list set by OnReset.
                _listMappedModbusDevice = _device.ListDevicesModbus.Select(Map).ToList();
                return new ImportDeviceResponse(request, null, isEnableTcp);
            }
            catch (Exception ex)
            {
                _logger.AddError(ex.ToString(), LogTags, ex);
                return new ImportDeviceResponse(request,
                    string.Format(FENTATIA.Localization.OldKeys.LogsLabels.ImportManagerModbusUnableToFindDriver.Localize(), infoDevice.IpOrHostname), null);
            }
        }

        /// <summary>
        /// Each row copies the device fields plus the connection settings of the owning device;
        /// each register gets a new id from ImportUIdHelper and starts Valid.
        /// </summary>
        private static MappedModbusDevice Map(ModbusDevice modbusDevice)
        {
            var conf = modbusDevice.OwnerDevice.ConfModbusTcp;
            var mapped = new MappedModbusDevice
            {
                InternalId = modbusDevice.InternalId,
                Family = modbusDevice.Family,
                Name = modbusDevice.Name,
                VirtualAddress = modbusDevice.VirtualAddress,
                IpOrHostname = conf.IpOrHostname,
                Port = conf.Port,
                Modality = conf.Modality,
                LocationId = modbusDevice.LocationId
            };
            foreach (var register in modbusDevice.ModbusRegisters)
            {
                mapped.ModbusRegisters.Add(new MappedModbusDeviceRegister(mapped)
                {
                    // Registers share the id counter of the devices, so each row of the view has its own id.
                    InternalId = ImportUIdHelper.Instance.GetNextId(),
                    AssignedRegisterAddress = register.AssignedRegisterAddress,
                    NumOfWords = register.NumOfWords,
                    Name = register.Name,
                    SystemName = register.SystemName,
                    IsPublished = register.IsPublished,
                    FunctionCode = register.FunctionCode,
                    DataType = register.DataType,
                    MinValue = register.MinValue,
                    MaxValue = register.MaxValue,
                    Multiplier = register.Multiplier,
                    Error = register.Error,
                    MeasureUnit = register.MeasureUnit,
                    CreatHoldingRegister = register.CreateHoldingRegister,
                    IsDigital = register.IsDigital,
                    Status = FlagStatus.Valid
                });
            }
            return mapped;
        }

        /// <summary>
        /// A published register needs a name, and so does its device; the registers that fail are
        /// marked Invalid and returned.
        /// </summary>
        private static List<MappedModbusDeviceRegister> Validate(IList<MappedModbusDevice> devices, out string txtError)
        {
            // A null list counts as empty; unpublished registers always end Valid, even if they
            // have no name.
            var inError = new List<MappedModbusDeviceRegister>();
            var text = new StringBuilder();
            foreach (var device in devices ?? new List<MappedModbusDevice>())
            {
                foreach (var register in device.ModbusRegisters)
                {
                    string error = null;
                    // The device name is tested first, so a published register missing both names
                    // gets only the device error. Device "Pump" with an unnamed published register
                    // at 100 gives "Device Pump, register 100: a published register needs a name".
                    if (register.IsPublished && string.IsNullOrWhiteSpace(device.Name))
                        error = $"Device {device.VirtualAddress}: the device of a published register needs a name";
                    else if (register.IsPublished && string.IsNullOrWhiteSpace(register.Name))
                        error = $"Device {device.Name}, register {register.AssignedRegisterAddress}: a published register needs a name";

                    register.Status = error == null ? FlagStatus.Valid : FlagStatus.Invalid;
                    if (error == null)
                        continue;
                    inError.Add(register);
                    text.AppendLine(error);
                }
            }
            // One line per failing register, with the trailing newline trimmed; the text is empty
            // when every register passes.
            txtError = text.ToString().TrimEnd();
            return inError;
        }

        /// <summary>
        /// Creates a Modbus virtual module for each valid device with published registers. A device
        /// whose module cannot be created is reported in Errors with its published registers.
        /// </summary>
        private GenerateModuleResponse GenerateModule(GenerateModuleRequest request)
        {
            // If any register fails validation, nothing is created, and the validation text and
            // registers are returned.
            var inError = Validate(request.ListModbusDevice, out var errors);
            if (inError.Any())
                return new GenerateModuleResponse(request, errors, inError);

            var text = new StringBuilder();
            var installation = Installation.Installation.GetInstance();
            // Only devices whose own IsPublished is set get a module; each goes to the location
            // whose UId matches LocationId, or to the root location when none matches.
            foreach (var device in request.ListModbusDevice.Where(d => d.IsPublished))
            {
                var location = installation.AllLocations.SingleOrDefault(l => l.UId == device.LocationId) ?? installation.RootLocation;
                var module = FactoryMain.GetModule(new InstanceParameter(PartNumbersString.VMODULE_MODBUS_01, device.Name, location));
                // When the factory returns null, the device is skipped and reported, and its
                // published registers are added to the error list; the other devices still go on.
                if (module == null)
                {
                    text.AppendLine($"Device {device.Name}: no module class exists for part number {PartNumbersString.VMODULE_MODBUS_01}, the module was not created");
                    inError.AddRange(device.ModbusRegisters.Where(r => r.IsPublished));
                    continue;
                }
                // The location is set on the module before it is inserted into the installation.
                module.CurrentLocation = location;
                installation.Insert(module);
            }
            // Validation passed to reach this point, so errors now holds only the creation
            // failures, which are logged if there are any.
            errors = text.ToString().TrimEnd();
            if (!string.IsNullOrEmpty(errors))
                _logger.AddError(errors, LogTags, null);
            return new GenerateModuleResponse(request, errors, inError);
        }
    }
}
