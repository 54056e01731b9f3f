namespace FENTATIA.Model.Tasks.ExportDriver
{
    /// <summary>
    /// One step of the driver export task; it only forwards its name to the base activity.
    /// </summary>
    public class Activity : BaseActivity
    {
        public Activity(string name) : base(name) { }
    }
}
