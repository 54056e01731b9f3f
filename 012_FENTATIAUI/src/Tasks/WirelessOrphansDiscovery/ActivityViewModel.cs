/*
 * Row view model for wireless orphans discovery activities; it adds nothing to
 * BaseActivityViewModel and only forwards the activity.
 */
using FENTATIA.Model.Tasks;
using FENTATIA.Model.Tasks.WirelessOrphansDiscovery;
using FENTATIA.UI.Tasks.ViewCommands;

namespace FENTATIA.UI.Tasks.WirelessOrphansDiscovery
{
    public class ActivityViewModel : BaseActivityViewModel
    {
        public ActivityViewModel(BaseActivity activity) : base(activity)
        { }
    }
}
