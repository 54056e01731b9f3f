/*
 * Runs one action only in the first running process of the entry assembly and the other in later
 * ones. It tells them apart with a named system mutex built from the entry assembly's name.
 */
using System;
using System.IO;
using System.Reflection;
using System.Threading;

namespace Ixritor.Dispatcher.Library.Cores
{
    public static class SingleInstanceRunner
    {
        public static void Run(Action firstInstanceAction, Action anotherInstanceAction = null)
        {
            var assemblyName = Assembly.GetEntryAssembly().GetName().Name;
            var singleton = new Mutex(true, $"{assemblyName}.Singleton", out bool isFirstInstance);
            if (isFirstInstance)
            {
                firstInstanceAction?.Invoke();
            }
            else
            {
                anotherInstanceAction?.Invoke();
            }
            // Keeps the mutex object alive until the chosen action has returned, so the name stays
            // held while the first instance runs.
            GC.KeepAlive(singleton);
        }
    }
}
