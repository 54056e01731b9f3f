/*
 * Models one step of a DALI dimmer sequence as a standalone bindable object with level, delay,
 * colour and option settings. The integer level is mirrored in LevelSetCurrentValue. Each change
 * there is written back into the option and turned into a display label by a delegate. That
 * delegate is chosen through FactoryFunction from a label-generator part number. The option value
 * is a bit set of SmartLightOptionSet flags, kept in two forms: SelectedOption holds the combined
 * number and SelectedOptionsSet holds the individual flags. Setting either form rebuilds the
 * other. The constructor creates the options from FactoryOption and loads the available option set
 * for a sequence step from LightDaliHelper.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using FENTATIA.Model.Common;
using FENTATIA.Model.Factories;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Options;
using FENTATIA.Model.PredefinedFunctions;
using FENTATIA.ObjectModel.OptionModels.Functions.FnSmartLight;

namespace FENTATIA.Model.Core.Functions
{
    /// <summary>
    /// State item that belongs to a sequence.
    /// </summary>
    [Serializable]
    public class SequenceDimmerForDaliAction : INotifyPropertyChanged
    {
        private bool _isColorVisible;
        private Dictionary<SmartLightOptionSet, string> _availableOptionsSet;
        private int _order;
        private OptionRangeValued<int> _levelSet;
        private int _levelSetCurrentValue;
        private OptionRangeValued<int> _delay;
        private string _sequenceSelectedActionLabel;
        private OptionRangeValued<int> _colorSet;
        /// <summary>
        /// Stays null until LabelGeneratorPartNumber is set to a value other than its initial
        /// "NONE", so no label is produced before then.
        /// </summary>
        private GetSequenceEventLabelDelegate GetSequenceEventLabel;

        public string LabelGeneratorPartNumber
        {
            get { return _labelGeneratorPartNumber; }
            set
            {
                // Only a changed part number picks a new generator and recomputes the label from
                // the current level. Setting "NONE" on a fresh object does nothing.
                if (_labelGeneratorPartNumber != value)
                {
                    _labelGeneratorPartNumber = value;
                    GetSequenceEventLabel = GetLabelDelegateByPartNumber(_labelGeneratorPartNumber);
                    SequenceSelectedActionLabel = GetSequenceEventLabel(_levelSet.CurrentValue);
                }
            }
        }

        /// <summary>
        /// return a delegate to the good function to call through the good object instance (based on partnumber)
        /// </summary>
        /// <param name="_labelGeneratorPartNumber"></param>
        /// <returns></returns>
        private GetSequenceEventLabelDelegate GetLabelDelegateByPartNumber(string _labelGeneratorPartNumber)
        {
            // Returns the GetEventLabel method bound to the generator object that the factory
            // returns for this part number.
            return FactoryFunction.GetFunctionStateLabelGenerator(_labelGeneratorPartNumber).GetEventLabel;
        }

        /// <summary>
        /// IsColorVisible Propertychanged
        /// </summary>
        public bool IsColorVisible
        {
            get { return _isColorVisible; }
            set
            {
                if (_isColorVisible != value)
                {
                    _isColorVisible = value;
                    OnPropertyChanged("IsColorVisible");
                }
            }
        }


        /// <summary>
        /// Property AvailableOptionsSet PropertyChanged
        /// </summary>
        public Dictionary<SmartLightOptionSet, string>  AvailableOptionsSet
        {
            get { return _availableOptionsSet; }
            set
            {
                if (_availableOptionsSet == value) return;
                _availableOptionsSet = value;
                OnPropertyChanged("AvailableOptionsSet");
            }
        }


        /// <summary>
        /// The 0-index based order of this sequence state item in it's owning sequence.
        /// </summary>
        public int Order
        {
            get { return _order; }
            set
            {
                if (_order != value)
                {
                    _order = value;
                    OnPropertyChanged("Order");
                }
            }
        }


        /// <summary>
        /// Level set of this sequence step
        /// </summary>
        public OptionRangeValued<int> LevelSet
        {
            get { return _levelSet; }
            set
            {
                // After the new option is stored, its current value is copied into
                // LevelSetCurrentValue. For example, with a cached 40 and a new option at 70, the
                // cache becomes 70, the option is written 70 again and the label is rebuilt. If
                // the new option also holds 40, nothing follows the LevelSet notification.
                if (_levelSet != value)
                {
                    _levelSet = value;
                    OnPropertyChanged("LevelSet");
                    LevelSetCurrentValue = _levelSet.CurrentValue;
                }
            }
        }

        /// <summary>
        /// Current value of the level set, kept in sync with LevelSet and the action label
        /// </summary>
        public int LevelSetCurrentValue
        {
            get { return _levelSetCurrentValue; }
            set
            {
                // The cached value and LevelSet.CurrentValue are kept equal by writing through.
                // The constructor sets _levelSet directly, so the cache starts at 0 until one of
                // the two properties is assigned.
                if (_levelSetCurrentValue != value)
                {
                    _levelSetCurrentValue = value;
                    LevelSet.CurrentValue = _levelSetCurrentValue;
                    OnPropertyChanged("LevelSetCurrentValue");
                    // The label is refreshed only once a generator has been chosen. The int level
                    // is passed to a delegate that takes a double.
                    if (GetSequenceEventLabel != null)
                    {
                        SequenceSelectedActionLabel = GetSequenceEventLabel.Invoke(_levelSet.CurrentValue);
                    }
                }
            }
        }
        public OptionRangeValued<int> Delay
        {
            get { return _delay; }
            set
            {
                if (_delay == value) return;
                _delay = value;
                OnPropertyChanged("Delay");
            }
        }


        /// <summary>
        /// Property SequenceSelectedActionLabel PropertyChanged. 
        /// </summary>
        public string SequenceSelectedActionLabel
        {
            get
            {
                return _sequenceSelectedActionLabel; 
            }
            set
            {
                // The equality check stops a repeated label from raising a notification.
                if ((_sequenceSelectedActionLabel != value))
                {
                    _sequenceSelectedActionLabel = value;
                    OnPropertyChanged("SequenceSelectedActionLabel");
                }
            }
        }


        public OptionRangeValued<int>  ColorSet
        {
            get { return _colorSet; }
            set
            {
                if (_colorSet == value) return;
                _colorSet = value;
                OnPropertyChanged("ColorSet");
            }
        }


        /// <summary>
        /// Filled by no code in this class. The constructor only sets it to an empty dictionary.
        /// </summary>
        private IDictionary<int, string> _availableOptions;


        /// <summary>
        /// Available options
        /// </summary>
        public IDictionary<int, string> AvailableOptions
        {
            get { return _availableOptions; }
            set
            {
                if (_availableOptions == value) return;
                _availableOptions = value;
                OnPropertyChanged("AvailableOptions");
            }
        }


        private List<Object> _selectedOptionsSet = new List<object>();
        private OptionRangeValued<int>  _selectedOption;
        /// <summary>
        /// Initial part number. LabelGeneratorPartNumber treats it as the current value, so only a
        /// different string triggers a generator lookup.
        /// </summary>
        private string _labelGeneratorPartNumber = "NONE";

        /// <summary>
        /// List containing the selected options by the user thanks to this list Option is filled with sum of options
        /// </summary>
        public List<Object> SelectedOptionsSet
        {
            get { return _selectedOptionsSet; }
            set
            {
                // Every new list is stored and notified. Its items are then unboxed as int and
                // summed into SelectedOption.CurrentValue, so each item must be a
                // SmartLightOptionSet or int value. An empty list writes 0.
                if (_selectedOptionsSet == value) return;
                _selectedOptionsSet = value;
                OnPropertyChanged("SelectedOptionsSet");
                SelectedOption.CurrentValue = _selectedOptionsSet.Cast<int>().Sum(item => item);
            }
        }


        /// <summary>
        /// SelectedOption option is = sum of options filled from SelectedOptionsSet
        /// </summary>
        public OptionRangeValued<int>  SelectedOption
        {
            get { return _selectedOption; }
            set
            {
                if (_selectedOption == value) return;
                _selectedOption = value;

                OnPropertyChanged("SelectedOption");

                // Rebuilds the flag list from the new option's value. Through SelectedOptionsSet,
                // the sum of the recognised flags is written back into that same option.
                ManageSelectedOptionsSet(_selectedOption.CurrentValue);
            }
        }


        /// <summary>
        /// transform a option (byte) in multiple option (int)
        /// </summary>
        /// <param name="currentValue"></param>
        public void ManageSelectedOptionsSet(int currentValue)
        {
            // initialize options function list
            List<Object> selectedOptions = new List<Object>();
            // get function current option according to actions
            var option = (SmartLightOptionSet)currentValue;
            // Seven flags are tested in a fixed order, and the list keeps that order. A value with
            // two of these flags set yields a two-item list. Bits that match none of the seven are
            // dropped when the list is summed back.
            if (option.HasFlag(SmartLightOptionSet.CurvePropagation))
            {
                selectedOptions.Add(SmartLightOptionSet.CurvePropagation);
            }

            if (option.HasFlag(SmartLightOptionSet.AddDelayBeforeLighting))
            {
                selectedOptions.Add(SmartLightOptionSet.AddDelayBeforeLighting);
            }
            if (option.HasFlag(SmartLightOptionSet.AddDelayAfterLighting))
            {
                selectedOptions.Add(SmartLightOptionSet.AddDelayAfterLighting);
            }
            if (option.HasFlag(SmartLightOptionSet.FadingEffect))
            {
                selectedOptions.Add(SmartLightOptionSet.FadingEffect);
            }
            if (option.HasFlag(SmartLightOptionSet.BlinkingEffect))
            {
                selectedOptions.Add(SmartLightOptionSet.BlinkingEffect);
            }
            if (option.HasFlag(SmartLightOptionSet.BypassEffect))
            {
                selectedOptions.Add(SmartLightOptionSet.BypassEffect);
            }
            if (option.HasFlag(SmartLightOptionSet.Memorization))
            {
                selectedOptions.Add(SmartLightOptionSet.Memorization);
            }

            // A fresh list is always a new reference, so the SelectedOptionsSet setter always runs
            // and overwrites SelectedOption.CurrentValue with the recognised flags.
            SelectedOptionsSet = selectedOptions;
        }
        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string propertyName)
        {
            // The handler is copied to a local first, so a subscriber removed between the null
            // check and the call cannot cause a null invocation.
            var handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// global method that generates a string that match with action triggered ( "A", "B" or "A|B")
        /// </summary>
        /// <returns> the label related to the state choosen</returns>
        public delegate String GetSequenceEventLabelDelegate(double state);


        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="fun"></param>
        /// <param name="ordinalCounter"></param>
        /// <param name="name"></param>
        public SequenceDimmerForDaliAction(Interfaces.IFunction fun, int ordinalCounter, string name)
        {
            // Both dictionaries are set through their properties. No one can have subscribed yet,
            // so no event is raised.
            AvailableOptions = new Dictionary<int, string>();
            AvailableOptionsSet = new Dictionary<SmartLightOptionSet, string>();
            _levelSet = FactoryOption.GetOption(OptionFamilies.SingleRangeInt, fun) as OptionRangeValued<int>;
            _delay = FactoryOption.GetOption(OptionFamilies.SingleRangeInt, fun) as OptionRangeValued<int>;
            _selectedOption = FactoryOption.GetOption(OptionFamilies.SingleRangeInt, fun) as OptionRangeValued<int>;
            _colorSet = FactoryOption.GetOption(OptionFamilies.SingleRangeInt, fun) as OptionRangeValued<int>;
            // Colour is visible by default for every new step.
            IsColorVisible = true;
            bool isAIvailable = true;
            bool isNightLight = true;
            if (fun != null)
            {
                PredefinedFunctionHelper.GetAsPredefinedFunction(fun);
            }

            // Replaces the empty dictionary set above with the helper's option set for a sequence
            // step, requested with both the night-light and the AI flag as true.
            AvailableOptionsSet = LightDaliHelper.GetInstance().GetAvailableOptionSet(LightDaliHelper.FunctionStep.Sequence, isNightLight, isAIvailable);

        }
    }
}
