/*
 * Starts a process and returns the started Process. The file-name overload uses shell execute, so
 * the shell resolves the name rather than requiring an executable path.
 */
using System.Diagnostics;

namespace Dispatcher.Library;

public static class UwpProcess
{
    public static Process Start(string fileName)
    {
        var proc = new Process { StartInfo = { FileName = fileName, UseShellExecute = true } };
        proc.Start();
        return proc;
    }
    
    public static Process Start(ProcessStartInfo startInfo)
    {
        var proc = new Process { StartInfo = startInfo };
        proc.Start();
        return proc;
    }
}
