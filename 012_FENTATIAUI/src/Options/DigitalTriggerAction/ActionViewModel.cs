/*
 * A check box for one action under a trigger. IsEnable and IsChecked raise a change notification
 * only when the stored value really changes. SystemName and Label are plain properties, so setting
 * them after binding does not refresh the view.
 */
using FENTATIA.UI.Controls;

namespace FENTATIA.UI.Options.DigitalTriggerAction
{
    /// <summary>
    /// One action check box under a trigger: the xaml binds Label, IsChecked and IsEnable.
    /// </summary>
    public class ActionViewModel : BaseViewModel
    {
        private bool _isEnable;
        private bool _isChecked;

        public string SystemName { get; set; }

        public string Label { get; set; }

        public bool IsEnable
        {
            get => _isEnable;
            set
            {
                // Assigning the same value returns early, so setting the same value again raises
                // no PropertyChanged event and causes no rebinding work.
                if (_isEnable == value)
                {
                    return;
                }

                _isEnable = value;
                OnPropertyChanged(nameof(IsEnable));
            }
        }

        public bool IsChecked
        {
            get => _isChecked;
            set
            {
                if (_isChecked == value)
                {
                    return;
                }

                _isChecked = value;
                OnPropertyChanged(nameof(IsChecked));
            }
        }
    }
}
