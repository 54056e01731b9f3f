/*
 * Builds the Modbus configuration as an XML string from the current installation and the Modbus
 * managers. Init first assembles the master side: one interface per TCP/IP connection, each with
 * its devices, variables, remote variables and shared frames. It then adds RTU bridge frames and
 * an optional DCT interface, builds slave interfaces from document settings, and turns the slave
 * manager's input and holding registers into local objects. The finished ModbusRoot is serialized
 * once, at the end of Init, into _stringRoot. GetDocument only returns that cached text, so Init
 * has to run first or the document is empty.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

using Newtonsoft.Json;

using FENTATIA.Model.Common;
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Core.Modules;
using FENTATIA.Model.Core.Modules.Dct;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Management.Modbus.Master;
using FENTATIA.Model.Management.Modbus.Master.Connections;
using FENTATIA.Model.Management.Modbus.Slave;
using FENTATIA.Model.Management.Modbus.Slave.MemoryMaps;
using FENTATIA.Model.Options;
using FENTATIA.Model.PredefinedFunctions;

namespace FENTATIA.Model.Serializations.ModbusConfiguration
{
    #region Serializer

    /// <summary>
    /// Produces the Modbus configuration document; all of the work happens in Init, and GetDocument
    /// only hands back the text Init cached.
    /// </summary>
    public class ModbusSerializer : Serializer<MSTags>
    {
        #region Fields

        /// <summary>
        /// Recreated at the start of every Init; PopulateMap adds local objects to it, so it must
        /// exist before the register loops run.
        /// </summary>
        private ModbusRoot _root;

        /// <summary>
        /// XML produced by the last Init; empty until Init completes, so GetDocument called earlier
        /// returns an empty builder.
        /// </summary>
        private string _stringRoot;

        #endregion Fields

        #region Properties

        #region Serializer

        /// <summary>
        /// Slave manager singleton; supplies the input and holding register lists read at the end
        /// of Init and receives the token sent from PopulateMap.
        /// </summary>
        private ModbusSlaveManager ModbusManager
        {
            get { return ModbusSlaveManager.Instance; }
        }

        #endregion Serializer

        #endregion Properties

        #region Constructor

        public ModbusSerializer() : base()
        {
            _stringRoot = string.Empty;
        }

        #endregion Constructor

        #region Methods

        #region Serializer

        /// <summary>
        /// Rebuilds the whole root from scratch in a fixed order: TCP master interfaces, RTU shared
        /// frames, the DCT interface, the master assignment, slave interfaces, local objects and
        /// finally serialization, which must stay last so the cached string sees every addition.
        /// </summary>
        public override void Init(FENTATIA.Model.Installation.Installation inst)
        {
            _root = new ModbusRoot();

            #region Master

            Master master = new Master();

            // If the result is not a GetConnectionsResponse, the cast yields null and no TCP/IP
            // master interface is built, but the rest of Init still runs.
            GetConnectionsResponse response = ModbusTcpIpConnectionManager.Instance.ProcessToken(Management.Modbus.Master.Connections.TokenFactory.GetConnectionsRequest()) as GetConnectionsResponse;

            if (response != null)
            {
                foreach (var item in response.ModbusTcpIpConnections)
                {
                    // Created per connection, so frames are de-duplicated only within one TCP
                    // interface; two connections can each carry the same frame.
                    Dictionary<int, SharedFrame> commonModbusFrames = new Dictionary<int, SharedFrame>();

                    MasterInterface tcpMaster = new MasterInterface();
                    // Any word order other than LSW maps to high_first; for example, LSW becomes
                    // low_first and every other value becomes high_first.
                    MasterConnectionData connectionData = new MasterConnectionData()
                    {
                        Id = item.ConnectionUId,
                        Type = MSConfigurationsTags.tcp_ip.ToString(),
                        IpAddress = item.IpAddress,
                        Port = item.IpPort,
                        Name = item.Name,
                        RequestInterval = item.RequestInterval,
                        ResponseTimeout = item.ResponseTimeout,
                        ResponseWordOrder = (item.ResponseWordOrder != WordOrder.LSW) ? MSConfigurationsTags.high_first.ToString() : MSConfigurationsTags.low_first.ToString()
                    };

                    tcpMaster.MasterConnectionData = connectionData;
                    // The connection's installation uid leads to its master module, whose network
                    // lists the devices to export for this connection.
                    ModuleSubMasterTcpIpMaster module = Installation[item.InstallationUId] as ModuleSubMasterTcpIpMaster;

                    foreach (Interfaces.IModule m in module.GetNetwork().GetModules())
                    {
                        // Only modules in the ModbusTCP network family become master devices;
                        // modules of any other family on the same network are skipped.
                        if (m.NetFamily == NetworkFamilies.ModbusTCP)
                        {
                            OptionVmoduleModbus virtualModuleModbusOptions = m.Properties[OptionFamilies.Module_VmoduleModbus] as OptionVmoduleModbus;

                            MasterDevice device = new MasterDevice();
                            device.InstrumentId = m.UId;
                            // Display names and variable names are Base64-encoded throughout the
                            // document, while ids and numeric fields are written as they are.
                            device.DisplayName = m.Name.ToBase64String();
                            device.ModbusAddress = virtualModuleModbusOptions.VirtualAddress;
                            device.LocationId = m.CurrentLocation.UId;
                            device.PartNumber = m.PartNumber;
                            device.PartNumberDisplay = m.PartNumberDisplay;
                            device.ProtocolId = m.GetProtocolId();
                            device.PortId = m.GetPortId();

                            // get input and output signals
                            foreach (Interfaces.ISignal signal in m.ProvidedSignals.Keys.SelectMany(key => m.ProvidedSignals[key]).Where(k => k.Direction == SignalDirections.Input || k.Direction == SignalDirections.Output))
                            {
                                // Only signals used at least once are exported; signals with a
                                // UsedTimes of zero produce no variable.
                                if (signal.UsedTimes > 0)
                                {
                                    var masterDeviceVar = new MasterDeviceVar();
                                    masterDeviceVar.SignalId = signal.UId;
                                    // SingleOrDefault returns null when no option of this family
                                    // exists and throws when more than one does.
                                    var optionModbus = signal.OptionsForCurrentWorkMode.SingleOrDefault(o => o.OptionFamily == OptionFamilies.Signal_ModbusRegisterAddressInfo) as OptionModbusRegisterAddressInfoSignal;

                                    // Without the register option or analog info, the variable is
                                    // still added below with only its SignalId set.
                                    if (optionModbus != null && signal.AnalogInfo != null)
                                    {
                                        masterDeviceVar.Name = signal.AnalogInfo.VarName.ToBase64String();
                                        masterDeviceVar.FunctionCode = (int)optionModbus.FunctionCode;
                                        masterDeviceVar.RegisterAddress = optionModbus.AssignedRegisterAddress;
                                        masterDeviceVar.NumWords = optionModbus.NumOfWords;
                                        masterDeviceVar.ObjectType = Utils.DataTypeVirtualModuleFromString(optionModbus.DataType).ToString();

                                        if (!string.IsNullOrEmpty(signal.AnalogInfo.InvalidValue))
                                        {
                                            int invalidValue;
                                            // A failed parse leaves invalidValue at 0, so a
                                            // non-numeric text becomes 0 and "-1" becomes -1.
                                            int.TryParse(signal.AnalogInfo.InvalidValue, out invalidValue);
                                            masterDeviceVar.InvalidValue = invalidValue;
                                        }
                                        else
                                        {
                                            masterDeviceVar.InvalidValue = null;
                                        }
                                    }
                                    // Every used input or output signal is added here, whether or
                                    // not its Modbus fields were filled above.
                                    device.AddVar(masterDeviceVar);
                                }
                            }

                            tcpMaster.AddMasterDevice(device);
                        }
                    }

                    // Remote Modbus Variable
                    var remoteModbusVariables = Installation.AllFunctions.Where(f => f.PartNumber.Equals("FN__RemoteModbusVariable001"));
                    // These functions are selected by part number across the whole installation
                    // with no connection filter, so every TCP interface receives the same remote
                    // variables.
                    foreach (var item2 in remoteModbusVariables.ToList())
                    {
                        RemoteVar remoteVar = new RemoteVar();
                        FnRemoteModbusVariable001 predefinedFunction = PredefinedFunctionHelper.GetAsPredefinedFunction(item2 as Function) as FnRemoteModbusVariable001;
                        remoteVar.Name = predefinedFunction.RawFunction.Name.ToBase64String();
                        // The function's device id property becomes the remote slave id, read from
                        // its current value like the other fields.
                        remoteVar.SlaveId = predefinedFunction.Property.DeviceId.CurrentValue;
                        remoteVar.FunctionCode = predefinedFunction.Property.FunctionCode.CurrentValue;
                        remoteVar.RegisterAddress = predefinedFunction.Property.Address.CurrentValue;
                        remoteVar.NumWords = predefinedFunction.Property.NumWord.CurrentValue;
                        remoteVar.ObjectType = predefinedFunction.Property.SelectedObjectType.ToString();
                        remoteVar.SignalId = item2.UId;
                        // Remote variables never carry an invalid value.
                        remoteVar.InvalidValue = null;
                        tcpMaster.AddRemoteVar(remoteVar);
                    }

                    // Modbus Output Bridge
                    var modbusOutputBridgeFunctions = Installation.AllFunctions.Where(f => f.PartNumber.Equals("FN__ModbusTcpOutputBridge001"));
                    foreach (var item2 in modbusOutputBridgeFunctions.ToList())
                    {
                        FnModbusTcpOutputBridge001 predefinedFunction = PredefinedFunctionHelper.GetAsPredefinedFunction(item2 as Function) as FnModbusTcpOutputBridge001;

                        if (Installation[predefinedFunction.FrameConfigurator.SelectedModuleId].UId == module.UId)
                        {
                            // The On and Off frame lists are merged, and the join against the
                            // global frame list turns each referenced frame id into its full
                            // definition.
                            var obsFrameListOn = predefinedFunction.FrameConfigurator.ObsFrameListOn.ToList();
                            obsFrameListOn.AddRange(predefinedFunction.FrameConfigurator.ObsFrameListOff.ToList());

                            var frames = from fxFrame in obsFrameListOn
                                         join frame in ModbusAddressHelper.ModbusFrames on fxFrame.ModbusFrameId equals frame.FrameId
                                         select frame;
                            foreach (var kvp in frames)
                            {
                                var sharedFrame = new SharedFrame() { DisplayName = kvp.FriendlyName, FrameId = kvp.FrameId };
                                foreach (var item3 in kvp.ModbusFrameCommands)
                                {
                                    // Commands are copied with their ordinal as the index, so
                                    // their order survives in the document.
                                    sharedFrame.AddSharedFrameCommand(new SharedFrameCommand() { Data = item3.Content, Format = item3.DataFormat, Index = item3.Ordinal });
                                }
                                // A frame referenced several times, by both lists or by several
                                // functions, is kept once, and the first copy wins.
                                if (!commonModbusFrames.ContainsKey(kvp.FrameId))
                                {
                                    commonModbusFrames.Add(kvp.FrameId, sharedFrame);
                                }
                            }
                        }
                    }

                    // Shared frames are attached only after all devices and remote variables of
                    // this interface.
                    foreach (var item2 in commonModbusFrames.Values)
                    {
                        tcpMaster.AddSharedFrame(item2);
                    }

                    master.AddMasterInterface(tcpMaster);
                }
            }

            // RTU output bridge frames are gathered at master level, across all such functions
            // with no module filter, and de-duplicated by frame id the same way as the TCP frames.
            Dictionary<int, SharedFrame> commonRtuModbusFrames = new Dictionary<int, SharedFrame>();

            // Modbus Output Bridge
            var digitalOutputFunctions = Installation.AllFunctions.Where(f => f.PartNumber.Equals("FN__ModbusOutputBridge001"));
            foreach (var item2 in digitalOutputFunctions.ToList())
            {
                FnModbusOutputBridge001 predefinedFunction = PredefinedFunctionHelper.GetAsPredefinedFunction(item2 as Function) as FnModbusOutputBridge001;

                var obsFrameListOn = predefinedFunction.FrameConfigurator.ObsFrameListOn.ToList();
                obsFrameListOn.AddRange(predefinedFunction.FrameConfigurator.ObsFrameListOff.ToList());

                var frames = from fxFrame in obsFrameListOn
                             join frame in ModbusAddressHelper.ModbusFrames on fxFrame.ModbusFrameId equals frame.FrameId
                             select frame;
                foreach (var kvp in frames)
                {
                    var sharedFrame = new SharedFrame() { DisplayName = kvp.FriendlyName, FrameId = kvp.FrameId };
                    foreach (var item3 in kvp.ModbusFrameCommands)
                    {
                        sharedFrame.AddSharedFrameCommand(new SharedFrameCommand() { Data = item3.Content, Format = item3.DataFormat, Index = item3.Ordinal });
                    }
                    if (!commonRtuModbusFrames.ContainsKey(kvp.FrameId))
                    {
                        commonRtuModbusFrames.Add(kvp.FrameId, sharedFrame);
                    }
                }
            }

            foreach (var item2 in commonRtuModbusFrames.Values)
            {
                master.AddSharedFrame(item2);
            }

            #region Dct Modbus

            // The DCT interface is considered only when the installation has DCT setup requests;
            // otherwise no module is inspected.
            var dctInstrumentsRequest = inst.DctInstrumentsSetupRequests;
            if (dctInstrumentsRequest.Any())
            {
                // Makes sure the DCT interface is added only if at least one module matched one of
                // the three checks below.
                bool hasElementDct = false;
                MasterInterface dctInterface = new MasterInterface();
                dctInterface.ConnectionType = MSConfigurationsTags.dct.ToString();

                foreach (Interfaces.IElement e in inst.InstalledElements)
                {
                    // Installed elements that are not modules are skipped.
                    Module m = e as Module;

                    if (m == null)
                        continue;

                    // The three checks are independent, so a module that carries more than one
                    // matching option family gets one instrument per match.
                    if (m.NetFamily == NetworkFamilies.ModbusRTU && m is ModuleModbusRtu && m.Properties.ContainsKey(OptionFamilies.Module_ModbusRtuConnectionOptions))
                    {
                        OptionModbusRtuConnections options = m.Properties[OptionFamilies.Module_ModbusRtuConnectionOptions] as OptionModbusRtuConnections;

                        Management.Modbus.Converter.Converter converter = null;
                        // The converter is looked up by the id stored in the connection options; a
                        // missing converter or a response of another type leaves converter null.
                        Management.Modbus.Converter.Token.Response.GetConverterResponse converterResponse = Management.Modbus.Converter.ConverterManager.Instance.ProcessToken(Management.Modbus.Converter.TokenFactory.GetConverterRequest(options.IdConverter)) as Management.Modbus.Converter.Token.Response.GetConverterResponse;
                        if (converterResponse != null && converterResponse.Converter != null)
                        {
                            converter = converterResponse.Converter;
                        }

                        hasElementDct = true;
                        InstrumentDct instrumentDct = new InstrumentDct();
                        // With a converter, the connection is its description; without one, it is
                        // the network name with underscores turned into spaces, so "Bus_1" becomes
                        // "Bus 1", and the result is Base64-encoded.
                        instrumentDct.Connection = (converter == null) ? m.GetNetwork().Name.Replace("_", " ").ToBase64String() : converter.Description.ToBase64String();
                        instrumentDct.InstrumentId = m.UId;
                        // RTU and TCP/IP instruments use the DCT base of the part number plus
                        // "_dct", whereas the V5 RTU branch below keeps the part number unchanged.
                        instrumentDct.PartNumber = m.PartNumber.GetPartNumberDctBase() + "_dct";
                        instrumentDct.PartNumberDisplay = m.PartNumberDisplay;
                        instrumentDct.ProtocolId = m.GetProtocolId();
                        instrumentDct.PortId = m.GetPortId();
                        instrumentDct.DisplayName = m.Name.ToBase64String();
                        instrumentDct.LocationId = m.CurrentLocationId;
                        // The Modbus address comes from the module's connection options, not from
                        // the virtual module options used for TCP master devices.
                        instrumentDct.ModbusAddress = options.ModbusId;
                        dctInterface.AddInstrument(instrumentDct);
                    }
                    if (m.NetFamily == NetworkFamilies.ModbusTCP && m is ModuleModbusTcpIp && m.Properties.ContainsKey(OptionFamilies.Module_ModbusTcpIpConnectionOptions))
                    {
                        OptionModbusTcpIpConnections options = m.Properties[OptionFamilies.Module_ModbusTcpIpConnectionOptions] as OptionModbusTcpIpConnections;

                        hasElementDct = true;
                        InstrumentDct instrumentDct = new InstrumentDct();
                        // The connection is host and port joined by a colon and then
                        // Base64-encoded.
                        instrumentDct.Connection = string.Format("{0}:{1}", options.IpAddress, options.Port).ToBase64String();
                        instrumentDct.InstrumentId = m.UId;
                        instrumentDct.PartNumber = m.PartNumber.GetPartNumberDctBase() + "_dct";
                        instrumentDct.PartNumberDisplay = m.PartNumberDisplay;
                        instrumentDct.ProtocolId = m.GetProtocolId();
                        instrumentDct.PortId = m.GetPortId();
                        instrumentDct.DisplayName = m.Name.ToBase64String();
                        instrumentDct.LocationId = m.CurrentLocationId;
                        instrumentDct.ModbusAddress = options.ModbusId;
                        dctInterface.AddInstrument(instrumentDct);
                    }
                    if (m.NetFamily == NetworkFamilies.ModbusRTU && m is ModuleModbusRtu && m.Properties.ContainsKey(OptionFamilies.Module_ModbusV5RtuConnectionOptions))
                    {
                        OptionModbusV5RtuConnections options = m.Properties[OptionFamilies.Module_ModbusV5RtuConnectionOptions] as OptionModbusV5RtuConnections;

                        Management.Modbus.Converter.Converter converter = null;
                        Management.Modbus.Converter.Token.Response.GetConverterResponse converterResponse = Management.Modbus.Converter.ConverterManager.Instance.ProcessToken(Management.Modbus.Converter.TokenFactory.GetConverterRequest(options.IdConverter)) as Management.Modbus.Converter.Token.Response.GetConverterResponse;
                        if (converterResponse != null && converterResponse.Converter != null)
                        {
                            converter = converterResponse.Converter;
                        }

                        hasElementDct = true;
                        InstrumentDct instrumentDct = new InstrumentDct();
                        instrumentDct.Connection = (converter == null) ? m.GetNetwork().Name.Replace("_", " ").ToBase64String() : converter.Description.ToBase64String();
                        instrumentDct.InstrumentId = m.UId;
                        // V5 RTU instruments keep their own part number, without the DCT base or
                        // suffix.
                        instrumentDct.PartNumber = m.PartNumber;
                        instrumentDct.PartNumberDisplay = m.PartNumberDisplay;
                        instrumentDct.ProtocolId = m.GetProtocolId();
                        instrumentDct.PortId = m.GetPortId();
                        instrumentDct.DisplayName = m.Name.ToBase64String();
                        instrumentDct.LocationId = m.CurrentLocationId;
                        instrumentDct.ModbusAddress = options.ModbusId;
                        dctInterface.AddInstrument(instrumentDct);
                    }
                }

                if (hasElementDct)
                {
                    master.AddMasterInterface(dctInterface);
                }
            }
            #endregion

            // Assigned only after every master interface and shared frame has been added.
            _root.Master = master;

            #endregion

            #region Slave

            Slave slave = new Slave();

            // A TCP/IP slave interface exists only when the document enables it; it has no serial
            // port and listens on the document's TCP port.
            if (Installation.Document.IsModbusTcpIpEnabled)
            {
                SlaveInterface slaveInterface = new SlaveInterface();
                slaveInterface.SerialPort = null;
                slaveInterface.ConnectionType = MSConfigurationsTags.tcp_ip.ToString();
                slaveInterface.LocalTCPPort = Installation.Document.PortTCP;
                // A false inversion flag gives low_first and true gives high_first, so the slave
                // default is the reverse of the master mapping, where anything but LSW gives
                // high_first.
                slaveInterface.ModbusResponseWordOrder = Installation.Document.IsDataModbusInvertedEnabled == false ? MSConfigurationsTags.low_first.ToString() : MSConfigurationsTags.high_first.ToString();
                // The connection limit is fixed and does not come from the document.
                slaveInterface.MaxNumConnections = 32;
                slave.AddSlaveInterface(slaveInterface);
            }

            if (Installation.Document.IsModbusRTUEnabled)
            {
                SlaveInterface rtuInterface = new SlaveInterface();
                rtuInterface.ConnectionType = MSConfigurationsTags.serial.ToString();
                rtuInterface.ModbusResponseWordOrder = Installation.Document.IsDataModbusRTUInvertedEnabled == false ? MSConfigurationsTags.low_first.ToString() : MSConfigurationsTags.high_first.ToString();

                // Port number, RS-485 type and 8 data bits are fixed; baud rate and stop bits are
                // converted from the document values.
                SerialPort serialPort = new SerialPort()
                {
                    Number = 1,
                    Type = MSConfigurationsTags.rs_485.ToString(),
                    Baudrate = Convert.ToInt32(Installation.Document.ModbusBaudRate),
                    NumDataBits = 8,
                    NumStopBits = Convert.ToInt32(Installation.Document.ModbusStopBit)
                };

                // Parity is matched on the exact, case-sensitive strings "None", "Even" and "Odd",
                // and any other value, including other casing, falls back to none.
                switch (Installation.Document.ModbusParity)
                {
                    case "None":
                        serialPort.Parity = MSConfigurationsTags.none.ToString();
                        break;
                    case "Even":
                        serialPort.Parity = MSConfigurationsTags.even.ToString();
                        break;
                    case "Odd":
                        serialPort.Parity = MSConfigurationsTags.odd.ToString();
                        break;
                    default:
                        serialPort.Parity = MSConfigurationsTags.none.ToString();
                        break;
                }

                rtuInterface.SerialPort = serialPort;

                slave.AddSlaveInterface(rtuInterface);
            }

            // The slave is assigned even when neither interface is enabled, giving a slave with no
            // interfaces.
            _root.Slave = slave;

            #endregion Slave

            // Input registers are processed before holding registers, so their local objects come
            // first in the root; both loops need _root, which Init created above.
            foreach (var register in ModbusManager.InputRegister)
            {
                PopulateMap(register);
            }

            foreach (var register in ModbusManager.HoldingRegister)
            {
                PopulateMap(register);
            }

            // Serialization happens once here, so changes made to the model after Init are not
            // reflected until Init runs again.
            _stringRoot = SaveToString(_root);
        }

        /// <summary>
        /// Wraps the cached XML in a new builder on each call; isInfoToolDocument does not change
        /// the output.
        /// </summary>
        public override StringBuilder GetDocument(bool isInfoToolDocument = false)
        {
            StringBuilder builder = new StringBuilder();
            builder.Append(_stringRoot);
            return builder;
        }

        /// <summary>
        /// Serializes the root with XmlSerializer into memory and returns the bytes decoded as
        /// UTF-8.
        /// </summary>
        private static string SaveToString(ModbusRoot modbusRoot)
        {
            XmlSerializer serializer = new System.Xml.Serialization.XmlSerializer(modbusRoot.GetType());
            string stringRoot = string.Empty;
            using (MemoryStream memStream = new MemoryStream())
            {
                // UTF8Encoding(false) writes no byte order mark, so the decoded string starts
                // directly with the XML.
                UTF8Encoding encoding = new UTF8Encoding(false);
                using (XmlTextWriter xw = new System.Xml.XmlTextWriter(memStream, encoding))
                {
                    serializer.Serialize(xw, modbusRoot);
                    // GetBuffer returns the whole underlying array, which can be longer than the
                    // data written, so decoding is limited to memStream.Length bytes.
                    stringRoot = System.Text.Encoding.UTF8.GetString(memStream.GetBuffer(), 0, (int)memStream.Length);
                }
            }

            return stringRoot;
        }

        /// <summary>
        /// Adds one local object to _root for a register whose content is published and available;
        /// all other registers add nothing.
        /// </summary>
        private void PopulateMap(ModbusRegister reg)
        {
            // Registers whose content is marked safe are skipped before any other check.
            if (reg.MappedContent.IsSafe)
            {
                return;
            }

            if (reg.MappedContent.IsPublished && reg.MappedContent.IsAvailable)
            {
                var localObject = new LocalObject();

                var address = reg.Address;
                // Stays 0 when the owner map has no mapped item for this content, so such a
                // register maps to offset address 0 on a virtual device.
                int inputRegisterAndHoldingRegisterRange = 0;

                // The read-input-register function code selects the input register lookup; every
                // other function code uses the holding register lookup.
                if (reg.MappedContent.FunctionCode == ModbusFunctionCode.ReadInputRegister)
                {
                    var inputRegisterAddress = reg.OwnerMap.GetMappedItemInputRegister(reg.MappedContent.GetMappedInstallationUid());
                    if (inputRegisterAddress != null)
                    {
                        inputRegisterAndHoldingRegisterRange = inputRegisterAddress.Address;
                    }
                }
                else
                {
                    var holdingRegisterAddress = reg.OwnerMap.GetMappedItemHoldingRegister(reg.MappedContent.GetMappedInstallationUid());
                    if (holdingRegisterAddress != null)
                    {
                        inputRegisterAndHoldingRegisterRange = holdingRegisterAddress.Address;
                    }
                }

                ModbusManager.ProcessToken(Management.Modbus.Slave.TokenFactory.IsVirtualElement(reg.MappedContent.GetMappedInstallationUid()));

                // For a virtual device, the module id is its virtual address and the address comes
                // from the lookup above; otherwise the document's Modbus id is used together with
                // the register's own address.
                if (reg.OwnerMap.DeviceVirtualAddress != null)
                {
                    localObject.ModuleId = reg.OwnerMap.DeviceVirtualAddress.Value;
                    localObject.Address = inputRegisterAndHoldingRegisterRange;
                }
                else
                {
                    localObject.ModuleId = Installation.Document.ModbusId;
                    localObject.Address = address;
                }

                // Adds the register-type offset: address 12 becomes 300012 as an input register
                // and 400012 under any other function code.
                if (reg.MappedContent.FunctionCode == ModbusFunctionCode.ReadInputRegister)
                {
                    localObject.Address = localObject.Address + 300000;
                }
                else
                {
                    localObject.Address = localObject.Address + 400000;
                }

                // For a signal in In_Real_Digital_Pir mode, the parameter id is replaced by a
                // related signal in movement mode; if several match, the last one wins, and if
                // none match the original id stays.
                int paramId = reg.MappedContent.GetMappedInstallationUid();
                Signal paramSignal = Installation[paramId] as Signal;
                if (paramSignal != null && paramSignal.CurrentWorkMode == SignalModalities.In_Real_Digital_Pir)
                {
                    foreach (var rel in paramSignal.RelatedSignals)
                    {
                        if (rel.CurrentWorkMode == SignalModalities.In_Real_Digital_Pir_Movment)
                            paramId = rel.UId;
                    }
                }

                localObject.ParamId = paramId;
                localObject.NumWords = reg.MappedContent.NumOfWords;
                localObject.DataType = reg.MappedContent.DataType;
                // Only ContentData carries a multiplier; other content types write an empty
                // string.
                localObject.Multiplier = (reg.MappedContent as ContentData) != null ? (reg.MappedContent as ContentData).Multiplier : string.Empty;

                _root.AddLocalObject(localObject);
            }
        }

        #endregion Serializer

        #endregion Methods
    }

    /// <summary>
    /// One command of a shared frame, written with the element names index, data and format;
    /// instances are filled from the frame's ModbusFrameCommands in Init.
    /// </summary>
    [MSTag(MSConfigurationsTags.command)]
    public class SharedFrameCommand
    {
        [XmlElement(ElementName = "index")]
        public int? Index { get; set; }

        [XmlElement(ElementName = "data")]
        public string Data { get; set; }

        [XmlElement(ElementName = "format")]
        public string Format { get; set; }
    }

    #endregion Serializer
}
