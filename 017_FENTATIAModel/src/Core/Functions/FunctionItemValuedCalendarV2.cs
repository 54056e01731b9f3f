using System.Collections.Generic;
using FENTATIA.Common;
using FENTATIA.Model.Common;
using FENTATIA.Model.Factories;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Options;
using FENTATIA.Model.Parameters;

namespace FENTATIA.Model.Core.Functions
{
    /// <summary>
    /// A calendar item whose option flags choose the mode of the function's first input signal.
    /// Standard, roller-only and level are kept mutually exclusive, and standard comes back
    /// whenever the other two are both off.
    /// </summary>
    [System.Serializable]
    public class FunctionItemValuedCalendarV2 : FunctionItemValued, IParameterScheduler
    {
        #region fields, properties

        private readonly OptionSingleValued<bool> _levelCalendar;
        private readonly OptionSingleValued<bool> _onlyForRoller;
        private readonly OptionSingleValued<bool> _standardCalendar;
        private readonly OptionSingleValued<bool> _carHeatingCalendar;
        private readonly OptionSingleValued<bool> _lightDaliCalendar;
        private readonly OptionSingleValued<bool> _lightDaliDisableCalendar;

        #endregion

        #region Init

        /// <summary>
        /// Inicjalizuje nową instancję klasy <see cref="FunctionItemValuedCalendarV2"/>.
        /// </summary>
        /// <param name="fun"> The fun.</param>
        /// <param name="ordinalCounter"> The ordinal Counter.</param>
        /// <param name="name"> The name.</param>
        public FunctionItemValuedCalendarV2(Interfaces.IFunction fun, int ordinalCounter, string name)
            : base(fun, ordinalCounter, name)
        {
            // Unlike the lighting items, these options are owned by this item rather than by the
            // function.
            _onlyForRoller = FactoryOption.GetOption(OptionFamilies.SingleValuedBool, this) as OptionSingleValued<bool>;
            _levelCalendar = FactoryOption.GetOption(OptionFamilies.SingleValuedBool, this) as OptionSingleValued<bool>;
            _standardCalendar = FactoryOption.GetOption(OptionFamilies.SingleValuedBool, this) as OptionSingleValued<bool>;
            _carHeatingCalendar = FactoryOption.GetOption(OptionFamilies.SingleValuedBool, this) as OptionSingleValued<bool>;
            _lightDaliCalendar = FactoryOption.GetOption(OptionFamilies.SingleValuedBool, this) as OptionSingleValued<bool>;
            _lightDaliDisableCalendar = FactoryOption.GetOption(OptionFamilies.SingleValuedBool, this) as OptionSingleValued<bool>;

            Activities = new List<OptionCalendarActivityV2>();
        }

        #endregion

        #region Implementation of IParameterScheduler

        /// <summary>
        /// Gets the par sub group category
        /// </summary>
        /// <value>
        /// The par sub group category.
        /// </value>
        public ParameterGroupCategory ParSubGroupCategory { get; internal set; }

        /// <summary>
        /// Gets the par group category
        /// </summary>
        /// <value>
        /// The par group category.
        /// </value>
        public ParameterGroupCategory ParGroupCategory { get; internal set; }

        /// <summary>
        /// Gets or sets the name of the parameter system
        /// </summary>
        /// <value>
        /// The name of the parameter system.
        /// </value>
        public string ParameterSystemName { get; set; }

        /// <summary>
        /// Gets the only for roller
        /// </summary>
        /// <value>
        /// The only for roller.
        /// </value>
        public OptionSingleValued<bool> OnlyForRoller
        {
            get { return _onlyForRoller; }
        }

        /// <summary>
        /// Gets the level calendar
        /// </summary>
        /// <value>
        /// The level calendar.
        /// </value>
        public OptionSingleValued<bool> LevelCalendar
        {
            get { return _levelCalendar; }
        }

        /// <summary>
        /// Gets the standard calendar
        /// </summary>
        /// <value>
        /// The standard calendar.
        /// </value>
        public OptionSingleValued<bool> StandardCalendar
        {
            get { return _standardCalendar; }
        }

