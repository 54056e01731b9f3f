/*
 * Reads the command word in args[0] (-help, -compilecfg, -writecfg or -readcfg), parses the
 * remaining key='value' arguments into a CompileParams or ReadWriteParams object and passes the
 * values to one CommandLineFunctions operation. The UwpOperationCode it returns becomes the
 * process exit code. With no arguments or an unknown command word nothing runs and the code stays
 * noOperation (1).
 */
using System;
using System.Linq;
using FENTATIA.CommandLine;


internal class Program
{
    private static void Main(string[] args)
    {
        // Set only by -help, where it suppresses the final result line; the exit code after help
        // is still noOperation (1).
        bool func_print_exit_code = false;
        UwpOperationCode opResult = UwpOperationCode.noOperation;

        // Run program
        // ---
        if (args.Length > 0)
        {
            string compilePath = "";
            string compileVerifySave = "";
            string compileOutputLog = "";
            string commandExecFlags = "";
            string controllerIpAdd = "";
            
            CommandLineFunctions.PrintConsole("--------------------------", "");
            CommandLineFunctions.PrintConsole("Start command line program", "");

            if (Enumerable.Count(args) >= 1) // First parameter is process name
            {
                // Echoes every argument, command word included, joined by spaces.
                CommandLineFunctions.PrintConsole("Params: " + string.Join(" ", args), "");
                if (args[0] == "-help")
                {
                    func_print_exit_code = true;
                    // Print help
                    CommandLineFunctions.PrintHelp();
                }
                else if (args[0] == "-compilecfg")
                {
                    // Usage: UWPIDE -compilecfg cfgFile='<source_configuration_file>' [Optional] cfgSave='<destination_configuration_file>'
                    // Compile workspace
                    CompileParams parsedCompileParams = parseCompileArgs(args);
                    // When paramsOk is false the locals stay empty and CompileConfiguration still
                    // runs, with an empty path.
                    if (parsedCompileParams.paramsOk)
                    {
                        compileOutputLog = parsedCompileParams.logFile;
                        compilePath = parsedCompileParams.cfgFile;
                        compileVerifySave = parsedCompileParams.cfgSave;
                    }
                    CommandLineFunctions clf = new CommandLineFunctions();
                    opResult = clf.CompileConfiguration(compilePath, compileVerifySave, compileOutputLog);
                }
                else if (args[0] == "-writecfg")
                {
                    // Usage: UWPIDE -writecfg ipAdd='<IP_address>' [Optional] cfgFile='<configuration_file>' [Optional] sendFlags='<flags>' 
                    // Write configuration to controller
                    ReadWriteParams parsedWriteParams = parseReadWirteArgs(args);
                    // paramsOk needs both ipAdd and cfgFile; if it is false the IP stays empty,
                    // CheckIpAddress rejects it, and WriteConfiguration returns errIpAddInvalid
                    // (2) before touching the workspace.
                    if (parsedWriteParams.paramsOk)
                    {
                        controllerIpAdd = parsedWriteParams.ipAdd;
                        compilePath = parsedWriteParams.cfgFile;
                        compileOutputLog = parsedWriteParams.logFile;
                        commandExecFlags = parsedWriteParams.sendFlags;
                    }
                    CommandLineFunctions clf = new CommandLineFunctions();
                    opResult = clf.WriteConfiguration(controllerIpAdd, compilePath, commandExecFlags, compileOutputLog);
                }
                else if (args[0] == "-readcfg")
                {
                    // Usage: UWPIDE -readcfg ipAdd='<IP_address>' cfgFile='<configuration_file>'
                    // Read configuration from controller;
                    ReadWriteParams parsedReadParams = parseReadWirteArgs(args);
                    // Same parsing as for -writecfg; a sendFlags argument is parsed but ignored,
                    // since ReadConfiguration takes no flags.
                    if (parsedReadParams.paramsOk)
                    {
                        controllerIpAdd = parsedReadParams.ipAdd;
                        compilePath = parsedReadParams.cfgFile;
                        compileOutputLog = parsedReadParams.logFile;
                    }
                    CommandLineFunctions clf = new CommandLineFunctions();
                    opResult = clf.ReadConfiguration(controllerIpAdd, compilePath, compileOutputLog);
                }
                else
                {
                    opResult = UwpOperationCode.noOperation; // Unknown parameter
                }
            }
        }
        
        if (!func_print_exit_code)
        {
            CommandLineFunctions.PrintConsole("Command line program finished with code: " + opResult.ToString(), "");
        }
        CommandLineFunctions.PrintConsole("--------------------------", "");
        // The enum is cast to its number, e.g. errCtrlConnection gives exit code 9; Main itself
        // returns void.
        Environment.ExitCode = (int)opResult;
    }


