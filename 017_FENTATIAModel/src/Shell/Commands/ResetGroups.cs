/*
 * Clears the groups allocated in the GroupManager singleton, bracketing the Reset call with start
 * and stop progress messages. GetGroups prints the groups of this same manager.
 */
using FENTATIA.Model.Core;
using FENTATIA.Model.Management.Dupline.Groups;

namespace FENTATIA.Model.Shell.Commands
{
    public class ResetGroups : BaseShellCommand
    {
        public ResetGroups(string cmdParams = null) : base(cmdParams)
        {
        }

        public override string HelpString()
        {
            return "ResetGroups(): azzera gli elementi allocati nel group manager";
        }

        protected override void OnExecute()
        {
            var gMan = GroupManager.Instance;
            this.NotifyProgress("Start reset groups");
            gMan.Reset();
            this.NotifyProgress("Stop reset groups");
        }
    }
}
