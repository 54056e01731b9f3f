/*
 * Base for panel view models that holds the parent disaster recovery view model, set through the
 * overridable SetMainViewModel.
 */
using FENTATIA.ObjectModel;

namespace FENTATIA.UI.Controls.DisasterRecovery
{
    public abstract class UcPanelViewModelBase : BaseViewModel
    {
        protected UcDisasterRecoveryViewModel _mainViewModel;

        public virtual void SetMainViewModel(UcDisasterRecoveryViewModel vm)
        {
            _mainViewModel = vm;
        }
    }
}
