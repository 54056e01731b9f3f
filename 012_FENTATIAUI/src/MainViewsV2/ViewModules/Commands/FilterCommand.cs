/*
 * Provides a WPF command whose CanExecute depends only on live data being off and no task being in
 * progress. The class also holds RowFilter, a predicate that decides whether a module row is
 * visible. The predicate combines three settings: subnet grouping hides submaster rows, a
 * non-empty _filterText requires a text match, and FilterInContext requires the row to be in the
 * context.
 */
using FENTATIA.UI.Extensions;
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using FENTATIA.Model.Installation;
using FENTATIA.UI.Controls;

namespace FENTATIA.UI.MainViewsV2.ViewModules.Commands
{
    /// <summary>
    /// FilterCommand
    /// </summary>
    public class FilterCommand : ICommand
    {
        readonly UcModuleViewModel _ucModuleViewModel;
        private readonly System.Windows.Threading.Dispatcher _dispatcher = Application.Current != null ? Application.Current.Dispatcher : System.Windows.Threading.Dispatcher.CurrentDispatcher;
        
        protected System.Windows.Threading.Dispatcher Dispatcher => _dispatcher;

        #region ICommand Members

        public event EventHandler CanExecuteChanged;

        public bool CanExecute(object parameter)
        {
            if (_ucModuleViewModel == null) return false;
            return !CurrInstallation.IsLiveDataEnabled && !CurrInstallation.IsTaskInProgress;
        }

        /// <summary>
        /// While empty, RowFilter skips text matching and decides on the context setting alone.
        /// </summary>
        private string _filterText = string.Empty;

        public FilterCommand(UcModuleViewModel ucModuleViewModel)
        {
            _ucModuleViewModel = ucModuleViewModel;
            _ucModuleViewModel.PropertyChanged += _ucModuleViewModel_PropertyChanged;
        }

		/// <summary>
		/// Deregistrazione eventi
		/// </summary>
		public void DeregisterEvents()
		{
			_ucModuleViewModel.PropertyChanged -= _ucModuleViewModel_PropertyChanged;
		}

		/// <summary>
		/// Only IsLiveDataEnabled is watched, since CanExecute does not look at the selection.
		/// </summary>
		private void _ucModuleViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("IsLiveDataEnabled"))
            {
                Dispatcher.InvokeIfRequired(() =>
                {
                    CanExecuteChanged?.Invoke(this, new EventArgs());
                }, DispatcherPriority.Normal);
            }
        }

        private static Installation CurrInstallation => Installation.GetInstance();

        public void Execute(object parameter)
        {
        }

        private bool RowFilter(object item)
        {
            // A null item, or any item that is not a RowModuleViewModel, is hidden.
            var value = item as RowModuleViewModel;

            if (value == null)
                return false;

            // Submaster rows are hidden whenever grouping by subnet is on, before any text or
            // context test.
            bool result;

            // La visibilità degli elementi di tipo subMaster viene determinata per default
            if (_ucModuleViewModel.IsGroupingBySubnetEnable && value.IsSubmaster)
                return false;

            // SMSinAsString is searched as is, while Name, LocationName and PartNumberDisplay are
            // upper-cased first; a null field counts as no match. So a _filterText of "ABC"
            // matches the Name "xabcx", but with "abc" only an exact-case hit in SMSinAsString can
            // match.
            if (!String.IsNullOrEmpty(_filterText))
            {
                // vede se è un match con ciò che viene scritto in filtro
                bool textMatch = ((value.SMSinAsString != null ? value.SMSinAsString.Contains(_filterText) : false)
                    || (value.Name != null ? value.Name.ToUpperInvariant().Contains(_filterText) : false)
                    || (value.LocationName != null ? value.LocationName.ToUpperInvariant().Contains(_filterText) : false)
                    || (value.PartNumberDisplay != null ? value.PartNumberDisplay.ToUpperInvariant().Contains(_filterText) : false));

                // se è stato impostato di filtrare quelli visibili nel contesto
                if (_ucModuleViewModel.FilterInContext)
                {
                    // Both must hold, so a text hit outside the context stays hidden.
                    result = textMatch && (value.IsInContext);
                }
                else
                {
                    result = textMatch;
                }
            }
            else
            {
                // se è stato impostato di filtrare quelli visibili nel contesto
                if (_ucModuleViewModel.FilterInContext)
                {
                    result = value.IsInContext;
                }
                else
                {
                    // No text and no context filter, so every remaining row is shown.
                    result = true;
                }
            }

            return result;
        }
        #endregion ICommand Members
    }
}
