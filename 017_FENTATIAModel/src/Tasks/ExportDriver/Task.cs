/*
 * Runs as a task with four activities in order: check that the configuration needs no compiling,
 * build the driver model from the Modbus gateway, ask for a destination, then convert and save it.
 * The checks, the model build and the dialog run on the calling thread, so a problem is reported
 * before the user is asked for a file; the XML conversion and the save run on a background task.
 * BuildDriver reads the gateway's slave address, port and published providers and objects, and
 * ToVarType maps each object's data type onto the driver's variable types.
 */
using System;
using System.IO;
using System.Linq;
using FENTATIA.Localization;
using FENTATIA.Model.Common;
using FENTATIA.Model.Extensions;
using FENTATIA.ObjectModel.ModbusDriverEditor.Common;
using FENTATIA.ObjectModel.ModbusDriverEditor.Models;
using FENTATIA.DataAccess.DriverEditorEngine.Engine;
using static FENTATIA.Model.GatewayModbus.RegEnum;
using Keys = FENTATIA.Localization.Keys;
using OldKeys = FENTATIA.Localization.OldKeys;

namespace FENTATIA.Model.Tasks.ExportDriver
{
    /// <summary>
    /// Exports the controller's own Modbus slave map (the registers the compiled configuration
    /// publishes to the Modbus gateway) as a Modbus driver, saved as XML to the file the user
    /// chooses, so a Modbus master can read the controller through it.
    /// </summary>
    public class Task : BaseTask
    {
        public const string ACT_CheckCompiledConfiguration = "CheckCompiledConfiguration";
        public const string ACT_SetFileNameDestination = "SetFileNameDestination";
        public const string ACT_ExportingDriver = "ExportingDriver";
        // The 012 task controller closes the view when the activity named "Loading" ends
        // without error, so the last step carries that name.
        public const string ACT_SaveFile = "Loading";

        public Task() : base("ExportDriver", 180, false)
        {
        }

        protected override void OnInit(BaseTaskParameters parameters)
        {
            CurrentState = StatesEnum.Created;
            Labels.Title = OldKeys.Task.ExportDriver.Title.Localize();
            AddActivity(CreateActivity(ACT_CheckCompiledConfiguration, OldKeys.Task.ExportDriver.ACT_CheckCompiledConfiguration.Localize(), 0));
            AddActivity(CreateActivity(ACT_SetFileNameDestination, OldKeys.Task.ExportDriver.ACT_SetFileNameDestination.Localize(), 1));
            AddActivity(CreateActivity(ACT_ExportingDriver, OldKeys.Task.ExportDriver.ACT_ExportingDriver.Localize(), 2));
            AddActivity(CreateActivity(ACT_SaveFile, OldKeys.Task.ExportDriver.ACT_SaveFile.Localize(), 3));
            CurrentState = StatesEnum.Waiting;
        }

        /// <summary>
        /// A configuration to compile, or a gateway that publishes nothing, ends the task in error;
        /// a cancelled file dialog ends it with nothing written.
        /// </summary>
        protected override void OnStart(BaseTaskParameters parameters)
        {
            SwitchToActivity(ACT_CheckCompiledConfiguration, StatesEnum.Running, StatesEnum.Terminated);
            // A configuration that still needs compiling stops the task at the first activity with
            // the not-compiled error.
            if (FENTATIA.Model.Installation.Installation.GetInstance().IsNecessaryCompiling)
            {
                Error(ModelLabels.ConfigurationNotCompiled.Localize());
                return;
            }
            DriverItem driver = BuildDriver(GatewayModbus.GatewayModbus.Instance);
            // BuildDriver adds one group per provider published to the Modbus gateway, so an empty
            // group list means nothing is published, and the task ends with the server-disabled
            // error before any dialog opens.
            if (!driver.ConfigurationList[0].GroupList.Any())
            {
                Error(Keys.GatewayModbus.ServerDisable.Localize());
                return;
            }
            CurrentActivity.Percentage = 100;

            SwitchToActivity(ACT_SetFileNameDestination, StatesEnum.Running, StatesEnum.Terminated);
            _logger.Info(LogsLabels.ExportDriverChooseFile.Localize());
            CurrentActivity.IsWaitingForUserInput = true;
            OnNotifyStateChanged();
            // The dialog's default file name is the driver name, Gateway Modbus.
            FileInfo fileToSave = ConfigurationModel.Dialog.GetSaveFileDialog("xml", "xml File (*.xml)|*.xml", driver.Name);
            CurrentActivity.IsWaitingForUserInput = false;
            if (fileToSave == null)
            {
                CurrentActivity.CurrentState = StatesEnum.Terminated;
                // Pausing the timeout's scheduler entry after a cancel leaves the task Terminated
                // with nothing written.
                Scheduler.SetTaskStatus(_timeoutTaskId, Scheduler.SchedulerTaskStatus.Paused);
                OnNotifyStateChanged();
                return;
            }
            CurrentActivity.SubDescription = fileToSave.FullName;
            CurrentActivity.Percentage = 100;

            SwitchToActivity(ACT_ExportingDriver, StatesEnum.Running, StatesEnum.Terminated);
            // The driver and the path are passed in, so the background work needs no other state
            // from OnStart.
            System.Threading.Tasks.Task.Run(() => Export(driver, fileToSave.FullName));
        }

