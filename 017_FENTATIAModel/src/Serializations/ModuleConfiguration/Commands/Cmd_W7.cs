/*
 * W7 command; CommandFrameFactory supplies its entire five-byte frame, nothing added here.
 */
namespace FENTATIA.Model.Serializations.ModuleConfiguration.Commands
{
    internal class Cmd_W7 : CommandBase
    {
        public Cmd_W7() : base(AvailableCommands.W7)
        {

        }
    }
}
