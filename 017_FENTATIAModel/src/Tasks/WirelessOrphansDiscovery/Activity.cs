/*
 * The concrete activity types for this namespace; neither adds anything to BaseActivity.
 */
namespace FENTATIA.Model.Tasks.WirelessOrphansDiscovery
{
    public class Activity : BaseActivity
    {
        public Activity(string name) : base(name) { }
    }
    public class ActivityUserMatching : Activity
    {
        public ActivityUserMatching(string name) : base(name)
        {
        }
    }
}