        /// <summary>
        /// Gets the car heating calendar.
        /// </summary>
        /// <value>
        /// The car heating calendar.
        /// </value>
        public OptionSingleValued<bool> CarHeatingCalendar
        {
            get { return _carHeatingCalendar; }
        }

        /// <summary>
        /// Gets the light dali.
        /// </summary>
        /// <value>
        /// The light dali.
        /// </value>
        public OptionSingleValued<bool> LightDali
        {
            get { return _lightDaliCalendar; }
        }

        /// <summary>
        /// Gets the light dali disable.
        /// </summary>
        /// <value>
        /// The light dali disable.
        /// </value>
        public OptionSingleValued<bool> LightDaliDisable
        {
            get { return _lightDaliDisableCalendar; }
        }

        /// <summary>
        /// Gets or sets the activities
        /// </summary>
        /// <value>
        /// The activities.
        /// </value>
        public IList<OptionCalendarActivityV2> Activities { get; set; }

        /// <summary>
        /// Gets the par set value strategy
        /// </summary>
        /// <value>
        /// The par set value strategy.
        /// </value>
        public ParameterSetterStrategy ParameterSetValueStrategy { get; internal set; }

        /// <summary>
        /// Sets the current value.
        /// </summary>
        /// <param name="newValue"> The new value.</param>
        /// <param name="sender">The sender</param>
        public void SetCurrentValue(double newValue, object sender)
        {
        }

        /// <summary>
        /// Gets the type of the editor
        /// </summary>
        /// <value>
        /// The type of the editor.
        /// </value>
        public ParameterEditorTypes EditorType { get; protected set; }
        public override void UpdateErrors() { }
        protected override void OnUpdateFrom(FunctionItem fi) { }

        #endregion

        public override void Reset()
        {
            base.Reset();
            Activities.Clear();
        }

        #region	IParameter members.

        /// <summary>
        /// Gets the memory paths.
        /// </summary>
        /// <returns> returs the memory paths </returns>
        public IList<string> GetParameterMemoryPaths()
        {
            // The memory paths are derived from this item itself, so they depend on the parameter
            // names and categories set on it.
            return MemoryPathBuilder.GetMemoryPaths(this);
        }

        /// <summary>
        /// A parameter has no state of its own to read, as for options.
        /// </summary>
        public IList<string> GetStateMemoryPaths()
        {
            return new List<string>();
        }

        /// <summary>
        /// Gets the measure unit; always unknown for a calendar
        /// </summary>
        public MeasureUnits MeasureUnit
        {
            get
            {
                return MeasureUnits.UnknownUnit;
            }
            set
            {
                // do nothing
            }
        }

        /// <summary>
        /// Gets the provider.
        /// </summary>
        /// <value>
        /// The provider.
        /// </value>
        public Interfaces.IElement Provider
        {
            get { return OwnerFunction; }
        }

        /// <summary>
        /// Represents the data type to be used: 0: float, 1-16: int byte[1-16], 17-32: int bit[1-16]
        /// </summary>
        public ParameterDataType ParameterDataFormat { get; set; }

        #endregion

        /// <summary>
        /// Applies the first active flag in a fixed priority order: standard, then roller-only,
        /// then level. Only one branch runs, so changing this order changes which mode wins when
        /// several flags are set.
        /// </summary>
        public void UpdateCalendarSignalStatus()
        {
            if (StandardCalendar.CurrentValue)
            {
                SetStandardCalendar(StandardCalendar.CurrentValue);
                return;
            }

            if (OnlyForRoller.CurrentValue)
            {
                SetOnlyForRoller(OnlyForRoller.CurrentValue);
                return;
            }

            if (LevelCalendar.CurrentValue)
            {
                SetLevelCalendar(LevelCalendar.CurrentValue);
                return;
            }

            if (LightDali.CurrentValue)
            {
                SetStandardCalendar(StandardCalendar.CurrentValue);
                return;
            }
        }

