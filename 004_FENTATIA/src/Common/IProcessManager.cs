/*
 * Abstraction that starts a process from a file name and returns it.
 */
using System.Diagnostics;

namespace FENTATIA.Common
{
    public interface IProcessManager
    {
        Process StartProcess(string fileName);
    }
}
