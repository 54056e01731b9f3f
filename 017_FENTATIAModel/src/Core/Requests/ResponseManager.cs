using System;
using System.Collections.Generic;
using FENTATIA.IO;
using FENTATIA.IO.RemoteCommands.RawBusAccess;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Interfaces;

namespace FENTATIA.Model.Core.Requests
{
    /// <summary>
    /// Sends what a response asks for to the controller: each bus frame of a raw-packets response
    /// as its own raw bus command, addressed to the submaster of the module's network, and a
    /// Modbus reset as zeros written to the module's registers.
    /// </summary>
    public class ResponseManager
    {
        private static readonly Lazy<ResponseManager> _instance = new Lazy<ResponseManager>(
            () => new ResponseManager(id => Installation.Installation.GetInstance()[id],
                                      command => InstallationCommunicationManager.GetInstance().SendCommand(command)));

        private readonly Func<int, Interfaces.IElement> _findElement;
        private readonly Action<IBaseCommand> _send;

        /// <summary>
        /// findElement looks an element up by id; send passes a command to the controller.
        /// </summary>
        public ResponseManager(Func<int, Interfaces.IElement> findElement, Action<IBaseCommand> send)
        {
            _findElement = findElement ?? throw new ArgumentNullException(nameof(findElement));
            _send = send ?? throw new ArgumentNullException(nameof(send));
        }

        public static ResponseManager Instance => _instance.Value;

        /// <summary>
        /// Sends the commands of the response. A null response, or one whose signal or module is
        /// no longer in the installation, sends nothing.
        /// </summary>
        public void Manage(IResponse response)
        {
            foreach (var command in GetCommands(response))
                _send(command);
        }

        /// <summary>
        /// The commands Manage sends, in order.
        /// </summary>
        public IList<IBaseCommand> GetCommands(IResponse response)
        {
            var commands = new List<IBaseCommand>();

            if (response is RawPacketsResponse raw)
            {
                var module = FindModule(raw.SignalId);
                var subMaster = module?.GetNetwork()?.SubMaster;
                if (subMaster == null)
                    return commands;

                foreach (var packet in raw.Packets)
                {
                    // The raw bus command carries one frame per subnet message, so every frame
                    // goes in a command of its own.
                    var command = new RawBusAccess_SendSmartDupline();
                    command.AddMessage(subMaster.FormattedSin, packet);
                    commands.Add(command);
                }
            }
            else if (response is ModbusResetCounterFrameResponse modbus)
            {
                var module = FindModule(modbus.SignalId);
                if (module == null)
                    return commands;

                var message = new RawBusAccess_SendModbus.ModubusMsg(module.UId) { StartAddress = modbus.StartAddress };
                for (int i = 0; i < modbus.ModbusWords; i++)
                    message.AddModbusWork(0);

                var command = new RawBusAccess_SendModbus();
                command.AddMessage(message);
                commands.Add(command);
            }

            return commands;
        }

        private IModule FindModule(int? signalId)
        {
            if (!signalId.HasValue)
                return null;
            var signal = _findElement(signalId.Value) as ISignal;
            return signal?.Provider as IModule;
        }
    }
}
