/*
 * Holds one Label string and raises PropertyChanged only when it actually changes.
 */
using System;
using FENTATIA.UI.Controls;

namespace FENTATIA.UI.PanelEditor.Components
{
    public class PropertyAdvanceViewModel : BaseViewModel
    {
        public PropertyAdvanceViewModel()
        {
        }

        private string _Label;
        public string Label
        {
            get => _Label;
            set
            {
                // Ordinal equality means only an exact, case-sensitive match is ignored, and null
                // equals null.
                if (string.Equals(_Label, value, StringComparison.Ordinal))
                    return;
                _Label = value;
                OnPropertyChanged(nameof(Label));
            }
        }
    }
}
