/*
 * Signal function item with one boolean option, whose display name and starting value the caller
 * supplies, plus an enabled flag that starts true. The option comes from FactoryOption and is set
 * to defaultValue, given the passed display name and no measure unit. Reset resets the base and
 * then that option.
 */
using System;
using FENTATIA.Common;
using FENTATIA.Model.Common;
using FENTATIA.Model.Factories;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Options;

namespace FENTATIA.Model.Core.Functions
{
    [Serializable]
    public class FunctionItemSignalWithOneBoolOption : FunctionItemSignal
    {
        #region Private Fields

        private OptionSingleValued<bool> _optionOne;

        /// <summary>
        /// Plain flag, true from construction, exposed through IsRangeOneEnabled.
        /// </summary>
        private bool _isOptionOneEnabled;

        #endregion Private Fields

        #region Public Constructors

        /// <summary>
        /// defaultValue is optional and false when omitted. optionDisplayName is stored as given,
        /// with no localization applied here.
        /// </summary>
        public FunctionItemSignalWithOneBoolOption(Interfaces.IFunction fun, int ordinalCounter, string name, string optionDisplayName, bool defaultValue = false)
            : base(fun, ordinalCounter, name)
        {
            _isOptionOneEnabled = true;
            _optionOne = FactoryOption.GetOption(OptionFamilies.SingleValuedBool, fun) as OptionSingleValued<bool>;
            _optionOne.CurrentValue = defaultValue;
            _optionOne.DisplayName = optionDisplayName;
            _optionOne.MeasureUnit = MeasureUnits.None;
        }

        #endregion Public Constructors

        #region Public Methods

        public override void Reset()
        {
            base.Reset();
            _optionOne.Reset();
        }
        #endregion Public Methods

        #region Public Properties

        /// <summary>
        /// Only assigning a different option instance notifies. Changes made inside the option do
        /// not pass through this setter.
        /// </summary>
        public OptionSingleValued<bool> OptionOne
        {
            get
            {
                return _optionOne;
            }
            set
            {
                if (_optionOne != value)
                {
                    _optionOne = value;
                    OnPropertyChanged(nameof(OptionOne));
                }
            }
        }

        /// <summary>
        /// Notifies under this property's name, so bindings to
        /// IsRangeOneEnabled are told of the change.
        /// </summary>
        public bool IsRangeOneEnabled
        {
            get
            {
                return _isOptionOneEnabled;
            }
            set
            {
                if (_isOptionOneEnabled != value)
                {
                    _isOptionOneEnabled = value;
                    OnPropertyChanged(nameof(IsRangeOneEnabled));
                }
            }
        }
        #endregion Public Properties
    }
}
