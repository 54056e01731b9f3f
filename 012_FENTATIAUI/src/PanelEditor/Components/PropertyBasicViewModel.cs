/*
 * A single Label property that raises PropertyChanged only on a real change, letting the
 * PropertyBasic control sync with it without looping.
 */
using System;
using DevExpress.Xpf.Bars;
using FENTATIA.UI.Controls;

namespace FENTATIA.UI.PanelEditor.Components
{
    public class PropertyBasicViewModel : BaseViewModel
    {
        public PropertyBasicViewModel()
        {
        }

        private string _Label;
        public string Label
        {
            get => _Label;
            set
            {
                // Ordinal comparison, so "Name" and "name" count as different values, and two
                // nulls count as equal.
                if (string.Equals(_Label, value, StringComparison.Ordinal))
                    return;
                _Label = value;
                OnPropertyChanged(nameof(Label));
            }
        }
    }
}
