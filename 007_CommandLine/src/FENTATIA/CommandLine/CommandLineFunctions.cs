/*
 * Runs three headless operations on a configuration workspace: compiling a configuration file and
 * saving the result, reading a configuration from a controller at a given IP address into a file,
 * and sending a loaded configuration to a controller. Each operation first repeats the same setup
 * on shared singletons. It clears the upgrader folder, forces English culture, initialises the
 * object type manager, workspace and controller manager, then empties the project's New and
 * Removed lists. Outcomes come back as UwpOperationCode values, while progress goes to the console
 * through PrintConsole.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using ResourceLoader;
using FENTATIA.Events;
using FENTATIA.Model.CtrlManager;
using FENTATIA.Model.Project;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;
using FENTATIA.Model.WorkSpace;
using FENTATIA.Model.WorkSpace.Events;
using FENTATIA.Model.WorkSpace.Upgrade;


namespace FENTATIA.CommandLine
{
    /// <summary>
    /// Has no fields of its own; everything it changes lives in the WorkSpace, Project,
    /// CtrlManager, ObjectTypeManager and event service singletons, so calls on separate instances
    /// still share and overwrite the same state.
    /// </summary>
    internal class CommandLineFunctions
    {

        #region PUBLIC METHODS

        // -------------------------------------------
        //  Main functions
        // -------------------------------------------

        public bool CheckIpAddress(string ipAdd)
        {
            bool funcOk = false;
            IPAddress ipAd;
            if (IPAddress.TryParse(ipAdd, out ipAd))
            {
                switch (ipAd.AddressFamily)
                {
                    case AddressFamily.InterNetwork:
                    case AddressFamily.InterNetworkV6:
                        funcOk = true;
                        break;
                    default:
                        PrintConsole("Invalid IP Address format");
                        break;
                }
            }
            return funcOk;
        }

        /// <summary>
        /// Loads configurationFile into the workspace, compiles it and saves it, in place when
        /// saveconfigurationAs is empty or under that path otherwise. Returns errCfgInvalid when
        /// the load fails, errSaveAsInvalid or errSaveInvalid when the chosen save fails, and
        /// operationOk otherwise; the compile itself and the empty-file check after it never change
        /// the result.
        /// </summary>
        public UwpOperationCode CompileConfiguration(string configurationFile, string saveconfigurationAs = "", string logFile = "")
        {
            UwpOperationCode funcRes = UwpOperationCode.operationOk;

            // Compile from file
            PrintConsole("Compile configuration - start", "");
            // FileInfo only wraps the path without opening the file, but an empty path makes its
            // constructor throw ArgumentException before any workspace setup runs.
            FileInfo srcFile = new FileInfo(configurationFile);

            // Clean upgrader folder
            WorkSpace.Instance.ClearWorkingFolderUpgrader();

            // Set before any manager is initialised; ReadConfiguration and WriteConfiguration
            // repeat this sequence in the same order.
            Culture.Instance.ChangeLanguage("English"); // Set culture

            // Init object type manager
            ObjectTypeManager.Instance.Init();

            // Get current version
            Assembly assembly = Assembly.GetExecutingAssembly();
            // The running assembly's ProductVersion becomes the ToolRelease passed to
            // CreateServerUpgrade; when it is null the ?? throws InvalidOperationException, so the
            // operation ends with an exception instead of a code.
            ToolRelease currRelease = new ToolRelease(FileVersionInfo.GetVersionInfo(assembly.Location).ProductVersion ?? throw new InvalidOperationException("ProductVersion non disponibile per l'assembly '" + assembly.Location + "'"));

            // Init workspace
            PrintConsole("Compile configuration - init workspace", "");
            // Workspace setup order: init, create the server upgrade for the current release,
            // check the working folder, create a fresh workspace, then load settings from the
            // database; the controller manager is initialised after that and the project file is
            // loaded last.
            WorkSpace.Instance.InitWorkSpace();
            WorkSpace.Instance.CreateServerUpgrade(currRelease);
            WorkSpace.Instance.CheckWorkingFolder();
            WorkSpaceFileHelper.CreateNewWorkspace(false);
            WorkSpace.Instance.LoadSettingsFromDb();

            CtrlManager.Instance.Init();

            // Load file
            PrintConsole("Compile configuration - load configuration file: " + srcFile, "");
            // The result is kept and only tested after the model path update and the list
            // clearing, so those steps run even when the load failed.
            bool loadResult = WorkSpace.Instance.LoadProjectFile(srcFile, true);

            WorkSpace.Instance.UpdateModelPath();

            // Clear project
            Project projectInstance = Project.GetInstance();
            // Empties the New and Removed lists of the project singleton after the load, so the
            // compile and save run with all of them empty.
            projectInstance.NewLocations.Clear();
            projectInstance.NewLocations.Clear();
            projectInstance.NewFunctions.Clear();
            projectInstance.NewModules.Clear();
            projectInstance.NewGroups.Clear();
            projectInstance.NewSignals.Clear();

            projectInstance.RemovedLocations.Clear();
            projectInstance.RemovedLocations.Clear();
            projectInstance.RemovedFunctions.Clear();
            projectInstance.RemovedModules.Clear();
            projectInstance.RemovedGroups.Clear();
            projectInstance.RemovedSignals.Clear();

            // Compile
            if (loadResult)
            {
                // The handler is matched by event name and stays subscribed only across compile
                // and save; the returned ID is what lets the UnSubscribe call below remove exactly
                // this subscription.
                int mMonitorEventSubscriptionID = FactoryEventService.GetEventService().Subscribe(CompileEvent, "UWP.Model.WorkSpace.Events.FileMonitorEvent", BaseEventFilter.FilterRules.Match);
                
                // Compile only if project is ok
                PrintConsole("Compile configuration - start compiling", "");
                // MakeJob returns nothing that is checked here, so a compile problem does not
                // alter funcRes.
                Model.Compile.Compile.Instance.MakeJob();
                PrintConsole("Compile configuration - compile finished", "");

                // Save a copy of configuration
                if (saveconfigurationAs != "")
                {
                    PrintConsole("Compile configuration - save configuration as: " + saveconfigurationAs, "");
                    bool saveRes = WorkSpace.Instance.SaveAs(saveconfigurationAs);
                    if (saveRes == false)
                    {
                        funcRes = UwpOperationCode.errSaveAsInvalid;
                    }
                }
                else
                {
                    PrintConsole("Compile configuration - save configuration", "");
                    bool saveRes = WorkSpace.Instance.Save();
                    if (saveRes == false)
                    {
                        funcRes = UwpOperationCode.errSaveInvalid;
                    }
                }
                // Removed right after the save, so file monitor events raised by the check below
                // or by later operations no longer reach CompileEvent.
                FactoryEventService.GetEventService().UnSubscribe(mMonitorEventSubscriptionID);

                // Compile check
                if (WorkSpaceFileHelper.UnZipFile(configurationFile))
                {
                    string CompiledConfigurationFile = WorkSpaceFileHelper.PathTempWorkspaceWork + @"//IXRITOR_01";
                    string[] filePaths = Directory.GetFiles(CompiledConfigurationFile);
                    foreach (var f in filePaths)
                    {
                        FileInfo fileInfo = new FileInfo(f);
                        if (fileInfo.Length <= 0)
                        {
                            Console.WriteLine("FILE VUOTO: " + f);
                        }
                    }
                }
            }
            else
            {
                PrintConsole("Compile configuration - error loading configuration", "");
                // A failed load returns here, after the workspace was set up, without compiling or
                // saving.
                return UwpOperationCode.errCfgInvalid;
            }

            // Only the save branch changes funcRes, so a non-OK value here always comes from Save
            // or SaveAs, e.g. errSaveAsInvalid (6) when SaveAs returned false.
            if (funcRes != UwpOperationCode.operationOk)
            {
                PrintConsole("Compile configuration - error saving configuration", "");
                return funcRes;
            }

            PrintConsole("Compile configuration - complete without errors", "");

            return UwpOperationCode.operationOk;
        }

        /// <summary>
        /// Connects to the controller at ipController, uploads its configuration into
        /// configurationFile and disconnects. The IP is checked before any workspace work, and
        /// unlike the other two operations no project file is loaded and no server upgrade is
        /// created. Returns errIpAddInvalid for a bad address, errSaveInvalid when no connection
        /// exists after the wait, errReadInvalid when the upload fails, and operationOk otherwise.
        /// </summary>
        public UwpOperationCode ReadConfiguration(string ipController, string configurationFile, string logFile = "")
        {
            // Check inputs
            if (!CheckIpAddress(ipController))
            {
                PrintConsole("Read configuration - error invalid IP address", "");
                return UwpOperationCode.errIpAddInvalid;
            }

            // Clean upgrader folder
            WorkSpace.Instance.ClearWorkingFolderUpgrader();

            Culture.Instance.ChangeLanguage("English"); // Set culture

            // Init object type manager
            ObjectTypeManager.Instance.Init();

            // Init workspace
            PrintConsole("Read configuration - init workspace", "");
            WorkSpace.Instance.InitWorkSpace();
            WorkSpace.Instance.CheckWorkingFolder();
            WorkSpaceFileHelper.CreateNewWorkspace(false);
            WorkSpace.Instance.LoadSettingsFromDb();

            // Init CtrlManager
            CtrlManager.Instance.Init();

            // Runs with no project file loaded, on the workspace just created.
            WorkSpace.Instance.UpdateModelPath();

            // Clear project
            Project projectInstance = Project.GetInstance();
            projectInstance.NewLocations.Clear();
            projectInstance.NewLocations.Clear();
            projectInstance.NewFunctions.Clear();
            projectInstance.NewModules.Clear();
            projectInstance.NewGroups.Clear();
            projectInstance.NewSignals.Clear();

            projectInstance.RemovedLocations.Clear();
            projectInstance.RemovedLocations.Clear();
            projectInstance.RemovedFunctions.Clear();
            projectInstance.RemovedModules.Clear();
            projectInstance.RemovedGroups.Clear();
            projectInstance.RemovedSignals.Clear();


            // Connect to controller
            CtrlManager.Instance.UpdateControllerIpAddress(ipController);
            // ToggleConnect flips the connection state, which is why every call is guarded by
            // IsConnected: here it connects only when disconnected, and later it disconnects only
            // when still connected. A fixed two-second wait follows with no retry, so a connection
            // that takes longer leads to the no-connection branch.
            if (!CtrlManager.Instance.IsConnected)
            {
                CtrlManager.Instance.ToggleConnect();
            }

            // Pausa per operazione connessione
            System.Threading.Thread.Sleep(2000);

            // Read from controller
            if (CtrlManager.Instance.IsConnected)
            {
                // Upload configuration from controller
                FileInfo dstFile = new FileInfo(configurationFile);
                if (dstFile == null)
                {
                    return UwpOperationCode.errReadInvalid;
                }
                // A failed upload disconnects and returns errReadInvalid.
                if (!CtrlManager.Instance.TaskUpload(dstFile))
                {
                    PrintConsole("Read configuration - error reading configuration", "");
                    if (CtrlManager.Instance.IsConnected)
                    {
                        CtrlManager.Instance.ToggleConnect();
                    }
                    return UwpOperationCode.errReadInvalid;
                }
                PrintConsole("Read configuration - read finished", "");
            }
            else
            {
                PrintConsole("Read configuration - no connection", "");
                // No connection after the wait yields errSaveInvalid (5).
                return UwpOperationCode.errSaveInvalid;
            }

            // Disconnect
            if (CtrlManager.Instance.IsConnected)
            {
                // Reached only after a successful upload; the failed-upload path above disconnects
                // on its own before returning.
                CtrlManager.Instance.ToggleConnect();
            }

            return UwpOperationCode.operationOk;
        }

        /// <summary>
        /// Validates the IP and sendFlags first, then loads configurationFile with the same setup
        /// as CompileConfiguration and, instead of compiling and saving, sends it to the controller
        /// through TaskDownload. Returns errIpAddInvalid, errSendFlagsInvalid, errCfgInvalid,
        /// errCtrlConnection for no connection or a failed send, and operationOk otherwise.
        /// </summary>
        public UwpOperationCode WriteConfiguration(string ipController, string configurationFile, string sendFlags = "0", string logFile = "")
        {
            // Check inputs
            // Check IP
            if (!CheckIpAddress(ipController))
            {
                PrintConsole("Write configuration - error invalid IP address", "");
                return UwpOperationCode.errIpAddInvalid;
            }
            // Check send flags
            int sendFlagsVal = 0;
            // sendFlags must be a plain integer: "192" gives 192 (64 plus 128 from the help text),
            // while "" or "64+128" fails TryParse and returns errSendFlagsInvalid before any
            // workspace work.
            if (int.TryParse(sendFlags, out int result))
            {
                sendFlagsVal = result;
            }
            else
            {
                PrintConsole("Write configuration - error invalid send flags", "");
                return UwpOperationCode.errSendFlagsInvalid;
            }

            // Write to controller
            UwpOperationCode funcRes = UwpOperationCode.operationOk;


            // Compile from file and write
            PrintConsole("Write configuration - start", "");
            FileInfo srcFile = new FileInfo(configurationFile);

            // Clean upgrader folder
            WorkSpace.Instance.ClearWorkingFolderUpgrader();

            Culture.Instance.ChangeLanguage("English"); // Set culture

            // Init object type manager
            ObjectTypeManager.Instance.Init();

            // Get current version
            Assembly assembly = Assembly.GetExecutingAssembly();
            ToolRelease currRelease = new ToolRelease(FileVersionInfo.GetVersionInfo(assembly.Location).ProductVersion ?? throw new InvalidOperationException("ProductVersion non disponibile per l'assembly '" + assembly.Location + "'"));

            // Init workspace
            PrintConsole("Write configuration - init workspace", "");
            WorkSpace.Instance.InitWorkSpace();
            WorkSpace.Instance.CreateServerUpgrade(currRelease);
            WorkSpace.Instance.CheckWorkingFolder();
            WorkSpaceFileHelper.CreateNewWorkspace(false);
            WorkSpace.Instance.LoadSettingsFromDb();

            CtrlManager.Instance.Init();

            // Load file
            PrintConsole("Write configuration - load configuration file: " + srcFile, "");
            // As in CompileConfiguration, the result is tested only after the model path update
            // and the list clearing.
            bool loadResult = WorkSpace.Instance.LoadProjectFile(srcFile, true);

            WorkSpace.Instance.UpdateModelPath();

            // Clear project
            Project projectInstance = Project.GetInstance();
            projectInstance.NewLocations.Clear();
            projectInstance.NewLocations.Clear();
            projectInstance.NewFunctions.Clear();
            projectInstance.NewModules.Clear();
            projectInstance.NewGroups.Clear();
            projectInstance.NewSignals.Clear();

            projectInstance.RemovedLocations.Clear();
            projectInstance.RemovedLocations.Clear();
            projectInstance.RemovedFunctions.Clear();
            projectInstance.RemovedModules.Clear();
            projectInstance.RemovedGroups.Clear();
            projectInstance.RemovedSignals.Clear();

            // Send configuration to controller
            if (loadResult)
            {
                PrintConsole("Write configuration - start sending", "");

                // Connect to controller
                CtrlManager.Instance.UpdateControllerIpAddress(ipController);
                // Connects only when not yet connected, then waits a fixed five seconds before
                // checking IsConnected once.
                if (!CtrlManager.Instance.IsConnected)
                {
                    CtrlManager.Instance.ToggleConnect();
                }
                PrintConsole("Write configuration - connecting to controller...", "");

                // Pausa per operazione connessione
                System.Threading.Thread.Sleep(5000);

                // The parsed flags and the IP address go to TaskDownload; both a false result and
                // a missing connection return errCtrlConnection (9) at once.
                if (CtrlManager.Instance.IsConnected)
                {
                    // Download project
                    bool downLoadOk = CtrlManager.Instance.TaskDownload(sendFlagsVal, ipController);
                    if (downLoadOk)
                    {
                        PrintConsole("Write configuration - send finished", "");
                    }
                    else
                    {
                        PrintConsole("Write configuration - error controller connection", "");
                        funcRes = UwpOperationCode.errCtrlConnection;
                        return funcRes;
                    }
                }
                else
                {
                    PrintConsole("Write configuration - no connection", "");
                    funcRes = UwpOperationCode.errCtrlConnection;
                    return funcRes;
                }

                // Waiting
                PrintConsole("Write configuration - activating...", "");
                // Fixed twenty-second wait after a successful send, before disconnecting, so a
                // successful write blocks for at least 25 seconds: 5 for the connection plus 20
                // here.
                System.Threading.Thread.Sleep(20000);

                // Disconnect
                if (CtrlManager.Instance.IsConnected)
                {
                    CtrlManager.Instance.ToggleConnect();
                }
            }
            else
            {
                PrintConsole("Write configuration - error loading configuration", "");
                // A failed load returns before any connection attempt, so the controller is never
                // contacted.
                return UwpOperationCode.errCfgInvalid;
            }

            if (funcRes != UwpOperationCode.operationOk)
            {
                PrintConsole("Write configuration - error saving configuration", "");
                return funcRes;
            }

            PrintConsole("Write configuration - complete without errors", "");

            return UwpOperationCode.operationOk;
        }

        /// <summary>
        /// Event callback subscribed during CompileConfiguration's compile and save: it prints an
        /// error line when the event carries a FileMonitorEvent whose State is neither OK nor
        /// OK_User, and ignores every other event. It only writes to the console and cannot change
        /// the code CompileConfiguration returns.
        /// </summary>
        private static void CompileEvent(IEventArgs ea)
        {
            if (ea is BaseEventArgs)
            {
                if ((ea as BaseEventArgs)?.Event is FileMonitorEvent)
                {
                    FileMonitorEvent? fEvent = (((BaseEventArgs)ea).Event as FileMonitorEvent);
                    if (fEvent == null || (fEvent.State != Common.StatusEnum.OK && fEvent.State != Common.StatusEnum.OK_User))
                    {
                        Console.WriteLine("ERRORE NEL SALVATAGGIO.");
                    }
                }
            }
        }


        // -------------------------------------------
        //  General functions
        // -------------------------------------------
        public static void PrintConsole(string msgToPrint, string level = "")
        {
            // The "u" format gives a sortable form like yyyy-MM-dd HH:mm:ssZ; for a DateTime it
            // does no time zone conversion, so local time is printed with a trailing Z.
            string dt = DateTime.Now.ToString("u");
            // With a non-empty level the line reads "[time] (level) message"; every call shown
            // passes an empty or omitted level, so output is always "[time] message".
            if (level != "")
            {
                Console.WriteLine("[" + dt + "] (" + level + ") " + msgToPrint);
            }
            else
            {
                Console.WriteLine("[" + dt + "] " + msgToPrint);
            }
        }

        /// <summary>
        /// Prints usage for the three commands and the list of exit codes; the codes are literal
        /// text, so they must be kept in step with UwpOperationCode by hand.
        /// </summary>
        public static void PrintHelp()
        {
            Console.WriteLine("########################################");
            Console.WriteLine("UWP Commands list");
            Console.WriteLine("########################################");
            Console.WriteLine("   ");
            Console.WriteLine("* Compile configuration");
            Console.WriteLine("----------------------------------------");
            Console.WriteLine("Syntax: UWPIDE -compilecfg cfgFile='<source_configuration_file>' [optional] cfgSave='<destination_configuration_file>' [optional] logFile='<log_file >'");
            Console.WriteLine("  + cfgFile: configuration file to compile");
            Console.WriteLine("  + cfgSave: (optional) save compiled file to another file");
            Console.WriteLine("  + logFile: (optional) file where to store log messages");
            Console.WriteLine("   ");
            Console.WriteLine("Example 1: UWPIDE -compilecfg cfgFile='C:\\tmp\\test_configuration.uwp'");
            Console.WriteLine("Example 2: UWPIDE -compilecfg cfgFile='C:\\tmp\\test_configuration.uwp' cfgSave='C:\\tmp\\test_save_as_configuration.uwp'");
            Console.WriteLine("Example 3: UWPIDE -compilecfg cfgFile='C:\\tmp\\test_configuration.uwp' logFile='C:\\tmp\\logfile.txt'");
            Console.WriteLine("   ");
            Console.WriteLine("* Read configuration from controller");
            Console.WriteLine("----------------------------------------");
            Console.WriteLine("Syntax: UWPIDE -readcfg ipAdd='<IP_address>' cfgFile='<configuration_file>' [optional] logFile='<log_file>'");
            Console.WriteLine("  + ipAdd: IP address of the controller from which to read the configuration");
            Console.WriteLine("  + cfgFile: configuration file where to store configuration read from controller");
            Console.WriteLine("  + logFile: (optional) file where to store log messages ");
            Console.WriteLine("   ");
            Console.WriteLine("Example 1: UWPIDE -readcfg ipAdd='10.1.4.19' cfgFile='C:\\tmp\\test_configuration_read.uwp'");
            Console.WriteLine("Example 2: UWPIDE -readcfg ipAdd='10.1.4.19' cfgFile='C:\\tmp\\test_configuration_read.uwp' logFile='C:\\tmp\\logfile.txt'");
            Console.WriteLine("   ");
            Console.WriteLine("* Write configuration to controller");
            Console.WriteLine("----------------------------------------");
            Console.WriteLine("Syntax: UWPIDE -writecfg ipAdd='<IP_address>' cfgFile='<configuration_file>' [optional] sendFlags='<flags>' [optional] logFile='<log_file>'");
            Console.WriteLine("  + ipAdd: IP address of the controller on which to write the configuration");
            Console.WriteLine("  + cfgFile: configuration file to write in to the controller");
            Console.WriteLine("  + sendFlags: (optional) sending type flag");
            // Flag values are separate bits meant to be added, so each sum of 2, 4, 8, 64 and 128
            // is a distinct combination, e.g. 2 + 64 = 66.
            Console.WriteLine("    ° Skip restore, value = 64");
            Console.WriteLine("    ° Skip SmartDupline bus programming, value = 128");
            Console.WriteLine("    ° Overwrite smart module EEPROM, value = 2");
            Console.WriteLine("    ° Overwrite wireless generator EEPROM, value = 4");
            Console.WriteLine("    ° Overwrite wireless module EEPROM, value = 8");
            Console.WriteLine("    NOTE: Add the various options to activate the various flags, the default is 0.");
            Console.WriteLine("  + logFile: (optional) file where to store log messages");
            Console.WriteLine("   ");
            Console.WriteLine("Example 1: UWPIDE -writecfg ipAdd='10.1.4.19' cfgFile='C:\\tmp\\test_configuration_write.uwp'");
            Console.WriteLine("Example 2: UWPIDE -writecfg ipAdd='10.1.4.19' cfgFile='C:\\tmp\\test_configuration_write.uwp' logFile='C:\\tmp\\logfile.txt'");
            Console.WriteLine("Example 3: UWPIDE -writecfg ipAdd='10.1.4.19' cfgFile='C:\\tmp\\test_configuration_write.uwp' sendFlag='192'");
            Console.WriteLine("           in this example the sendFlag indicates that restore is skipped (64) and there is no SmartDupline bus programming (128), the sum is 192.");
            Console.WriteLine("   ");
            Console.WriteLine("   ");
            Console.WriteLine("Error Code");
            Console.WriteLine("----------------------------------------");
            Console.WriteLine("   ");
            Console.WriteLine("operationOk = 0");
            Console.WriteLine("noOperation = 1");
            Console.WriteLine("errIpAddInvalid = 2");
            Console.WriteLine("errSendFlagsInvalid = 3");
            Console.WriteLine("errCfgInvalid = 4");
            Console.WriteLine("errSaveInvalid = 5");
            Console.WriteLine("errSaveAsInvalid = 6");
            Console.WriteLine("errWriteInvalid = 7");
            Console.WriteLine("errReadInvalid = 8");
            Console.WriteLine("errCtrlConnection = 9");
            Console.WriteLine("########################################");

        }

        #endregion // PUBLIC METHODS
    }
}
