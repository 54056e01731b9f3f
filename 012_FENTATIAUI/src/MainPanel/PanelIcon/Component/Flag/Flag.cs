/*
 * View model for one bit-flag indicator. A bit mask is fixed at construction, and Update sets
 * State to 1 when that bit is present in a value, or 0 otherwise. One constructor turns a bit
 * index into the mask 1 << index and takes its tooltip from a label dictionary. The other takes a
 * ready mask and a localization key. Visibility is Visible only for a non-zero mask. Each setter
 * raises PropertyChanged only on a real change.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using NLog;
using FENTATIA.Localization;
using FENTATIA.Localization.Interfaces;
using FENTATIA.UI.Controls;
using FENTATIA.Model;

namespace FENTATIA.UI.MainPanel.PanelIcon.Component.Flag
{
    public class Flag : BaseViewModel
    {
        private int _mask;

        private int _state;

        public Flag() { Tooltip = ""; }

        /// <summary>
        /// Example: index 3 with a label gives mask 8. An index missing from the dictionary leaves
        /// mask 0, a null Tooltip and Visibility Hidden.
        /// </summary>
        public Flag(IDictionary<int, string> bitLabels, int index)
        {
            // With a null dictionary the constructor returns early, so Visibility keeps its Hidden
            // initial value.
            if (bitLabels == null) return;

            if (bitLabels.ContainsKey(index))
            {
                Tooltip = bitLabels[index];
                _mask = 1 << index;
            }
                
            Visibility = _mask != 0 ? Visibility.Visible : Visibility.Hidden;            
        }

        public Flag(ILocalizationKey loc, int mask)
        {

            // A null key gives placeholder text instead of a localized tooltip.
            Tooltip = loc != null ? loc.Localize() : "Tooltip to do";
            _mask = mask;
            
            // Mask 0 hides the flag, since Update can then only produce 0.
            Visibility = mask != 0 ? Visibility.Visible : Visibility.Hidden;
        }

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
                if (string.Equals(_tooltip, value, StringComparison.Ordinal)) return;

                _tooltip = value;
                OnPropertyChanged(nameof(Tooltip));
            }
        }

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

        public void Update(int val)
        {
            // Example: mask 8 and val 10 (binary 1010) gives 8 & 10 = 8, so State becomes 1. With
            // val 5 the result is 0, so State becomes 0.
            State = (val & _mask) != 0 ? 1 : 0;
        }
    }
}
