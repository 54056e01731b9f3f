/*
 * An ICommand that removes the wizard's selected RTC activity from FnViewModel.RtcActivities,
 * first removing that activity's option from OptionManager when the option carries the Added flag.
 * It listens to the view model's PropertyChanged and re-raises CanExecuteChanged on the captured
 * dispatcher. DeregisterEvents must be called to drop that subscription.
 */
using FENTATIA.UI.Extensions;
using System;
using System.Windows;
using System.Windows.Input;
using FENTATIA.Model.Parameters.v2;
using FENTATIA.UI.Controls;

namespace FENTATIA.UI.Wizards.Functions.Program.Pages.Commands
{
    using Dispatcher = System.Windows.Threading.Dispatcher;

    /// <summary>
    /// Removes the selected RTC activity (and the option it added); enabled while
    /// SelectedRtcActivity is set, as the switch wizard's command of the same name.
    /// </summary>
    public class StepRtcRemoveActivityCommand : ICommand
    {
        private readonly FnViewModel _fnViewModel;

        public event EventHandler CanExecuteChanged;

        protected Dispatcher Dispatcher { get; }

        public StepRtcRemoveActivityCommand(FnViewModel fnViewModel)
        {
            // When there is no Application, the dispatcher of the thread that creates the command
            // is captured instead.
            Dispatcher = Application.Current != null ? Application.Current.Dispatcher : Dispatcher.CurrentDispatcher;

            _fnViewModel = fnViewModel;
            // The view model holds this handler until DeregisterEvents runs, so the command stays
            // reachable from the view model until then.
            _fnViewModel.PropertyChanged += FnViewModel_PropertyChanged;
        }

        public bool CanExecute(object parameter)
        {
            return _fnViewModel?.SelectedRtcActivity != null;
        }

        public void DeregisterEvents()
        {
            _fnViewModel.PropertyChanged -= FnViewModel_PropertyChanged;
        }

        private void FnViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Only a change of SelectedRtcActivity re-queries CanExecute. The event is raised
            // through the captured dispatcher.
            if (e.PropertyName.Equals("SelectedRtcActivity"))
                Dispatcher.InvokeIfRequired(() => { CanExecuteChanged?.Invoke(this, new EventArgs()); });
        }

        public void Execute(object parameter)
        {
            if (_fnViewModel.SelectedRtcActivity == null)
                return;

            // The option is looked up through the selected activity's ParamertId before the
            // activity leaves the list. An option found without the Added flag stays in
            // OptionManager.
            var option = OptionManager.Instance.Get(_fnViewModel.SelectedRtcActivity.ParamertId);
            if (option != null && option.FullAssetsState.HasFlag(Assets.Asset.AssetState.Added))
                OptionManager.Instance.Remove(option);

            _fnViewModel.RtcActivities.Remove(_fnViewModel.SelectedRtcActivity);
        }
    }
}
