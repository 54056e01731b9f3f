/*
 * Announces one UpgradeEnum.Step of Server. FileProgress stays 0 unless a percent is passed, which
 * happens only in the installer download progress callback.
 */
using FENTATIA.Events;
using FENTATIA.Model.WorkSpace.Upgrade;

namespace FENTATIA.Model.WorkSpace.Events
{
    public class UpgradeEvent : BaseEventModel
    {
        public const string Name = "UWP.Model.WorkSpace.Events.UpgradeEvent";

        public UpgradeEvent(UpgradeEnum.Step step, int fileProgress = 0) : base(Name)
        {
            Step = step;
            FileProgress = fileProgress;
        }

        public UpgradeEnum.Step Step { get; internal set; }

        public int FileProgress { get; internal set; }
    }
}