        /// <summary>
        /// This does nothing unless the standard flag is on. Turning off roller-only and level
        /// first resets the info-event ranges and flags before mode index 2 is selected.
        /// </summary>
        private void SetStandardCalendar(bool curVal)
        {
            if (!curVal)
            {
                return;
            }

            SetOnlyForRoller(false);
            SetLevelCalendar(false);
           
            // Assumes the function has at least one input signal. Index 2 is the standard mode,
            // index 0 is roller and index 1 is level.
            OwnerFunction.ProvidedSignals[SignalDirections.Input][0].AvailableModes.SelectedIndex = 2;
            // The installation is pushed the signal change only when the owning function is
            // registered in it.
            if (Installation.Installation.GetInstance()[OwnerFunction.UId] != null)
            {
                Installation.Installation.GetInstance().Update(OwnerFunction.ProvidedSignals[SignalDirections.Input][0]);
            }

            // These are cleared again here because the calls above may have left the other flags
            // set. Each flag change raises its own notification.
            _levelCalendar.CurrentValue = false;
            OnPropertyChanged("LevelCalendar");
            _onlyForRoller.CurrentValue = false;
            OnPropertyChanged("OnlyForRoller");
        }

        /// <summary>
        /// Enables the double value only for roller mode. The secondary range is always set to -1
        /// to 102, while the primary range is widened to -1 to 102 only when roller mode is on.
        /// </summary>
        private void SetOnlyForRoller(bool isOnlyForRoller)
        {
            if (isOnlyForRoller)
            {
                OwnerFunction.ProvidedSignals[SignalDirections.Input][0].AvailableModes.SelectedIndex = 0;
                if (Installation.Installation.GetInstance()[OwnerFunction.UId] != null)
                {
                    Installation.Installation.GetInstance().Update(OwnerFunction.ProvidedSignals[SignalDirections.Input][0]);
                }
            }

            OwnerFunction.StateOption.InfoEvent.IsDoubleValueEnabled = isOnlyForRoller;
            OwnerFunction.StateOption.InfoEvent.MinSecondaryValue = -1;
            OwnerFunction.StateOption.InfoEvent.MaxSecondaryValue = 102;

            if (isOnlyForRoller)
            {
                OwnerFunction.StateOption.InfoEvent.MinValue = -1;
                OwnerFunction.StateOption.InfoEvent.MaxValue = 102;
            }

            // Turning roller-only on clears level and standard so that only one mode stays
            // selected.
            if (isOnlyForRoller && _levelCalendar.CurrentValue)
            {
                _levelCalendar.CurrentValue = false;
                OnPropertyChanged("LevelCalendar");
            }

            if (isOnlyForRoller && _standardCalendar.CurrentValue)
            {
                _standardCalendar.CurrentValue = false;
                OnPropertyChanged("StandardCalendar");
            }

            // If neither roller nor level is left on, standard is switched back on, so the
            // calendar is never left without a mode.
            if (!_onlyForRoller.CurrentValue && !_levelCalendar.CurrentValue)
            {
                _standardCalendar.CurrentValue = true;
                OnPropertyChanged("StandardCalendar");
            }
        }

        /// <summary>
        /// Selects mode index 1 and turns the level value on or off in the info event. Enabling
        /// level clears roller-only and standard.
        /// </summary>
        private void SetLevelCalendar(bool isLevelCalendar)
        {
            if (isLevelCalendar)
            {
                OwnerFunction.ProvidedSignals[SignalDirections.Input][0].AvailableModes.SelectedIndex = 1;
            }

            OwnerFunction.StateOption.InfoEvent.IsLevelValueEnabled = isLevelCalendar;

            if (isLevelCalendar && _onlyForRoller.CurrentValue)
            {
                _onlyForRoller.CurrentValue = false;
                OnPropertyChanged("OnlyForRoller");
            }

            if (isLevelCalendar && _standardCalendar.CurrentValue)
            {
                _standardCalendar.CurrentValue = false;
                OnPropertyChanged("StandardCalendar");
            }

            // The same fallback as for roller. With both level and roller off, standard becomes
            // active again.
            if (!_onlyForRoller.CurrentValue && !_levelCalendar.CurrentValue)
            {
                _standardCalendar.CurrentValue = true;
                OnPropertyChanged("StandardCalendar");
            }
        }
    }
}
