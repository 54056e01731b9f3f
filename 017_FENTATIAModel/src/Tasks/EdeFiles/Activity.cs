namespace FENTATIA.Model.Tasks.EdeFiles
{
    /// <summary>
    /// One step of the EDE files task; it only forwards its name to the base activity.
    /// </summary>
    public class Activity : BaseActivity
    {
        public Activity(string name) : base(name) { }
    }
}
