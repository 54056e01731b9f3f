using System;
using System.Collections.Generic;
using FENTATIA.Model.Interfaces;

namespace FENTATIA.Model.Core.Requests
{
    /// <summary>
    /// The answer to a counter reset: the bus frames the module wants sent, in order. The module
    /// that executes the request adds them; ResponseManager sends them. A response without frames
    /// (the signal matched no input of the module) sends nothing.
    /// </summary>
    public abstract class RawPacketsResponse : IResponse
    {
        private readonly List<byte[]> _packets = new List<byte[]>();

        protected RawPacketsResponse(SignalRequest request)
        {
            if (request == null)
                throw new ArgumentNullException(nameof(request));
            SignalId = request.SignalId;
        }

        /// <summary>
        /// The signal the request was about.
        /// </summary>
        public int? SignalId { get; private set; }

        public IReadOnlyList<byte[]> Packets => _packets;

        protected void AddPacket(byte[] packet)
        {
            _packets.Add(packet);
        }

        protected static byte ToByte(int value, string name)
        {
            if (value < byte.MinValue || value > byte.MaxValue)
                throw new ArgumentOutOfRangeException(name, value, "A frame byte must be 0 to 255");
            return (byte)value;
        }
    }

    /// <summary>
    /// Smart-Dupline frames: five bytes each (module address, secondary address or data register,
    /// index, two data bytes).
    /// </summary>
    public class DuplineResetCounterRawPacketsResponse : RawPacketsResponse
    {
        public DuplineResetCounterRawPacketsResponse(DuplineResetCounterRawPacketsRequest request) : base(request)
        {
        }

        public void AddSmartDuplineWriteCommand(int moduleAddress, int secondaryAddress, int index, int dataHigh, int dataLow)
        {
            AddPacket(new[]
            {
                ToByte(moduleAddress, nameof(moduleAddress)),
                ToByte(secondaryAddress, nameof(secondaryAddress)),
                ToByte(index, nameof(index)),
                ToByte(dataHigh, nameof(dataHigh)),
                ToByte(dataLow, nameof(dataLow))
            });
        }
    }

    /// <summary>
    /// Wireless (WiDup) frames: the submaster or wireless subnet, the command code, then the
    /// command's parameters.
    /// </summary>
    public class WiDupResetCounterRawPacketResponse : RawPacketsResponse
    {
        public WiDupResetCounterRawPacketResponse(SignalRequest request) : base(request)
        {
        }

        public void AddWiDupWriteCommand(byte SubMaster, byte commandCode, params byte[] parameters)
        {
            var packet = new byte[2 + (parameters == null ? 0 : parameters.Length)];
            packet[0] = SubMaster;
            packet[1] = commandCode;
            if (parameters != null)
                Array.Copy(parameters, 0, packet, 2, parameters.Length);
            AddPacket(packet);
        }
    }

    /// <summary>
    /// Frames for the smart wireless modules (WiDup V2).
    /// </summary>
    public class WiDupResetCounterSmartRawPacketResponse : WiDupResetCounterRawPacketResponse
    {
        public WiDupResetCounterSmartRawPacketResponse(WiDupResetCounterSmartRawPacketRequest request) : base(request)
        {
        }

        /// <summary>
        /// The counter reset of the SHJWINS04 input modules: the channel is one bit per input
        /// (1, 2, 4, 8) and the module identifies itself by type family and subfamily plus
        /// firmware revision.
        /// </summary>
        public void ResetSHJWINS04xxx(byte wirelessSubnetId, byte commandCode, byte moduleAddress, byte channel,
            byte typeFamily, byte subFamilyAndRevision)
        {
            AddWiDupWriteCommand(wirelessSubnetId, commandCode, moduleAddress, channel, typeFamily, subFamilyAndRevision);
        }
    }

    /// <summary>
    /// A Modbus reset: zeros written to ModbusWords registers from StartAddress of the module.
    /// </summary>
    public class ModbusResetCounterFrameResponse : IResponse
    {
        public ModbusResetCounterFrameResponse(ModbusResetCounterFrameRequest request)
        {
            if (request == null)
                throw new ArgumentNullException(nameof(request));
            SignalId = request.SignalId;
            StartAddress = request.StartAddress;
            ModbusWords = request.ModbusWords;
        }

        public int? SignalId { get; private set; }

        public ushort StartAddress { get; private set; }

        public int ModbusWords { get; private set; }
    }
}
