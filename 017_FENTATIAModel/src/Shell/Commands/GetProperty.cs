/*
 * Shell command, hidden from the help listing, that takes one property name argument.
 */
using FENTATIA.Model.Installation;
using FENTATIA.Model.Interfaces;

namespace FENTATIA.Model.Shell.Commands
{
    public class GetProperty : BaseShellCommand
    {
        public GetProperty(string cmdParams = null) : base(cmdParams)
        {
            // Marks the command so help output can leave it out.
            HiddenFromHelp = true;
        }

        private string PropertyName { get; set; }

        /// <summary>
        /// Stores the first argument as given, with no trimming or check, and ignores extra
        /// arguments. A missing argument returns true after a message.
        /// </summary>
        public override bool OnParseCmdParams(string[] cmdArgs)
        {
            if (cmdArgs == null || cmdArgs.Length < 1)
            {
                NotifyProgress("This command requires one PropertyName");
                return true;
            }

            if (cmdArgs != null && cmdArgs.Length >= 1)
            {
                  this.PropertyName = cmdArgs[0];
            }

            return false;
        }

        public override string HelpString()
        {
            return "getproperty(partial_property_name): enumerate property that contain the specified text in the name";
        }

        protected override void OnExecute()
        {
        }
    }
}
