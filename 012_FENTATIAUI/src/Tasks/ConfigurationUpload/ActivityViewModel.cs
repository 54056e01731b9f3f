/*
 * Wraps a task activity as a list item view model by passing it unchanged to the base class.
 */
using FENTATIA.Model;
using FENTATIA.Model.Tasks;

namespace FENTATIA.UI.Tasks.ConfigurationUpload
{
    public class ActivityViewModel : BaseActivityViewModel
    {
        public ActivityViewModel(BaseActivity activity) : base(activity)
        {
        }
    }
}
