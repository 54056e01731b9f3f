/*
 * View model for a step indicator whose Visibility follows State: Visible when State is positive,
 * Hidden when it is zero or negative. Tooltip is set independently and raises a change only when
 * the text differs.
 */
using System;
using System.Windows;
using FENTATIA.UI.Controls;

namespace FENTATIA.UI.MainPanel.PanelIcon.Component.Step
{
    public class Step : BaseViewModel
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
                    // Example: State 2 gives Visible, and State 0 or -1 gives Hidden. Visibility
                    // is recomputed only on a State change, so a value set directly lasts until
                    // State changes.
                    Visibility = State > 0 ? Visibility.Visible : Visibility.Hidden;
                }
            }
        }

        private string _tooltip;

        public string Tooltip
        {
            get => _tooltip;
            set
            {
                if (string.Equals(_tooltip, value, StringComparison.Ordinal)) return;

                _tooltip = value;
                OnPropertyChanged(nameof(Tooltip));
            }
        }

        /// <summary>
        /// The initial Hidden value matches the initial State of 0.
        /// </summary>
        private Visibility _visibility = Visibility.Hidden;

        public Visibility Visibility
        {
            get => _visibility;
            set
            {
                if (_visibility == value) return;

                _visibility = value;
                OnPropertyChanged(nameof(Visibility));
            }
        }
    }
}