        private void Export(DriverItem driver, string filePath)
        {
            _logger.Info(LogsLabels.ExportDriverExporting.Localize());
            var exporter = new DriverXmlExporter();
            var xml = exporter.ExportDriver(driver);
            CurrentActivity.Percentage = 100;
            SwitchToActivity(ACT_SaveFile, StatesEnum.Running, StatesEnum.Terminated);
            _logger.Info(LogsLabels.ExportDriverSaveFile.Localize());
            // A false result from SaveToFile reports the write error while the last activity is
            // current, and OnError ORs Error into its state, so that activity does not end without
            // error.
            if (!exporter.SaveToFile(xml, filePath))
            {
                Error(Keys.Application.UserMessages.Error.WritingFile.ToString());
                return;
            }
            _logger.Info(LogsLabels.ExportDriverExported.Localize() + ": " + filePath);
            CurrentActivity.SubDescription = filePath;
            CurrentActivity.Percentage = 100;
            CurrentActivity.CurrentState = StatesEnum.Terminated;
            Scheduler.SetTaskStatus(_timeoutTaskId, Scheduler.SchedulerTaskStatus.Paused);
            OnNotifyStateChanged();
        }

        /// <summary>
        /// One group per provider published to the gateway, one variable per published register,
        /// at the register's address; Function 1 registers are holding registers, the others input
        /// registers, as in the gateway's own CSV report.
        /// </summary>
        private static DriverItem BuildDriver(GatewayModbus.GatewayModbus gateway)
        {
            // A single configuration holds all groups, so ConfigsNum is 1; the port type is
            // Ethernet when the gateway has TCP enabled and RS485 otherwise, and the gateway's
            // slave address goes into the first driver address entry.
            var driver = new DriverItem(0) { Name = "Gateway Modbus", Brand = string.Empty, ConfigsNum = 1, TCPport = gateway.TcpPort };
            driver.PortType = gateway.IsEnabledTcp ? PORT_TYPE.ETHERNET : PORT_TYPE.RS485;
            driver.DriverAddessList[0].Addr1 = gateway.SlaveAddress;
            var configuration = new DriverConfiguration { Name = driver.Name };
            foreach (var provider in gateway.GetModbusProviders().Values.OrderBy(p => p.Index))
            {
                // Providers are taken in Index order and skipped unless their Published value,
                // cast to PublishMode, has the GwModbus flag.
                if (!((PublishMode)provider.Published).HasFlag(PublishMode.GwModbus))
                    continue;
                // Group ids count only the groups kept, starting at 1: with providers A and C
                // published and B not, A gets 1 and C gets 2.
                var group = new DriverGroup { IdDriverGroup = configuration.GroupList.Count + 1, Name = provider.Name, Enable = true };
                // An object needs its own GwModbus flag too, so a published provider's unpublished
                // objects are left out, and a group may end up with no variables.
                foreach (var obj in gateway.GetProviderObjectsOrdered(provider).Where(o => o.Published.HasFlag(PublishMode.GwModbus)))
                {
                    group.VarList.Add(new DriverVar
                    {
                        Name = "var" + obj.Id,
                        Label = obj.FullName ?? obj.Label,
                        Address = obj.Address,
                        VarType = ToVarType((DType)(obj.DataTypeManual ? obj.DataTypeUser : (int)obj.SizeInfo.DataType)),
                        FuncR = obj.Function == 1 ? MODBUS_READ_FN.READ_HOLDING_REGISTERS : MODBUS_READ_FN.READ_INPUT_REGISTERS
                    });
                }
                configuration.GroupList.Add(group);
            }
            // Set after the loop so it equals the number of groups added.
            configuration.GroupNumber = configuration.GroupList.Count;
            driver.ConfigurationList.Add(configuration);
            return driver;
        }

        /// <summary>
        /// Any DType value not listed here becomes UINT16.
        /// </summary>
        private static VARTYPE ToVarType(DType dataType) => dataType switch
        {
            DType.Int16 => VARTYPE.INT16,
            DType.Uint32 => VARTYPE.UINT32,
            DType.Int32 => VARTYPE.INT32,
            DType.U64 => VARTYPE.UINT64,
            DType.Int64 => VARTYPE.INT64,
            DType.Float => VARTYPE.FLOAT,
            DType.Double => VARTYPE.DOUBLE,
            _ => VARTYPE.UINT16
        };

        protected override void OnStop(BaseTaskParameters parameters)
        {
        }

        protected override void OnError(BaseTaskParameters parameters)
        {
            // ORs Error into the current activity, so whichever step failed stays shown with its
            // running flags and the error.
            CurrentActivity.CurrentState |= StatesEnum.Error;
            OnNotifyStateChanged();
        }

        protected override void OnSuspend(BaseTaskParameters parameters)
        {
        }

        protected override void OnResume(BaseTaskParameters parameters)
        {
        }

        protected override void OnSchedulerElapsed()
        {
            Error(Keys.Application.UserMessages.Error.Timeout);
        }

        protected override BaseActivity CreateActivity(string name, string mainDescription, int index, StatesEnum state = StatesEnum.Created)
        {
            return new Activity(name) { MainDescription = mainDescription, CurrentState = state, Percentage = 0, Index = index };
        }

        protected override BaseActivity CreateActivity(string name, string mainDescription, string subDescrption, int index, StatesEnum state = StatesEnum.Created)
        {
            return new Activity(name) { MainDescription = mainDescription, SubDescription = subDescrption, CurrentState = state, Percentage = 0, Index = index };
        }
    }
}
