/*
 * Stores the Label of a PropertyLocal control and raises PropertyChanged only when the stored
 * string really changes.
 */
using System;
using FENTATIA.UI.Controls;

namespace FENTATIA.UI.PanelEditor.Components
{
    public class PropertyLocalViewModel : BaseViewModel
    {
        public PropertyLocalViewModel()
        {
        }

        private string _Label;
        public string Label
        {
            get => _Label;
            set
            {
                // Ordinal check: case differences count as a change, and null against null is
                // skipped.
                if (string.Equals(_Label, value, StringComparison.Ordinal))
                    return;
                _Label = value;
                OnPropertyChanged(nameof(Label));
            }
        }
    }
}
