/*
 * Groups, for one firmware revision, the consumption text and command lists that FillModuleSection
 * turns into eeprom_table XML; each list stays null until set, and a null list or one that renders
 * to empty text is left out of the output. ToString falls back to object.ToString, which gives the
 * type name.
 */
using System.Collections.Generic;
namespace FENTATIA.Model.Serializations.ModuleConfiguration.Commands
{
    internal class CommandEepromTable : ICommand
    {
        public CommandEepromTable()
        {
            Command = AvailableCommands.EepromTable;
        }

        public AvailableCommands Command { get; private set; }

        public override string ToString()
        {
            return base.ToString();
        }

        public IList<ICommand> EepromCmds { get; internal set; }

        public string FwRevision { get; internal set; }

        public string Consumption { get; internal set; }

        public IList<ICommand> EepromTable { get; internal set; }

        public IList<ICommand> RadioData { get; internal set; }

        public IList<ICommand> DeviceData { get; internal set; }
    }
}
