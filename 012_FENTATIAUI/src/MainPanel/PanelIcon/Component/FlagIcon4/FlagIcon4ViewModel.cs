/*
 * Holds the IconItem4 for a FlagIcon4 control and raises PropertyChanged only when the new value
 * compares unequal with !=.
 */
using FENTATIA.UI.Controls;

namespace FENTATIA.UI.MainPanel.PanelIcon.Component.FlagIcon4
{
    public class FlagIcon4ViewModel : BaseViewModel
    {

        private IconItem4 _IconItem;

        public FlagIcon4ViewModel()
        {

        }

        public IconItem4 IconItem
        {
            get => _IconItem;
            set
            {
                // This check stops the echo from FlagIcon4, which writes the value back into its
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
