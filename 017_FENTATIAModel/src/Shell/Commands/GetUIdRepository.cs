/*
 * Lists every installed element of the current installation as its UId, name and family, one
 * progress line each; the class does not override HelpString.
 */
using FENTATIA.Model.Installation;

namespace FENTATIA.Model.Shell.Commands
{
    public class GetUIdRepository : BaseShellCommand
    {
        public GetUIdRepository(string cmdParams = null) : base(cmdParams)
        {
        }

        protected override void OnExecute()
        {
            foreach (var item in CurrentInstallation.InstalledElements)
            {
                this.NotifyProgress("IIdentificable {0} | {1} - {2}", item.UId, item.Name, item.Family);
            }
        }
    }
}
