/*
 * Implements the command that removes the selected RTC activity from FnViewModel.RtcActivities. It
 * also drops the matching option from OptionManager when that option carries the Added asset
 * state. It is enabled only while SelectedRtcActivity is non-null. It re-raises CanExecuteChanged
 * through the captured dispatcher whenever the view model reports a SelectedRtcActivity change, so
 * bound buttons query it again.
 */
using FENTATIA.UI.Extensions;
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using FENTATIA.Model.Parameters.v2;
using FENTATIA.UI.Controls;

namespace FENTATIA.UI.Wizards.Functions.Switch.Pages.Commands
{
    using Dispatcher = System.Windows.Threading.Dispatcher;

    public class StepRtcRemoveActivityCommand : ICommand
    {
        private readonly FnViewModel _fnViewModel;
        private readonly Dispatcher _dispatcher;

        public event EventHandler CanExecuteChanged;

        protected Dispatcher Dispatcher => _dispatcher;

        public bool CanExecute(object parameter)
        {
            if (_fnViewModel == null)
                return false;

            return _fnViewModel.SelectedRtcActivity != null;
        }

        public StepRtcRemoveActivityCommand(FnViewModel fnViewModel)
        {
            _dispatcher = Application.Current != null ? Application.Current.Dispatcher : Dispatcher.CurrentDispatcher;

            _fnViewModel = fnViewModel;
            _fnViewModel.PropertyChanged += FnViewModel_PropertyChanged;
        }

        public void DeregisterEvents()
        {
            _fnViewModel.PropertyChanged -= FnViewModel_PropertyChanged;
        }

        private void FnViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Other property names are ignored, because CanExecute reads only SelectedRtcActivity.
            if (e.PropertyName.Equals("SelectedRtcActivity"))
                Dispatcher.InvokeIfRequired(() => { CanExecuteChanged?.Invoke(this, new EventArgs()); }, System.Windows.Threading.DispatcherPriority.Normal);
        }

        public void Execute(object parameter)
        {
            if (_fnViewModel.SelectedRtcActivity != null)
            {
                var optionsManager = OptionManager.Instance;
                // The option is looked up by the activity's ParamertId while the activity is still
                // selected, before it leaves the collection.
                var option = optionsManager.Get(_fnViewModel.SelectedRtcActivity.ParamertId);

                if (option != null)
                {
                    // HasFlag also matches states that include Added alongside other flags.
                    // Options without Added stay registered, and the activity is removed from the
                    // list either way.
                    if(option.FullAssetsState.HasFlag(Assets.Asset.AssetState.Added))                    
                        optionsManager.Remove(option);                    
                }

                _fnViewModel.RtcActivities.Remove(_fnViewModel.SelectedRtcActivity);
            }            
        }

        private Model.Installation.Installation CurrInstallation => Model.Installation.Installation.GetInstance();
    }
}
