using System;
using System.Collections.Generic;
using Dispatcher.Library.Json.Messages;
using Dispatcher.Library.Json.Messages.v1;
using FENTATIA.Remote.Interfaces;
using FENTATIA.Remote.CmtClient.MessageBodies;
using FENTATIA.Remote.Tasks.Activation;
using FENTATIA.Remote.Tasks.GetEthAddresses;
using FENTATIA.Remote.Tasks.MessageBodies;
using FENTATIA.Remote.Tasks.MessageBodies.Tokens;
using FENTATIA.Remote.Tasks.SendSmartDuplineCommands;
using FENTATIA.Remote.Tasks.SetProtection;

namespace FENTATIA.Remote.Tasks
{
    /// <summary>
    /// Builds the "TaskMessage" messages that start, steer or cancel a task on the controller. A
    /// single lazily created instance is shared, and Init must run before any builder is used.
    /// </summary>
    public class TaskMessageFactory : IMessageFactory
    {
        private static readonly Lazy<TaskMessageFactory> _instance = new Lazy<TaskMessageFactory>(() => new TaskMessageFactory());
        public static TaskMessageFactory Instance => _instance.Value;
        private Random _random;

        public void Init(Random random)
        {
            _random = random ?? new Random();
        }

        private IMessage GetTaskMessage(string systemName, TaskToken token, string targetProcess = "SdsDispatcherClient")
        {
            return new Message
            {
                type = TaskMessageBody.MsgType,
                version = 1,
                header = new Header { kind = Header.KindTypes.REQ, destination = targetProcess, id = _random.Next() },
                body = new TaskMessageBody(systemName, token)
            };
        }

        public static IMessage GetCancel(int taskType = 0)
        {
            return Instance.GetTaskMessage("Cancel", new CancelToken(taskType));
        }

        public static IMessage GetSetProtection(SetProtectionRule rule)
        {
            return Instance.GetTaskMessage("SetProtection", rule);
        }

        public static IMessage GetSendSmartDuplineCommands(List<CommandsBlock> blocks)
        {
            return Instance.GetTaskMessage("SendSmartDuplineCommands", new SendSmartDuplineCommandsInputToken(blocks));
        }

        /// <summary>
        /// Reads the parameters changed on the controller; it answers with a GetParametersOutputToken.
        /// </summary>
        public static IMessage GetParameters()
        {
            return Instance.GetTaskMessage("GetParameters", new GetParametersInputToken());
        }

        /// <summary>
        /// Starts the module discovery; the controller answers with DiscoveryModulesFeedbackToken
        /// while it runs and DiscoveryModulesOutputToken at the end.
        /// </summary>
        public static IMessage GetDiscoveryModules()
        {
            return Instance.GetTaskMessage("DiscoveryModules", new DiscoveryModules.DiscoveryModulesInputToken());
        }

        /// <summary>
        /// Starts the car-park sensors' automatic addressing by the rules given; the controller answers with a
        /// CP3SetAddressFeedbackToken for each module it addresses and a CP3SetAddressOutputToken at the end.
        /// </summary>
        public static IMessage GetCP3SetAddress(List<CP3SetAddress.AddressingRule> rules)
        {
            return Instance.GetTaskMessage("CP3SetAddress", new CP3SetAddress.CP3SetAddressInputToken(rules));
        }

        /// <summary>
        /// Resets the address of the car-park sensors at the lanes, lines and positions given (a 0 resets
        /// them all); the controller answers with a CP3ResetAddressOutputToken.
        /// </summary>
        public static IMessage GetCP3ResetAddress(List<CP3ResetAddress.LLP> requests)
        {
            return Instance.GetTaskMessage("CP3ResetAddress", new CP3ResetAddress.CP3ResetAddressInputToken(requests));
        }

        public static IMessage GetEthAddresses()
        {
            return Instance.GetTaskMessage("GetEthAddresses", new GetEthAddressesInputToken());
        }

        /// <summary>
        /// Resets the master; sent to the controller's tool client like the other Tool commands.
        /// </summary>
        public IMessage GetMasterReset()
        {
            return new Message
            {
                type = "ToolMasterReset",
                version = 1,
                header = new Header { kind = Header.KindTypes.REQ, destination = "CmtDispatcherClient", id = _random.Next() },
                body = new MsgBodyToolMasterReset()
            };
        }

        public IMessage GetConfigurationActivation(string sourcePath, string fileName, int flags)
        {
            return GetTaskMessage("Activation", new ActivationStartToken(sourcePath, fileName, flags));
        }

        public IMessage GetDiscoveryHsBus(bool full, bool remove)
        {
            return GetTaskMessage("DiscoveryHsBus", new DiscoveryHsBus.StartToken(full, remove));
        }

        public IMessage GetStartTaskDali2Cmds(string typ, int gwSin, IList<Dali2Cmds.CmdDali> cmds, int gearSa, int gearSaNew, int devSa, int inst, int taskDone, int taskTot)
        {
            return GetTaskMessage("Dali2Cmds", new Dali2Cmds.StartToken(typ, gwSin, cmds, gearSa, gearSaNew, devSa, inst, taskDone, taskTot));
        }

        public IMessage GetStartTaskDali2Scan(int gwSin, int mode)
        {
            return GetTaskMessage("Dali2Scan", new Dali2Scan.StartToken(gwSin, mode));
        }

        public IMessage GetStartTaskDali2ScanGws()
        {
            return GetTaskMessage("Dali2ScanGws", new Dali2ScanGws.StartToken());
        }

        public IMessage GetTestMail(string server, int port, int tout, string user, string psw, bool eCert, string name, string sender, string subj, string rec)
        {
            return GetTaskMessage("TestMail", new TestMail.StartToken(server, port, tout, user, psw, eCert, name, sender, subj, rec));
        }

        public IMessage GetTestModem(string apn, string user, string psw, bool e4G)
        {
            return GetTaskMessage("TestModem", new TestModem.StartToken(apn, user, psw, e4G));
        }

        public IMessage GetTestSms(string phone)
        {
            return GetTaskMessage("TestSms", new TestSms.StartToken(phone));
        }
    }
}
