namespace FENTATIA.Model.Tasks.DatabaseUpload
{
    /// <summary>
    /// One step of the database upload task; it only forwards its name to the base activity.
    /// </summary>
    public class Activity : BaseActivity
    {
        public Activity(string name) : base(name) { }
    }
}
