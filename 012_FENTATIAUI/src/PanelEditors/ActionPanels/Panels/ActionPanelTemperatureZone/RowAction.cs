/*
 * Holds the bindable state of one row in the temperature-zone action panel: a key and label, a
 * checked flag, row visibility, a numeric range with step and current value, and a keyed list of
 * choices with the chosen key. Every property setter raises a change notification only when the
 * value actually differs. Checking or unchecking the row calls back into the owning view model's
 * UpdateAction, and hiding the row unchecks it. UpdateSet configures the numeric range, while
 * UpdateSelectSet and UpdateSelectSpeed both fill the same SetList and SetSelected and reveal the
 * selector.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;

using DevExpress.Xpf.Editors;

using FENTATIA.ObjectModel.OptionModels.Functions;
using FnTemperatureZone = FENTATIA.ObjectModel.OptionModels.Functions.FnTemperatureZone;
using FENTATIA.UI.Controls;

namespace FENTATIA.UI.PanelEditors.ActionPanels.Panels.ActionPanelTemperatureZone
{
    public class RowAction : BaseViewModel
    {
        #region [ Field CSharp ]

        /// <summary>
        /// Owning view model, notified through UpdateAction whenever Checked changes; it must be
        /// non-null before Checked changes, including through IsVisible.
        /// </summary>
        private ActionPanelTemperatureZoneViewModel _vm;

        /// <summary>
        /// Last argument used to build SetList; -1 differs from both methods' defaults, so the
        /// first call always builds the list.
        /// </summary>
        private int _setNumbers;
        private int _speedNumbers;
        #endregion [ Field CSharp ]

        /// <summary>
        /// The row starts hidden and unchecked, with an empty range, both editors collapsed and an
        /// empty choice list until one of the Update methods runs.
        /// </summary>
        public RowAction(int key, string text, ActionPanelTemperatureZoneViewModel vm)
        {
            _vm = vm;

            Key = key;
            Text = text;

            IsVisible = false;
            Checked = false;


            Max = 0;
            Min = 0;

            Increment = 0.1;
            Value = Min;

            VisibilitySelectSet = Visibility.Collapsed;
            VisibilitySetValue = Visibility.Collapsed;
            _setNumbers = -1;
            _speedNumbers = -1;
            SetSelected = 0;
            SetList = new Dictionary<int, string>();

        }


        #region [ Properties ]



        private int _key;

        public int Key
        {
            get => _key;
            set
            {
                if (_key == value) return;
                _key = value;
                OnPropertyChanged(nameof(Key));
            }
        }



        private string _text;

        public string Text
        {
            get => _text;
            set
            {
                if (string.Equals(_text, value, System.StringComparison.Ordinal)) return;
                _text = value;
                OnPropertyChanged(nameof(Text));
            }
        }



        private bool _Checked;

        public bool Checked
        {
            get => _Checked;
            set
            {
                if (_Checked != value)
                {
                    _Checked = value;
                    OnPropertyChanged(nameof(Checked));
                    // The notification fires after the new value is stored, so UpdateAction
                    // already sees the changed state.
                    _vm.UpdateAction();
                }
            }
        }



        private bool _IsVisible;

        public bool IsVisible
        {
            get => _IsVisible;
            set
            {
                if (_IsVisible != value)
                {
                    _IsVisible = value;
                    OnPropertyChanged(nameof(IsVisible));

                    // Hiding a checked row also unchecks it, which triggers UpdateAction through
                    // Checked; hiding an unchecked row does not.
                    if (!_IsVisible)
                    {
                        Checked = false;
                    }
                }
            }
        }






        private Visibility _VisibilitySelectSet;

        public Visibility VisibilitySelectSet
        {
            get => _VisibilitySelectSet;
            set
            {
                if (_VisibilitySelectSet == value) return;
                _VisibilitySelectSet = value;
                OnPropertyChanged(nameof(VisibilitySelectSet));
            }
        }



        private Visibility _VisibilitySetValue;

        public Visibility VisibilitySetValue
        {
            get => _VisibilitySetValue;
            set
            {
                if (_VisibilitySetValue == value) return;
                _VisibilitySetValue = value;
                OnPropertyChanged(nameof(VisibilitySetValue));
            }
        }




        private double _Max;

        public double Max
        {
            get => _Max;
            set
            {
                if (_Max == value) return;
                _Max = value;
                OnPropertyChanged(nameof(Max));
            }
        }



        private double _Min;

        public double Min
        {
            get => _Min;
            set
            {
                if (_Min == value) return;
                _Min = value;
                OnPropertyChanged(nameof(Min));
            }
        }

        private double _Increment;

        public double Increment
        {
            get => _Increment;
            set
            {
                if (_Increment == value) return;
                _Increment = value;
                OnPropertyChanged(nameof(Increment));
            }
        }



        private double _Value;

        public double Value
        {
            get => _Value;
            set
            {
                if (_Value == value) return;
                _Value = value;
                OnPropertyChanged(nameof(Value));
            }
        }


        private int _SetSelected;

        public int SetSelected
        {
            get => _SetSelected;
            set
            {
                if (_SetSelected == value) return;
                _SetSelected = value;
                OnPropertyChanged(nameof(SetSelected));
            }
        }


        private IDictionary<int, string> _SetList;

        public IDictionary<int, string> SetList
        {
            get => _SetList;
            set
            {
                if (Equals(_SetList, value)) return;
                _SetList = value;
                OnPropertyChanged(nameof(SetList));
            }
        }
        #endregion [ Properties ]

        /// <summary>
        /// Sets the range before testing Value, so the check uses the new bounds.
        /// </summary>
        public void UpdateSet(double def, double min, double max, double increment)
        {
            Increment = increment;
            Min = min;
            Max = max;

            // A value still inside the new range is kept; otherwise def is tried, then Min. For
            // example, with Value 0, min 10, max 50 and def 25, Value becomes 25; with def 60 it
            // becomes 10.
            if (Value < Min || Value > Max)
            {
                Value = def;
                if (Value < Min || Value > Max)
                {
                    Value = Min;
                }
            }

            VisibilitySetValue = Visibility.Visible;
        }


        /// <summary>
        /// A repeated call with the same spNum keeps the current list and selection and only makes
        /// the selector visible again.
        /// </summary>
        public void UpdateSelectSet(int spNum = 1)
        {
            if (_setNumbers != spNum)
            {
                _setNumbers = spNum;
                SetList = FnTemperatureZone.TemperatureZoneEnum.ActivateSetReal(_setNumbers);

                if (!SetList.ContainsKey(SetSelected))
                {
                    // Falls back to key 1 without checking that 1 is in the new list.
                    SetSelected = 1;
                }
            }

            VisibilitySelectSet = Visibility.Visible;
        }

        /// <summary>
        /// The speed list and the set list share SetList, so whichever method ran last decides the
        /// choices. Unlike UpdateSelectSet, visibility changes only when the speed differs from the
        /// cached one.
        /// </summary>
        public void UpdateSelectSpeed(int speed = 0)
        {
            if (_speedNumbers != speed)
            {
                _speedNumbers = speed;
                SetList = FnTemperatureZone.TemperatureZoneEnum.ActivateSpeedReal(speed);

                // An empty list hides the selector and leaves SetSelected unchanged.
                if (SetList.Count == 0)
                {
                    VisibilitySelectSet = Visibility.Collapsed;
                    return;
                }

                if (!SetList.ContainsKey(SetSelected))
                {
                    // Because the list is non-empty here, this picks the key of the dictionary's
                    // first enumerated entry.
                    SetSelected = SetList.FirstOrDefault().Key;
                }
                VisibilitySelectSet = Visibility.Visible;
            }
        }

    }

}
