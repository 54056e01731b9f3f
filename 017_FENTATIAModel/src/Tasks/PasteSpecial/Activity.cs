namespace FENTATIA.Model.Tasks.PasteSpecial
{
    /// <summary>
    /// One step of the paste-special task; it only forwards its name to the base activity.
    /// </summary>
    public class Activity : BaseActivity
    {
        public Activity(string name) : base(name) { }
    }
}
