/*
 * An activity whose only behaviour comes from BaseActivity, created by name.
 */
namespace FENTATIA.Model.Tasks.ConfigurationUpload
{
    public class Activity : BaseActivity
    {
        public Activity(string name)
            : base(name)
        {
        }
    }
}
