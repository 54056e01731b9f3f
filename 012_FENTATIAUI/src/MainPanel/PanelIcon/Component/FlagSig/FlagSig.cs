/*
 * View model for a signal indicator that matches one whole value, not a bit. The index serves as
 * the value to compare. Update sets State to the configured color on an exact match, and to 0
 * otherwise. Tooltip and Visibility are fixed at construction.
 */
using System.Collections.Generic;
using System.Windows;
using FENTATIA.UI.Controls;

namespace FENTATIA.UI.MainPanel.PanelIcon.Component.FlagSig
{
    public class FlagSig : BaseViewModel
    {
       private readonly int _mask;

        public Visibility Visibility { get; } = Visibility.Hidden;
        public FlagSig(IDictionary<int, string> dic, int index, int color, bool notVisibile = false)
        {
            // A null dictionary or a missing key leaves the match value 0, the color 0 and
            // Visibility Hidden, so State can only ever be 0.
            if (dic == null) return;
            
            if (dic.ContainsKey(index))
            {
                Tooltip = dic[index];
                // The index itself is stored here, not 1 << index.
                _mask = index;
                _color = color;
                // notVisibile hides an entry even when the key is found.
                Visibility = notVisibile ? System.Windows.Visibility.Hidden : System.Windows.Visibility.Visible;                            
            }       
        }

       private readonly int _color;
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
        
        public string Tooltip { get; }
     
        public void Update(int val)
        {
            // Example: index 5 and color 2 give Update(5) → State 2, and Update(4) → State 0.
            State = (val == _mask) ? _color : 0;
        } 

    }
}
