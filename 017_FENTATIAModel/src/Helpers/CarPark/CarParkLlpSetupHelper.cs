using System.Collections.Generic;
using Dispatcher.Library.Json.Messages;
using FENTATIA.Model.Common;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Interfaces;
using FENTATIA.Remote.Tasks;
using FENTATIA.Remote.Tasks.CP3ResetAddress;
using FENTATIA.Remote.Tasks.CP3SetAddress;
using FENTATIA.Remote.Tasks.MessageBodies;
using FENTATIA.Remote.TcpClients;
using FENTATIA.Remote.TcpClients.Dispatcher;
using FENTATIA.Remote.TcpClients.Dispatcher.Events;

namespace FENTATIA.Model.Helpers.CarPark
{
    /// <summary>
    /// Starts the car-park sensors' addressing tasks on the controller (the automatic addressing from a lane,
    /// line and position on, and the reset of an address) and hands the tokens the controller sends back to
    /// the running task's tracker, which publishes the modules addressed or reset.
    /// </summary>
    public class CarParkLlpSetupHelper
    {
        private static readonly CarParkLlpSetupHelper _instance = new CarParkLlpSetupHelper();

        private CarParkRemoteTaskInfo _currentTask;
        private bool _listening;

        private CarParkLlpSetupHelper()
        {
        }

        public static CarParkLlpSetupHelper GetInstance()
        {
            return _instance;
        }

        private static IRemoteDispatcherTlsClient RemoteDispatcher => DispatcherClientFactory.GetTlsRemoteDispatcherClient();

        /// <summary>
        /// Addresses the sensors from lane, line and position on, up to maxPosition on that line: one
        /// addressing rule (number 1).
        /// </summary>
        public void SetLlpAutoAddressingMode(int lane, int line, int position, int maxPosition)
        {
            var rule = new AddressingRule { RuleNumber = 1, Lane = lane, Line = line, Position = position, MaxPosition = maxPosition };
            Start(TaskMessageFactory.GetCP3SetAddress(new List<AddressingRule> { rule }));
        }

        /// <summary>
        /// Cancels the running addressing; its later tokens are no longer followed.
        /// </summary>
        public void CancelLlpAutoAddressingMode()
        {
            _currentTask = null;
            RemoteDispatcher.Send(TaskMessageFactory.GetCancel());
        }

        /// <summary>
        /// Resets the address of the sensor at lane, line and position (a 0 in any of them resets them all).
        /// </summary>
        public void ResetLLpAddress(int lane, int line, int position)
        {
            Start(TaskMessageFactory.GetCP3ResetAddress(new List<LLP> { new LLP((byte)lane, (byte)line, (byte)position) }));
        }

        /// <summary>
        /// A car-park bus module (placed by lane, line and position) goes only in a module line location;
        /// any other module goes in any location but a module line.
        /// </summary>
        public bool IsCurrentModuleCompatibileWithSelectedLoc(ILocation location, string partNumber)
        {
            if (location == null || string.IsNullOrEmpty(partNumber)) { return false; }
            return partNumber.IsLlpModule() == (location.Family == ElementFamilies.Location__Line);
        }

        /// <summary>
        /// Whether a location of the moved family may go under one of the target family, as the module match
        /// creates them: a line under a plain location or a lane, a lane under any car-park location but a
        /// line, any other location under anything but a line.
        /// </summary>
        public bool IsCurrentLocationCompatibileWithSelectedLoc(ElementFamilies moved, ElementFamilies target)
        {
            switch (moved)
            {
                case ElementFamilies.Location__Line:
                    return target == ElementFamilies.Location || target == ElementFamilies.Location__Lane;
                case ElementFamilies.Location__Lane:
                    return target != ElementFamilies.Location && target != ElementFamilies.Location__Line;
                default:
                    return target != ElementFamilies.Location__Line;
            }
        }

        private void Start(IMessage message)
        {
            if (!_listening)
            {
                RemoteDispatcher.DataReceived += OnDataReceived;
                _listening = true;
            }

            _currentTask = CarParkRemoteTaskInfoFactory.GetRemoteTaskInfo((TaskMessageBody)message.body);
            RemoteDispatcher.Send(message);
        }

        private void OnDataReceived(object sender, DispatcherDataReceiveArgs e)
        {
            if (e.Message.body is TaskMessageBody body && body.Token != null)
            {
                _currentTask?.UpdateStateByToken(body.Token);
            }
        }
    }
}
