/*
 * A step view model holding an integer State and a Tooltip, each raising PropertyChanged only when
 * the value really changes. It has no visibility logic of its own.
 */
using System;
using FENTATIA.UI.Controls;

namespace FENTATIA.UI.MainPanel.PanelIcon.Component.StepDct
{
    public class StepDct : BaseViewModel
    {
        private int _state;

        public int State
        {
            get => _state;
            set
            {
                if (_state != value)
                {
                    _state = value;
                    OnPropertyChanged(nameof(State));
                }
            }
        }

        private string _tooltip;

        public string Tooltip
        {
            get => _tooltip;
            set
            {
                // Ordinal comparison treats text that differs only in case as a change.
                if (string.Equals(_tooltip, value, StringComparison.Ordinal)) return;

                _tooltip = value;
                OnPropertyChanged(nameof(Tooltip));
            }
        }
    }
}
