/*
 * Supplies a user control and its view model for choosing a counter reset mode from a fixed,
 * localized list. The view model's constructor fills CounterResetList with three entries keyed 0,
 * 1 and 2 and sets a localized tooltip. CounterReset holds the key of the current choice, and the
 * control's own code only loads its XAML.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace FENTATIA.UI.Controls.Generic.CounterReset
{
    public partial class CounterResetUc : UserControl
    {
        public CounterResetUc()
        {
            InitializeComponent();
        }
    }

    public class CounterResetViewModel : BaseViewModel
    {
        private int _CounterReset;
        private Dictionary<int, string> _CounterResetList;
        private string _TooltipCounterReset;

        /// <summary>
        /// The entries are added after the dictionary is assigned, so these additions raise no
        /// change notification. They are in place before any other code can hold a reference to
        /// this object.
        /// </summary>
        public CounterResetViewModel()
        {
            this.CounterResetList = new Dictionary<int, string>();
            this.CounterResetList.Add(0, FENTATIA.Localization.Keys.Signal.Properties.CounterReset.S00_Disabled.Localize());
            this.CounterResetList.Add(1, FENTATIA.Localization.Keys.Signal.Properties.CounterReset.S01_CounterResetAny.Localize());
            this.CounterResetList.Add(2, FENTATIA.Localization.Keys.Signal.Properties.CounterReset.S02_CounterReset0.Localize());  

            this.TooltipCounterReset = FENTATIA.Localization.Keys.Signal.Properties.CounterReset.Tooltip.Localize();
        }

        /// <summary>
        /// Holds a key of CounterResetList, which is 0 to 2 as filled here. The setter does not
        /// check that the key exists.
        /// </summary>
        public int CounterReset
        {
            get
            {
                return this._CounterReset;
            }
            set
            {
                if (this._CounterReset == value)
                {
                    return;
                }
                this._CounterReset = value;
                this.OnPropertyChanged("CounterReset");
            }
        }
        public Dictionary<int, string> CounterResetList
        {
            get
            {
                return this._CounterResetList;
            }
            set
            {
                // object.Equals compares dictionaries by reference, so a new dictionary with
                // identical entries is still reported as changed.
                if (object.Equals(this._CounterResetList, value))
                {
                    return;
                }
                this._CounterResetList = value;
                this.OnPropertyChanged("CounterResetList");
            }
        }
        public string TooltipCounterReset
        {
            get
            {
                return this._TooltipCounterReset;
            }
            set
            {
                if (string.Equals(this._TooltipCounterReset, value, StringComparison.Ordinal))
                {
                    return;
                }
                this._TooltipCounterReset = value;
                OnPropertyChanged("TooltipCounterReset");
            }
        }
    }
}
