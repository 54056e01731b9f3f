/*
 * Names an activity by passing its name to the BaseActivity constructor.
 */
using FENTATIA.Model.Interfaces;
using static FENTATIA.Model.Tasks.ImportSccFile.SccSignal;

namespace FENTATIA.Model.Tasks.ImportSccFile
{
    public class Activity: BaseActivity
    {
        public Activity(string name) : base(name) { }
    }
}
