/*
 * Three WPF commands bound to one UcDownloadViewModel: one filters the module list view by text,
 * one copies a network's checked state onto its modules, and one sets the view model's IsDone
 * flag. Each command subscribes to the view model in its constructor and raises CanExecuteChanged
 * so bound controls query it again. The filter command does this when the module list collection
 * changes. The other two do it when IsWorking changes, passing the event through a dispatcher, and
 * they report themselves unavailable while IsWorking is true.
 */
namespace FENTATIA.UI.Controls.Download.Commands
{
    public class ApplyFiltersCommand :
        System.Windows.Input.ICommand
    {
        private readonly UcDownloadViewModel _downloadViewModel;
        /// <summary>
        /// Upper-cased copy of FilterText taken at Execute time, so later edits to the text have no
        /// effect until the command runs again; when it is null or empty, every module row passes.
        /// </summary>
        private string _filterText = string.Empty;
        public event System.EventHandler CanExecuteChanged;
        public ApplyFiltersCommand(UcDownloadViewModel downloadManagerViewModel)
        {
            _downloadViewModel = downloadManagerViewModel;
            // Raising CanExecuteChanged on each collection change lets the filter control
            // re-enable once modules appear.
            _downloadViewModel.ModuleList.CollectionChanged += OnBacnetObjectListCollectionChanged;
        }
        private void OnBacnetObjectListCollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (CanExecuteChanged != null)
            {
                CanExecuteChanged(this, new System.EventArgs());
            }
        }
        /// <summary>
        /// Available only when the module list holds at least one entry.
        /// </summary>
        public bool CanExecute(object parameter)
        {
            return _downloadViewModel != null
                && System.Linq.Enumerable.Any(_downloadViewModel.ModuleList);
        }
        public void Execute(object parameter)
        {
            // Both sides are upper-cased so matching ignores case: a filter of "ab" becomes "AB"
            // and matches a Name of "xAbc" once that is upper-cased to "XABC".
            _filterText = _downloadViewModel.FilterText == null ? null : _downloadViewModel.FilterText.ToUpperInvariant();
            _downloadViewModel.IsWorking = true;
            // RowFilter decides which items the view source shows; IsWorking is switched on and
            // back off around the assignment.
            _downloadViewModel.ModuleListViewSource.Filter = RowFilter;
            _downloadViewModel.IsWorking = false;
        }
        private bool RowFilter(object item)
        {
            // Items that are not module view models are always hidden.
            var module = item as FENTATIA.UI.Controls.Download.DownloadViewModels.ModuleViewModel;
            if (module == null)
            {
                return false;
            }
            if (string.IsNullOrEmpty(_filterText))
            {
                return true;
            }
            // A row stays visible if any one of Name, Network or SinAddress contains the text; a
            // null field counts as no match rather than throwing.
            return (module.Name != null && module.Name.ToUpperInvariant().Contains(_filterText))
                || (module.Network != null && module.Network.ToUpperInvariant().Contains(_filterText))
                || (module.SinAddress != null && module.SinAddress.ToUpperInvariant().Contains(_filterText));
        }
    }
    public class CheckedChangeCommand :
        System.Windows.Input.ICommand
    {
        private UcDownloadViewModel _downloadViewModel;
        private readonly System.Windows.Threading.Dispatcher _dispatcher;
        protected System.Windows.Threading.Dispatcher Dispatcher { get { return _dispatcher; } }
        public event System.EventHandler CanExecuteChanged;
        public CheckedChangeCommand(UcDownloadViewModel downloadManagerViewModel)
        {
            // Uses the application dispatcher when an Application exists, otherwise the dispatcher
            // of the thread building the command; handlers then run through it.
            _dispatcher = System.Windows.Application.Current != null
                ? System.Windows.Application.Current.Dispatcher
                : System.Windows.Threading.Dispatcher.CurrentDispatcher;
            _downloadViewModel = downloadManagerViewModel;
            _downloadViewModel.PropertyChanged += _bacnetManagerViewModel_PropertyChanged;
        }
        private void _bacnetManagerViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if ("IsWorking".Equals(e.PropertyName))
            {
                // CanExecuteChanged is raised through the captured dispatcher at Normal priority,
                // so listeners see it via that dispatcher whichever thread changed IsWorking.
                FENTATIA.UI.Extensions.WPFControlThreadingExtensions.InvokeIfRequired(Dispatcher, () =>
                {
                    if (CanExecuteChanged != null)
                    {
                        CanExecuteChanged(this, new System.EventArgs());
                    }
                }, System.Windows.Threading.DispatcherPriority.Normal);
            }
        }
        public bool CanExecute(object parameter)
        {
            if (_downloadViewModel == null)
            {
                return false;
            }
            return !_downloadViewModel.IsWorking;
        }
        public void Execute(object parameter)
        {
            // The parameter must be a NetworkViewModel; null or any other type makes this a no-op.
            var srcNetVm = parameter as FENTATIA.UI.Controls.Download.DownloadViewModels.NetworkViewModel;
            if (srcNetVm == null)
            {
                return;
            }
            // Modules belong to the network when their Network string equals the source's; ToList
            // fixes the set before any module is changed.
            var modules = System.Linq.Enumerable.ToList(
                System.Linq.Enumerable.Where(_downloadViewModel.ModuleList, m => m.Network == srcNetVm.Network));
            foreach (var module in modules)
            {
                // Every matching module takes the network's IsChecked value.
                module.IsCheckedWithoutNotify(srcNetVm.IsChecked);
            }
        }
    }
    public class CloseCommand :
        System.Windows.Input.ICommand
    {
        private UcDownloadViewModel _downloadViewModel;
        private readonly System.Windows.Threading.Dispatcher _dispatcher;
        protected System.Windows.Threading.Dispatcher Dispatcher { get { return _dispatcher; } }
        public event System.EventHandler CanExecuteChanged;
        public CloseCommand(UcDownloadViewModel downloadViewModel)
        {
            // Same dispatcher choice as the checked command, so CanExecuteChanged is raised the
            // same way.
            _dispatcher = System.Windows.Application.Current != null
                ? System.Windows.Application.Current.Dispatcher
                : System.Windows.Threading.Dispatcher.CurrentDispatcher;
            _downloadViewModel = downloadViewModel;
            _downloadViewModel.PropertyChanged += _bacnetManagerViewModel_PropertyChanged;
        }
        private void _bacnetManagerViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if ("IsWorking".Equals(e.PropertyName))
            {
                FENTATIA.UI.Extensions.WPFControlThreadingExtensions.InvokeIfRequired(Dispatcher, () =>
                {
                    if (CanExecuteChanged != null)
                    {
                        CanExecuteChanged(this, new System.EventArgs());
                    }
                }, System.Windows.Threading.DispatcherPriority.Normal);
            }
        }
        public bool CanExecute(object parameter)
        {
            if (_downloadViewModel == null)
            {
                return false;
            }
            return !_downloadViewModel.IsWorking;
        }
        public void Execute(object parameter)
        {
            // Setting IsDone is the command's only effect; whatever watches that flag carries out
            // the close.
            _downloadViewModel.IsDone = true;
        }
    }
}
