/*
 * Default activity view model: it adds nothing to BaseActivityViewModel and passes the activity
 * straight to the base constructor.
 */
using FENTATIA.Model.Tasks;

namespace FENTATIA.UI.Tasks.Default
{
    public class ActivityViewModel : BaseActivityViewModel
    {
        public ActivityViewModel(BaseActivity activity) : base(activity)
        {
            
        }
    }
}