    /// <summary>
    /// Skips args[0] and empty entries; any other argument containing "cfgFile", "cfgSave" or
    /// "logFile" anywhere has each "key=" text and every single quote removed, e.g.
    /// cfgFile='C:\tmp\a.uwp' becomes C:\tmp\a.uwp. Because matching uses Contains, a later
    /// argument with the same key overwrites an earlier one, and one argument holding two key names
    /// sets both fields. paramsOk becomes true only when cfgFile ends up non-empty.
    /// </summary>
    internal static CompileParams parseCompileArgs(string[] parameters)
    {
        CompileParams func_compilePars = new CompileParams();
        int cnt = 0;
        foreach (string p in parameters)
        {
            if (cnt > 0 && !string.IsNullOrEmpty(p))
            {
                if (p.Contains("cfgFile"))
                {
                    func_compilePars.cfgFile = p.Replace("cfgFile=", "");
                    func_compilePars.cfgFile = func_compilePars.cfgFile.Replace("'", ""); // Single quotes
                }
                if (p.Contains("cfgSave"))
                {
                    func_compilePars.cfgSave = p.Replace("cfgSave=", "");
                    func_compilePars.cfgSave = func_compilePars.cfgSave.Replace("'", ""); // Single quotes
                }
                if (p.Contains("logFile"))
                {
                    func_compilePars.logFile = p.Replace("logFile=", "");
                    func_compilePars.logFile = func_compilePars.logFile.Replace("'", ""); // Single quotes
                }
            }
            cnt++;
        }

        if (func_compilePars.cfgFile != "")
        {
            func_compilePars.paramsOk = true;
        }

        return func_compilePars;
    }

    internal static ReadWriteParams parseReadWirteArgs(string[] parameters)
    {
        ReadWriteParams func_readWritePars = new ReadWriteParams();
        int cnt = 0;
        foreach (string p in parameters)
        {
            if (cnt > 0 && !string.IsNullOrEmpty(p))
            {
                if (p.Contains("ipAdd"))
                {
                    func_readWritePars.ipAdd = p.Replace("ipAdd=", "");
                    func_readWritePars.ipAdd = func_readWritePars.ipAdd.Replace("'", ""); // Single quotes
                }
                if (p.Contains("cfgFile"))
                {
                    func_readWritePars.cfgFile = p.Replace("cfgFile=", "");
                    func_readWritePars.cfgFile = func_readWritePars.cfgFile.Replace("'", ""); // Single quotes
                }
                if (p.Contains("logFile"))
                {
                    func_readWritePars.logFile = p.Replace("logFile=", "");
                    func_readWritePars.logFile = func_readWritePars.logFile.Replace("'", ""); // Single quotes
                }
                // When no argument mentions sendFlags the constructor's "0" stays in place.
                if (p.Contains("sendFlags"))
                {
                    func_readWritePars.sendFlags = p.Replace("sendFlags=", "");
                    func_readWritePars.sendFlags = func_readWritePars.sendFlags.Replace("'", ""); // Single quotes
                }
            }
            cnt++;
        }

        if (func_readWritePars.ipAdd != "" && func_readWritePars.cfgFile != "")
        {
            func_readWritePars.paramsOk = true;
        }

        return func_readWritePars;
    }
}

/// <summary>
/// Result of parseCompileArgs; every string starts empty rather than null so callers can compare
/// against "" and pass values straight on.
/// </summary>
public class CompileParams
{
    public string cfgFile { get; set; }
    public string cfgSave { get; set; }
    public string logFile { get; set; }
    public bool paramsOk { get; set; }

    public CompileParams()
    {
        cfgFile = "";
        cfgSave = "";
        logFile = "";
        paramsOk = false;
    }

}

/// <summary>
/// Result of parseReadWirteArgs; sendFlags starts as "0" so an omitted flag parses to 0 in
/// WriteConfiguration, while the other strings start empty.
/// </summary>
public class ReadWriteParams
{
    public string ipAdd { get; set; }
    public string cfgFile { get; set; }
    public string logFile { get; set; }
    public string sendFlags { get; set; }
    public bool paramsOk { get; set; }

    public ReadWriteParams()
    {
        ipAdd = "";
        cfgFile = "";
        logFile = "";
        sendFlags = "0";
        paramsOk = false;
    }
}
