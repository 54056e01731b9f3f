using FENTATIA.DataAccess.Database;
using FENTATIA.Model.ExtensionMethods;
using FENTATIA.Model.Global;
using FENTATIA.Model.Interfaces;
using static FENTATIA.Model.Tasks.ImportSccFile.SccSignal;

namespace FENTATIA.Model.Tasks.ImportSccFile
{
    /// <summary>
    /// Activity for the SCC file import; it only forwards its name to the base activity.
    /// </summary>
    public class Activity: BaseActivity
    {
        public Activity(string name) : base(name) { }
    }
}
