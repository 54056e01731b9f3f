/*
 * Network row of the download tree. It owns two commands. AbortNetwork is bound to this row, so
 * the abort targets its SinAddress. CheckedChanged is bound to the shared download view model, and
 * the IsChecked hook runs it with this row as the parameter. Tooltip text follows the status icon,
 * and equality uses Uid only, as for module rows.
 */
using FENTATIA.UI.Common;
using FENTATIA.UI.Controls.Download.Commands;
using FENTATIA.UI.Extensions;

namespace FENTATIA.UI.Controls.Download.DownloadViewModels
{
    public class NetworkViewModel : DownloadItemViewModel
    {
        private AbortNetworkCommand _abortNetwork;
        private CheckedChangeCommand _checkedChanged;

        public NetworkViewModel(UcDownloadViewModel downloadViewModel) : base(downloadViewModel)
        {
            // The base constructor has already stored the download view model, so
            // _downloadViewModel is set by the time CheckedChanged is created.
            AbortNetwork = new AbortNetworkCommand(downloadViewModel, this);
            CheckedChanged = new CheckedChangeCommand(_downloadViewModel);
        }


        public AbortNetworkCommand AbortNetwork
        {
            get => _abortNetwork;
            set
            {
                // The static Equals falls back to the command's own equality, so assigning the
                // same instance raises nothing.
                if (Equals(_abortNetwork, value)) return;
                _abortNetwork = value;
                OnPropertyChanged(() => AbortNetwork);
            }
        }

        public CheckedChangeCommand CheckedChanged
        {
            get => _checkedChanged;
            set
            {
                if (Equals(_checkedChanged, value)) return;
                _checkedChanged = value;
                OnPropertyChanged(() => CheckedChanged);
            }
        }

        protected override void OnCheckedChanged(bool fromValue, bool toValue)
        {
            // The command is asked with a null parameter but executed with this row, so its
            // enablement cannot depend on which network changed.
            if (CheckedChanged.CanExecute(null))
                CheckedChanged.Execute(this);
        }

        public string ToolTipDescription => GetToolTipDescription(StatusIcon);

        /// <summary>
        /// An unknown or null icon path falls back to the error label, the same mapping module rows
        /// use.
        /// </summary>
        private string GetToolTipDescription(string currentStateImagePath)
        {
            switch (currentStateImagePath)
            {
                case "pack://application:,,,/UWP.UI;component/Resources/error.png":
                    return UILabels.Error.Localize();
                case "pack://application:,,,/UWP.UI;component/Resources/warning.png":
                    return UILabels.Warning.Localize();
                case "pack://application:,,,/UWP.UI;component/Resources/progress.png":
                    return UILabels.Runnning.Localize();
                case "pack://application:,,,/UWP.UI;component/Resources/enable.png":
                    return UILabels.Completed.Localize();
                case "pack://application:,,,/UWP.UI;component/Resources/progressBN.png":
                    return UILabels.ToBeComputed.Localize();
                default:
                    return UILabels.Error.Localize();
            }
        }

        
        /// <summary>
        /// Identity is Uid alone. A ModuleViewModel with the same Uid is never equal, because the
        /// cast fails.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            var p = obj as NetworkViewModel;
            if ((object)p == null) return false;
            return Uid == p.Uid;
        }

        public static bool operator ==(NetworkViewModel a, NetworkViewModel b)
        {
            if (ReferenceEquals(a, b))
                return true;

            // Exactly one null operand is unequal; the case where both are null was already caught
            // by ReferenceEquals.
            if (((object)a == null) || ((object)b == null))
                return false;

            return a.Uid == b.Uid;
        }

        public static bool operator !=(NetworkViewModel obj1, NetworkViewModel obj2)
        {
            return !(obj1 == obj2);
        }

        public override int GetHashCode()
        {
            return Uid.GetHashCode();
        }
    }
}
