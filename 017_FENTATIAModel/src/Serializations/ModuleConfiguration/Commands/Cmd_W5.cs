/*
 * W5 command; its five-byte frame comes wholly from CommandFrameFactory.
 */
namespace FENTATIA.Model.Serializations.ModuleConfiguration.Commands
{
    internal class Cmd_W5 : CommandBase
    {
        public Cmd_W5() : base(AvailableCommands.W5)
        {
        }

        
    }
}
