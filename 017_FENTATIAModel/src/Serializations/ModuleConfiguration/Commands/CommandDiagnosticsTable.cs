/*
 * Holds the diagnostic error bits of one firmware revision; FillModuleSection writes a
 * diagnostic_flag block from it only when ErrorBits is non-empty. The constructor starts ErrorBits
 * as an empty list.
 */
using System.Collections.Generic;
namespace FENTATIA.Model.Serializations.ModuleConfiguration.Commands
{
    internal class CommandDiagnosticsTable : ICommand
    {
        public CommandDiagnosticsTable()
        {
            Command = AvailableCommands.Diagnostics;
            ErrorBits = new List<ErrorBit>();
        }

        public AvailableCommands Command { get; private set; }

        public override string ToString()
        {
            return base.ToString();
        }
        public string FwRevision { get; internal set; }

        public List<ErrorBit> ErrorBits { get; internal set; }
    }
}
