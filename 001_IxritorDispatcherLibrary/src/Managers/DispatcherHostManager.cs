/*
 * Launches a companion executable that sits beside this library's assembly, plainly to start it or
 * with a quit argument to stop it. One lazily created instance serves all callers, and the
 * executable path is built once, on first use. Start and Stop both go through one private
 * launcher, which reports success as whether a process object came back and turns any launch
 * exception into false.
 */
using Ixritor.Dispatcher.Library.Loggers;
using System;
using System.Diagnostics;
using System.Reflection;
using System.IO;

namespace Ixritor.Dispatcher.Library.Managers
{
    internal class DispatcherHostManager : IDispatcherHostManager
    {
        #region private properties
        private static readonly Lazy<IDispatcherHostManager> _instance = new Lazy<IDispatcherHostManager>(() =>
        {
            return new DispatcherHostManager();
        });

        /// <summary>
        /// The path is built from the directory of the executing assembly on first access and is
        /// not checked for existence here.
        /// </summary>
        private Lazy<string> _dispatcherHostName = new Lazy<string>(() => { return Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "Dispatcher.Host.exe"); });

        #endregion

        /// <summary>
        /// Gets the instance of the dispatcher host manager. This implementation is a singleton synchronized implementation
        /// </summary>
        public static IDispatcherHostManager Instance
        {
            get
            {
                return _instance.Value;
            }
        }

        #region constructor
        /// <summary>
        /// protected contructor. This class is singleton
        /// </summary>
        protected DispatcherHostManager() { }
        #endregion

        /// <summary>
        /// Gets the full path of the dispatcher host executable
        /// </summary>
        private string DispatcherHostName => _dispatcherHostName.Value;

        /// <summary>
        /// Runs without a window or shell; a failure such as a missing file is caught and returned
        /// as false.
        /// </summary>
        private bool StartProcess(string processName, string args  = "")
        {
            try
            {
                // True means only that a process object was returned, not that the launched
                // program did its work.
                return Process.Start(new ProcessStartInfo
                {
                    FileName = processName,
                    CreateNoWindow = true,
                    UseShellExecute = false,
                    RedirectStandardError = false,
                    RedirectStandardOutput = false,
                    Arguments = args
                }) != null;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public bool Start()
        {
            return this.StartProcess(DispatcherHostName);
        }

        public bool Stop()
        {
            // Launches a second host process with "--quit" rather than ending a process directly;
            // the result tells only whether that launch succeeded, not whether a running host
            // exited.
            return this.StartProcess(DispatcherHostName, "--quit");
        }
    }
}
