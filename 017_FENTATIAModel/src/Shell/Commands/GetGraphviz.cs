/*
 * Shell command that accepts a function id argument and keeps a list of pairs that starts empty at
 * construction.
 */
using System.Collections.Generic;
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Interfaces;

namespace FENTATIA.Model.Shell.Commands
{
    public class GetGraphviz : BaseShellCommand
    {
        private IList<Pair> _pairs;
        public GetGraphviz(string cmdParams = null) : base(cmdParams)
        {
            _pairs = new List<Pair>();
        }

        public int? FunctionId { get; set; }

        /// <summary>
        /// Returns true with a message when no argument is given. Otherwise it returns false and
        /// sets FunctionId only when the first argument parses as an integer, so "abc" leaves it
        /// null without any message.
        /// </summary>
        public override bool OnParseCmdParams(string[] cmdArgs)
        {
            if (cmdArgs == null || cmdArgs.Length < 1)
            {
                NotifyProgress("This command requires one FunctionId");
                return true;
            }
            if (cmdArgs != null && cmdArgs.Length >= 1 && int.TryParse(cmdArgs[0], out int functionId))
            {
                FunctionId = functionId;
            }
            return false;
        }

        public override string HelpString()
        {
            return "getgraphviz(): plot graphviz source of a graph of the current config";
        }

        protected override void OnExecute()
        {
        }
    }
}
