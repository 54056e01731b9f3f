/*
 * Parses a typed command line into a lower-cased command name and a raw parameter string, creates
 * the matching command class by reflection and runs it, and sends every piece of output as text to
 * all registered views. The commands are found once, when the single instance is built, from the
 * concrete subclasses of BaseShellCommand in that class's assembly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FENTATIA.Model.Interfaces;

namespace FENTATIA.Model.Shell
{
    /// <summary>
    /// The debug shell: runs a command line such as getobject(100) with the shell command of that
    /// name (case ignored) and sends what the command writes to the observing views. "help" lists
    /// the commands that are not hidden from help.
    /// </summary>
    public class ShellManager
    {
        private static readonly ShellManager _instance = new ShellManager();
        private readonly Dictionary<string, IShellObserver> _observers = new Dictionary<string, IShellObserver>();
        private readonly Dictionary<string, Type> _commands;

        private ShellManager()
        {
            // Keys are the lower-cased type names, which is what makes lookup ignore case; two
            // command classes whose names differ only in case would make ToDictionary throw while
            // the instance is built.
            _commands = typeof(BaseShellCommand).Assembly.GetTypes()
                .Where(t => t.IsSubclassOf(typeof(BaseShellCommand)) && !t.IsAbstract)
                .ToDictionary(t => t.Name.ToLowerInvariant(), t => t);
        }

        public static ShellManager GetInstance()
        {
            return _instance;
        }

        public void AddObserver(IShellObserver observer)
        {
            // Observers are keyed by ViewName, so a second observer with the same view name
            // replaces the first.
            lock (_observers)
                _observers[observer.ViewName] = observer;
        }

        public void RemoveObserver(string viewName)
        {
            lock (_observers)
                _observers.Remove(viewName);
        }

        public string[] AvailableCommandNames()
        {
            return _commands.Values.Select(t => t.Name).OrderBy(n => n).ToArray();
        }

        public void Notify(string text)
        {
            IShellObserver[] observers;
            // Copies the observers under the lock and calls them outside it, so a view that adds
            // or removes observers while handling text does not change the collection being
            // enumerated.
            lock (_observers)
                observers = _observers.Values.ToArray();
            foreach (var observer in observers)
                observer.NotifyView(new ShellViewUpdateInfo { TextToAdd = text });
        }

        public void ExecuteShellCommand(string cmd)
        {
            cmd = (cmd ?? string.Empty).Trim();
            int open = cmd.IndexOf('(');
            string name = (open < 0 ? cmd : cmd.Substring(0, open)).Trim().ToLowerInvariant();
            // The parameters are everything after the first '(' with trailing ')' removed:
            // 'GetObject( 100 )' gives name 'getobject' and parameters ' 100 ' with inner spaces
            // kept; with no '(' the parameters are null.
            string cmdParams = open < 0 ? null : cmd.Substring(open + 1).TrimEnd().TrimEnd(')');

            if (name == "help")
            {
                foreach (var type in _commands.Values.OrderBy(t => t.Name))
                {
                    var help = (BaseShellCommand)Activator.CreateInstance(type, new object[] { null });
                    if (!help.HiddenFromHelp)
                        Notify(help.HelpString() + Environment.NewLine);
                }
                return;
            }

            if (!_commands.TryGetValue(name, out Type commandType))
            {
                Notify("Unknown command: " + name + Environment.NewLine);
                return;
            }

            try
            {
                var command = (BaseShellCommand)Activator.CreateInstance(commandType, new object[] { cmdParams });
                command.Execute();
            }
            catch (Exception ex)
            {
                // Activator wraps constructor failures in TargetInvocationException, so the inner
                // message is the one shown.
                Notify(name + " failed: " + (ex.InnerException ?? ex).Message + Environment.NewLine);
            }
        }
    }
}
