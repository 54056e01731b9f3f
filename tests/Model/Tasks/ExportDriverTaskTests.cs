/*
 * Runs the Modbus driver export task end to end against a temporary workspace and a file path
 * supplied by a proxied save dialog. The test loads the workspace settings, registers one provider
 * with three registers on the singleton gateway and starts the task. It then waits for the
 * save-file activity to terminate. The written XML is searched for each published register's hex
 * address, length and read function, and the unpublished register must be absent. The finally
 * block restores the dialog helper, the compile flag and the gateway, and deletes the file.
 */
using System;
using System.IO;
using System.Reflection;
using System.Threading;
using FENTATIA.DataAccess;
using FENTATIA.Model.Configurations;
using FENTATIA.Model.GatewayModbus;
using FENTATIA.Model.GatewayModbus.Map;
using FENTATIA.Model.Tasks;
using FENTATIA.Model.WorkSpace;
using Xunit;
using static FENTATIA.Model.GatewayModbus.RegEnum;
using ExportTask = FENTATIA.Model.Tasks.ExportDriver.Task;

namespace FENTATIA.Tests.Model.Tasks
{
    /// <summary>
    /// The SxTOOL driver export: the registers the gateway publishes become a Modbus driver saved
    /// to the chosen file, at their map addresses, and an unpublished register is left out.
    /// </summary>
    // Runs alone (the DataAccess collection): the gateway reads the workspace settings.
    [Collection("DataAccess")]
    public class ExportDriverTaskTests
    {
        /// <summary>
        /// Joining both dialog interfaces lets one DispatchProxy be assigned to
        /// ConfigurationModel.DialogHelper.
        /// </summary>
        public interface IBothDialogs : FENTATIA.Model.Interfaces.IDialog, FENTATIA.Model.WorkSpace.Dialog.IDialog { }

        /// <summary>
        /// The user's answer to the save dialog: the given file; other dialog calls return defaults.
        /// </summary>
        public class SaveDialog : DispatchProxy
        {
            /// <summary>
            /// Static because DispatchProxy.Create builds the proxy without arguments. It must be
            /// set before the proxy is created and used.
            /// </summary>
            public static string FilePath;

            /// <summary>
            /// Value-typed results get their default, such as false or 0. Void and reference
            /// results get null, and void is excluded because CreateInstance cannot build it.
            /// </summary>
            protected override object Invoke(MethodInfo method, object[] args) =>
                method.Name == "GetSaveFileDialog" ? new FileInfo(FilePath)
                : method.ReturnType.IsValueType && method.ReturnType != typeof(void) ? Activator.CreateInstance(method.ReturnType) : null;
        }

        private static ModbusInfoObject Register(int id, int address, int function, PublishMode published) =>
            new ModbusInfoObject { Id = id, Label = "R" + id, Address = address, Function = function, Published = published, SizeInfo = new SizeDynamic(DType.Int32) };

        [Fact]
        public void PublishedRegistersAreSavedAsDriverVariablesAtTheirAddresses()
        {
            // The program loads the workspace settings, the gateway's among them, before any export.
            WorkSpaceFileHelper.CreateNewWorkspace(false);
            // The data layer must point at the temporary workspace before LoadSettingsFromDb reads
            // from it.
            DataAccessLayer.Instance.Init(WorkSpaceFileHelper.PathTempWorkGlobal);
            WorkSpace.Instance.LoadSettingsFromDb();
            var installation = InstallationTests.StartedInstallation();
            // The flag is cleared for the run, and its prior value is restored in finally.
            bool mustCompile = installation.IsNecessaryCompiling;
            installation.IsNecessaryCompiling = false;
            var gateway = FENTATIA.Model.GatewayModbus.GatewayModbus.Instance;
            var provider = new ModbusInfoProvider { Id = 9001, Name = "Meter", Published = (int)PublishMode.GwModbus };
            provider.Objects.Add(Register(1, 12, 1, PublishMode.GwModbus));
            provider.Objects.Add(Register(2, 300, 0, PublishMode.GwModbus));
            // Address 40 is 0028 in hex; because this register is UnPublish, that address must not
            // appear in the file.
            provider.Objects.Add(Register(3, 40, 0, PublishMode.UnPublish));
            var dialog = ConfigurationModel.DialogHelper;
            // A Guid name gives a fresh file in the temp folder, which is deleted afterwards.
            SaveDialog.FilePath = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml");
            ConfigurationModel.DialogHelper = DispatchProxy.Create<IBothDialogs, SaveDialog>();
            gateway.Reset();
            gateway.AddModbusProvider(provider);
            try
            {
                var task = new ExportTask();
                task.Init();
                task.Start();

                // SpinUntil polls for up to 10000 ms and returns false on timeout, which fails the
                // test before the file is read.
                Assert.True(SpinWait.SpinUntil(() => task.Activities[ExportTask.ACT_SaveFile].CurrentState == StatesEnum.Terminated, 10000));
                string xml = File.ReadAllText(SaveDialog.FilePath);
                // Register 1 has address 12, written as 000C, with length 4 for Int32, and
                // function 1 appears as funcProtocolR 4.
                Assert.Matches(@"<varadd>000C</varadd>\s*<length>4</length>\s*<funcProtocolR>4</funcProtocolR>", xml);
                // Register 2 has address 300, written as 012C, and function 0 appears as
                // funcProtocolR 5.
                Assert.Matches(@"<varadd>012C</varadd>\s*<length>4</length>\s*<funcProtocolR>5</funcProtocolR>", xml);
                Assert.DoesNotContain("<varadd>0028</varadd>", xml);
            }
            finally
            {
                ConfigurationModel.DialogHelper = dialog;
                installation.IsNecessaryCompiling = mustCompile;
                // The singleton gateway is reset again so this provider does not stay in it.
                gateway.Reset();
                File.Delete(SaveDialog.FilePath);
            }
        }
    }
}
