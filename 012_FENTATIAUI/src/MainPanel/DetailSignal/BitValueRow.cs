/*
 * Holds one bit of a numeric signal value for display. The row keeps a bit index and a label, and
 * UpdateVal sets BitVal from that bit of an incoming number. Setters raise a change notification
 * only when the value actually differs.
 */
using System;
using FENTATIA.UI.Controls;
using FENTATIA.Assets;
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Functions;

namespace FENTATIA.UI.MainPanel.DetailSignal
{
    public class BitValueRow : FENTATIA.UI.Controls.BaseViewModel
    {
        int _bit;
        string _bitTxt;
        bool _bitVal;

        public BitValueRow(int bit, string bitTxt)
        {
            Bit = bit;
            BitTxt = bitTxt;
        }

        public int Bit
        {
            get { return _bit; }
            internal set
            {
                if (_bit == value) return;
                _bit = value;
                OnPropertyChanged("Bit");
            }
        }

        public string BitTxt
        {
            get { return _bitTxt; }
            internal set
            {
                if (string.Equals(_bitTxt, value, StringComparison.Ordinal)) return;
                _bitTxt = value;
                OnPropertyChanged("BitTxt");
            }
        }

        public bool BitVal
        {
            get { return _bitVal; }
            set
            {
                if (_bitVal == value) return;
                _bitVal = value;
                OnPropertyChanged("BitVal");
            }
        }


        public void UpdateVal(double val)
        {
            int i = (int)val;
            // The double is truncated toward zero before masking. For val 5.7 and Bit 2, (int)5.7
            // is 5 (binary 101), and 5 & 4 is 4, so BitVal becomes true. C# masks an int shift
            // count to its low five bits, so a Bit of 32 behaves like 0.
            BitVal = (i & (1 << Bit)) != 0;
        }
    }
}
