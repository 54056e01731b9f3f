/*
 * W6 command with the default five-byte frame built by CommandFrameFactory.
 */
namespace FENTATIA.Model.Serializations.ModuleConfiguration.Commands
{
    internal class Cmd_W6 : CommandBase
    {
        public Cmd_W6() : base(AvailableCommands.W6)
        {

        }
    }
}
