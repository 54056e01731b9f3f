/*
 * Bindable view-model for one status bar entry, filled from an ItemStatusBar by Update. Each
 * setter raises PropertyChanged only when its value changes. Calling Update again with unchanged
 * text or flags therefore raises no notifications for those fields.
 */
using System;
using System.Windows.Media;
using FENTATIA.Model.CtrlManager;
using FENTATIA.Remote;
using FENTATIA.UI.Controls;

namespace FENTATIA.UI.MainView
{
    public class StatusBarItem : BaseViewModel
    {
        public ImageSource Icon
        {
            get => field;
            set
            {
                if (Equals(field, value)) { return; }

                field = value;

                OnPropertyChanged(nameof(Icon));
            }
        }

        public String Tooltip
        {
            get => field;
            set
            {
                // The comparison is ordinal: "Ready" and "ready" count as different values, so
                // switching between them notifies.
                if (String.Equals(field, value, StringComparison.Ordinal)) { return; }

                field = value;

                OnPropertyChanged(nameof(Tooltip));
            }
        }

        public Boolean IsVisble
        {
            get => field;
            set
            {
                if (field == value) return;

                field = value;

                OnPropertyChanged(nameof(IsVisble));
            }
        }

        public Boolean IsEnabled
        {
            get => field;
            set
            {
                if (field == value) return;

                field = value;

                OnPropertyChanged(nameof(IsEnabled));
            }
        }

        public String Text
        {
            get => field;
            set
            {
                if (String.Equals(field, value, StringComparison.Ordinal)) { return; }

                field = value;

                OnPropertyChanged(nameof(Text));
            }
        }

        public void Update(ItemStatusBar bar)
        {
            // LoadImage is called on every Update, whether or not IconPath changed. Icon notifies
            // only if the returned image differs by Equals.
            Icon = ObjectTypeManager.Instance.LoadImage(bar.IconPath);
            Tooltip = bar.Tooltip;
            IsVisble = bar.IsVisble;
            IsEnabled = bar.IsEnabled;
            Text = bar.Text;
        }
    }
}
