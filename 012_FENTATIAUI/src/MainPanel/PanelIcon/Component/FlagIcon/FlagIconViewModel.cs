/*
 * Holds the IconItem for a FlagIcon control and raises PropertyChanged only when the new value
 * compares unequal with !=.
 */
using FENTATIA.UI.Controls;

namespace FENTATIA.UI.MainPanel.PanelIcon.Component.FlagIcon
{
    public class FlagIconViewModel : BaseViewModel
    {

        private IconItem _IconItem;

        public FlagIconViewModel()
        {

        }

        public IconItem IconItem
        {
            get => _IconItem;
            set
            {
                // This check ends the loop with FlagIcon, which copies the value back into its own
                // dependency property.
                if (_IconItem != value)
                {
                    _IconItem = value;
                    OnPropertyChanged(nameof(IconItem));
                }
            }
        }
    }
}
