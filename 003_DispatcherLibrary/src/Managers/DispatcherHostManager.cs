/*
 * Launches a host executable named Dispatcher.Host.exe that sits in the same directory as the
 * executing assembly. The manager is a lazily created singleton reached through Instance, and its
 * protected constructor keeps other code from making more. Start runs the executable with no
 * arguments, and Stop runs it again with --quit. No handle to a launched process is kept.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;


namespace Dispatcher.Library.Managers {

  internal class DispatcherHostManager : IDispatcherHostManager {
    private static readonly Lazy<IDispatcherHostManager> _instance = new(() => new DispatcherHostManager());

    /// <summary>
    /// The path is built on first use from the directory of the executing assembly.
    /// </summary>
    private Lazy<string> _dispatcherHostName = new(() => Path.Combine(
      Path.GetDirectoryName(
        Assembly.GetExecutingAssembly().Location), "Dispatcher.Host.exe"));

    public static IDispatcherHostManager Instance => _instance.Value;

    protected DispatcherHostManager() { }

    private string DispatcherHostName => _dispatcherHostName.Value;

    /// <summary>
    /// Returns false when the start throws or no process comes back. Output is not
    /// redirected.
    /// </summary>
    private bool StartProcess(string processName, string args = "") {
      try {
        var process = UwpProcess.Start(new ProcessStartInfo {
          FileName = processName,
          CreateNoWindow = true,
          UseShellExecute = false,
          RedirectStandardError = false,
          RedirectStandardOutput = false,
          Arguments = args
        });
        // Success means only that a process object came back; the launched program is not waited
        // on or checked.
        return process != null;
      } catch (Exception) {
        return false;
      }
    }

    public bool Start() {
      return StartProcess(DispatcherHostName);
    }

    public bool Stop() {
      return StartProcess(DispatcherHostName, "--quit");
    }
  }
}
