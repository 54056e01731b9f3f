/*
 * Runs one of two actions, depending on whether this is the first running process of the entry
 * assembly on the machine. A named mutex keeps track of that.
 */
using System;
using System.IO;
using System.Reflection;
using System.Threading;

namespace Dispatcher.Library.Cores
{
    public static class SingleInstanceRunner
    {
        public static void Run(Action? firstInstanceAction, Action? anotherInstanceAction = null)
        {
            var appName = Assembly.GetEntryAssembly()!.GetName().Name!;
            // The out flag is true only when this call created the mutex. A second process started
            // while the first is still running sees false.
            var singletonMutex = new Mutex(true, appName + ".Singleton", out var onlyInstance);

            if (onlyInstance)
                firstInstanceAction?.Invoke();
            else
                anotherInstanceAction?.Invoke();

            // Keeps the mutex reachable until both actions have returned, so the collector cannot
            // close it while the first instance is still running.
            GC.KeepAlive(singletonMutex);
        }
    }
}
