namespace FENTATIA.Model.Tasks.ConfigurationSwitch
{
    /// <summary>
    /// The type ActivityConfigurationSwitch.
    /// </summary>
    public class Activity : BaseActivity
    {
        /// <summary>
        /// Constructs the object
        /// </summary>
        public Activity(string name)
            : base(name)
        {
        }
    }
}
