/*
 * Command that deletes the selected Rtc activity from the function view model's RtcActivities and,
 * when that activity's option in OptionManager carries the IsTemporary flag, removes the option as
 * well. It is enabled only while an activity is selected, and it raises CanExecuteChanged through
 * the UI dispatcher whenever SelectedRtcActivity changes so bound controls re-query it.
 */
using FENTATIA.UI.Extensions;
using System;
using System.ComponentModel;
using System.Windows.Input;
using System.Windows.Threading;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Parameters.v2;
using FENTATIA.UI.Controls;

namespace FENTATIA.UI.Wizards.Functions.SmartLight.Pages.Commands
{
    using Dispatcher = System.Windows.Threading.Dispatcher;

    public class Step23RtcRemoveActivityCommand : ICommand
    {
        private readonly FnViewModel _fnViewModel;
        private readonly Dispatcher _dispatcher;

        public event EventHandler CanExecuteChanged;

        protected Dispatcher Dispatcher => _dispatcher;

        public bool CanExecute(object parameter)
        {
            // A null selection disables the command, since Execute would have nothing to remove.
            return _fnViewModel != null && _fnViewModel.SelectedRtcActivity != null;
        }

        public Step23RtcRemoveActivityCommand(FnViewModel fnViewModel)
        {
            // Uses the application's dispatcher when a WPF Application exists and otherwise the
            // dispatcher of the thread constructing the command.
            _dispatcher = System.Windows.Application.Current != null ? System.Windows.Application.Current.Dispatcher : Dispatcher.CurrentDispatcher;
            _fnViewModel = fnViewModel;
            _fnViewModel.PropertyChanged += FnViewModel_PropertyChanged;
        }

        public void DeregisterEvents()
        {
            _fnViewModel.PropertyChanged -= FnViewModel_PropertyChanged;
        }

        private void FnViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals(nameof(_fnViewModel.SelectedRtcActivity)))
            {
                Dispatcher.InvokeIfRequired(() => CanExecuteChanged?.Invoke(this, new EventArgs()));
            }
        }

        public void Execute(object parameter)
        {
            // Checked again because Execute can be called without going through CanExecute; with
            // no selection nothing happens.
            if (_fnViewModel.SelectedRtcActivity != null)
            {
                OptionManager tmpMgr = OptionManager.Instance;
                // Looks up the option by the activity's ParamertId; a null result means only the
                // list entry is removed.
                var paramactivityoption = tmpMgr.Get(_fnViewModel.SelectedRtcActivity.ParamertId);
                // HasFlag requires every bit of IsTemporary to be set; options without it stay
                // registered in the manager after their activity leaves the list.
                if (paramactivityoption != null && paramactivityoption.FullAssetsState.HasFlag(FENTATIA.Assets.Asset.AssetState.IsTemporary))
                    tmpMgr.Remove(paramactivityoption);
                // Runs after the option lookup, which still reads SelectedRtcActivity.
                _fnViewModel.RtcActivities.Remove(_fnViewModel.SelectedRtcActivity);
            }
        }

        #region PROPERTIES

        private Installation CurrInstallation => Installation.GetInstance();

        #endregion
    }
}
