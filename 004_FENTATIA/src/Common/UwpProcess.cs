/*
 * Starts external processes through IProcessManager. StartProcess passes a file name to
 * Process.Start, the static Start opens a file name with UseShellExecute set, and the instance
 * Start runs a caller-built ProcessStartInfo as given.
 */
using System.Diagnostics;

namespace FENTATIA.Common
{
    public class UwpProcess : IProcessManager
    {
        #region IProcessManager Members

        public Process StartProcess(string fileName)
        {
            return Process.Start(fileName);
        }

        public static Process Start(string fileName)
        {
            Process result = new Process { StartInfo = { FileName = fileName, UseShellExecute = true } };
            result.Start();
            return result;
        }

        public Process Start(ProcessStartInfo startInfo)
        {
            Process result = new Process { StartInfo = startInfo };
            result.Start();
            return result;

        }
        #endregion
    }
}
