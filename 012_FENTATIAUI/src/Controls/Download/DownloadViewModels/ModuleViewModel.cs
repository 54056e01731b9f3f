/*
 * Module row of the download tree. Its tooltip text is chosen from the current status icon URI.
 * Checking a module propagates upward: every network row carrying the same Network value is
 * checked too, silently, through IsCheckedWithoutNotify. Equality and hashing use Uid alone, so
 * two instances with the same Uid behave as the same module in collections and comparisons.
 */
using System.Linq;
using FENTATIA.UI.Common;
using FENTATIA.UI.Controls.Download.Commands;
using FENTATIA.UI.Extensions;

namespace FENTATIA.UI.Controls.Download.DownloadViewModels
{
    public class ModuleViewModel : DownloadItemViewModel
    {
        public ModuleViewModel(UcDownloadViewModel dmVm) : base(dmVm)
        {
        }

        public string SubmasterSinAddress
        {
            get => _submasterSinAddress;
            set
            {
                if (_submasterSinAddress != value)
                {
                    _submasterSinAddress = value;
                    OnPropertyChanged(() => SubmasterSinAddress);
                }
            }
        }

        public string SubmasterName
        {
            get => _submasterName;
            set
            {
                if (_submasterName != value)
                {
                    _submasterName = value;
                    OnPropertyChanged(() => SubmasterName);
                }
            }
        }

        public string ToolTipDescription => GetToolTipDescription(StatusIcon);

        /// <summary>
        /// Maps each of the five known status icons to its localized label. An unknown or null path
        /// falls back to the error label.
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

        protected override void OnCheckedChanged(bool fromValue, bool toValue)
        {
            // A module with no network name never touches network rows.
            if (!string.IsNullOrEmpty(Network))
            {
                // This module's field is already updated, so when it has just been checked, the
                // test always finds at least the module itself. The loop below only ever sets
                // true, so unchecking never clears a network row.
                var changedModule = _downloadViewModel.ModuleList.ToList().Where(m => m.IsChecked && m.Network == Network).Any();
                if (changedModule)
                {
                    // Every network row with a matching name is marked, bypassing its IsEnabled
                    // test and its own CheckedChanged command.
                    var changed = _downloadViewModel.NetworkList.ToList().Where(s => s.Network == Network).ToList();
                    foreach (var item in changed)
                    {
                        item.IsCheckedWithoutNotify(true);
                    }
                }
            }
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            var p = obj as ModuleViewModel;
            if ((object) p == null) return false;
            // Two distinct instances with Uid 7 compare equal here and with ==. GetHashCode
            // returns the matching Uid-based hash, which keeps dictionaries and sets consistent
            // with this equality.
            return Uid == p.Uid;
        }

        public static bool operator ==(ModuleViewModel a, ModuleViewModel b)
        {
            // The same reference is equal, including when both are null. Exactly one null operand
            // is unequal.
            if (ReferenceEquals(a, b))
                return true;

            if (((object) a == null) || ((object) b == null))
                return false;

            return a.Uid == b.Uid;
        }

        public static bool operator !=(ModuleViewModel obj1, ModuleViewModel obj2)
        {
            return !(obj1 == obj2);
        }

        public override int GetHashCode()
        {
            return Uid.GetHashCode();
        }

        private string _submasterSinAddress;
        private string _submasterName;
    }
}
