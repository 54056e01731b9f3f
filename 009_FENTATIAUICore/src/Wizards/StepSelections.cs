/*
 * Observable list of step selection entries; AddStepSelection only appends, raising the normal
 * collection-changed notification.
 */
using System.Collections.ObjectModel;

namespace FENTATIA.UI.Core.Wizards
{
    public class StepSelections : ObservableCollection<StepSelectionItem>
    {
        public void AddStepSelection(StepSelectionItem step)
        {
            Add(step);
        }
    }
}
