using System;
using System.Linq;

namespace FENTATIA.Model.Shell
{
    /// <summary>
    /// A command of the debug shell, written as name(arg1,arg2,...). The shell creates it with the
    /// text between the brackets; Execute splits it into arguments, lets the command parse them
    /// (true means they are wrong and the command does not run) and runs it. Its output goes to the
    /// shell's observers line by line.
    /// </summary>
    public abstract class BaseShellCommand
    {
        protected BaseShellCommand(string cmdParamsStr = null)
        {
            CmdParamsString = cmdParamsStr;
        }

        public string CmdParamsString { get; protected set; }

        /// <summary>
        /// Left out of the shell's help list.
        /// </summary>
        public bool HiddenFromHelp { get; protected set; }

        public string Name => GetType().Name;

        protected Installation.Installation CurrentInstallation => Installation.Installation.GetInstance();

        /// <summary>
        /// Splits the parameter text at commas; spaces and quotes around each argument are dropped.
        /// </summary>
        public static string[] SplitParams(string cmdParamsStr)
        {
            if (string.IsNullOrWhiteSpace(cmdParamsStr))
                return new string[0];
            return cmdParamsStr.Split(',').Select(a => a.Trim().Trim('"', '\'')).ToArray();
        }

        public void Execute()
        {
            if (OnParseCmdParams(SplitParams(CmdParamsString)))
                return;
            OnExecute();
        }

        public virtual bool OnParseCmdParams(string[] cmdArgs)
        {
            return false;
        }

        public virtual string HelpString()
        {
            return Name + "()";
        }

        protected abstract void OnExecute();

        protected void NotifyProgress(string format, params object[] args)
        {
            string text = args == null || args.Length == 0 ? format : string.Format(format, args);
            ShellManager.GetInstance().Notify(text + Environment.NewLine);
        }
    }
}
