/*
 * Turns a ConfiguratorCommands value into a new, default-constructed command object of the
 * matching class, without filling in any data. It covers the notification types plus
 * Controller_TestCortexPort. Any value without a case gives null.
 */
using FENTATIA.IO.RemoteCommands.BaseCommand;
using FENTATIA.IO.RemoteCommands.Controller;
using FENTATIA.IO.RemoteCommands.Notifications;

namespace FENTATIA.IO
{
    internal static class CommandFactory
    {
        /// <summary>
        /// Each call builds a new instance, so callers never share one object. An enum value with
        /// no case leaves readResponse null, and that null is what the method returns, so callers
        /// must check for it.
        /// </summary>
        public static BaseCommand GetEmptyCommand(ConfiguratorCommands commandType)
        {
            BaseCommand readResponse = null;

            switch (commandType)
            {
                case ConfiguratorCommands.Notify_DownloadPercentage:
                    readResponse = new Notify_DownloadPercentage();
                    break;

                case ConfiguratorCommands.Notify_ConfigurationState:
                    readResponse = new Notify_ConfigurationState();
                    break;

                case ConfiguratorCommands.Notify_FunctionLiveSignals:
                    readResponse = new Notify_FunctionLiveSignals();
                    break;

                case ConfiguratorCommands.Notify_SearchModules:
                    readResponse = new Notify_SearchModules();
                    break;

                case ConfiguratorCommands.Notify_LogMessage:
                    readResponse = new Notify_LogMessage();
                    break;

                case ConfiguratorCommands.Notify_ControllerUpgrade:
                    readResponse = new Notify_ControllerUpgrade();
                    break;

                case ConfiguratorCommands.Notify_MassStorageAction:
                    readResponse = new Notify_MassStorageAction();
                    break;

                case ConfiguratorCommands.Notify_Rs485TerminationState:
                    readResponse = new Notify_Rs485TerminationState();
                    break;

                case ConfiguratorCommands.Notify_SearchSubnets:
                    readResponse = new Notify_SearchSubnets();
                    break;

                case ConfiguratorCommands.Notify_ControllerBusy:
                    readResponse = new Notify_ControllerBusy();
                    break;

                case ConfiguratorCommands.Notify_ExecutionPercentage:
                    readResponse = new Notify_ExecutionPercentage();
                    break;

                case ConfiguratorCommands.Notify_ReportLogs:
                    readResponse = new Notify_ReportLogs();
                    break;

                case ConfiguratorCommands.Notify_ReportUpload:
                    readResponse = new Notify_ReportUpload();
                    break;

                case ConfiguratorCommands.Notify_ModemState:
                    readResponse = new Notify_ModemState();
                    break;

                case ConfiguratorCommands.Notify_InternetState:
                    readResponse = new Notify_InternetState();
                    break;

                case ConfiguratorCommands.Notify_ExecuteDaliAction:
                    readResponse = new Notify_ExecuteDaliAction();
                    break;

                case ConfiguratorCommands.Notify_ExecuteDaliActionSetup:
                    readResponse = new Notify_ExecuteDaliActionSetup();
                    break;

                case ConfiguratorCommands.Notify_ExecuteDaliActionAdvanced:
                    readResponse = new Notify_ExecuteDaliActionAdvanced();
                    break;

                case ConfiguratorCommands.Notify_GenericInfo:
                    readResponse = new Notify_GenericInfo();
                    break;

                // This is the one case here that builds a controller command rather than a
                // notification. It is the same type that GetCommand_ControllerTestCortexPort
                // builds, except that this empty instance has no PortAction assigned.
                case ConfiguratorCommands.Controller_TestCortexPort:
                    readResponse = new Controller_TestCortexPort();
                    break;
                // The enum member and the class name differ here: Dali8_Notify maps to
                // Notify_Dali8. Searching for either name alone will not find both.
                case ConfiguratorCommands.Dali8_Notify:
                    readResponse = new Notify_Dali8();
                    break;
            }
            // The result is null for an unmapped command type. Callers need to handle that before
            // using the object.
            return readResponse;
        }
    }
}
