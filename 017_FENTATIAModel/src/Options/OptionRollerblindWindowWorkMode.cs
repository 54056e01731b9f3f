using System;
using System.Collections.Generic;
using System.Globalization;
using FENTATIA.Model.Common;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Interfaces;

namespace FENTATIA.Model.Options
{
    /// <summary>
    /// What an input of a roller blind or window function does: one action on a short press (or
    /// rising edge) and one on a very long press (or falling edge), with the step of each step
    /// action and the XX/YY target of the movement-to actions. Both actions start at NoneAction, so
    /// a new option adds no links. InitData fills the choices the editor lists.
    /// </summary>
    [Serializable]
    public class OptionRollerblindWindowWorkMode : Option
    {
        private const int DefaultStep = 10;

        private RollerblindWindowsOptions _selectedShortOption = RollerblindWindowsOptions.NoneAction;
        private RollerblindWindowsOptions _selectedLongOption = RollerblindWindowsOptions.NoneAction;
        private bool _isPushButtonSignal;
        private int _shortMovementToMovementXX;
        private int _shortMovementToTiltYY;
        private int _longMovementToMovementXX;
        private int _longMovementToTiltYY;

        public OptionRollerblindWindowWorkMode() : base(OptionFamilies.Signal_RollerblindWindowWorkMode) { }

        public OptionRollerblindWindowWorkMode(IElement owner) : base(OptionFamilies.Signal_RollerblindWindowWorkMode, owner) { }

        /// <summary>
        /// Name of the function the signal is consumed by (FN__Rollerblind001 packs the tilt into
        /// the movement-to word).
        /// </summary>
        public string CurrentFunction { get; set; }

        /// <summary>
        /// True for push buttons (short / very long press), false for levels (rising / falling edge).
        /// </summary>
        public bool IsPushButtonSignal
        {
            get { return _isPushButtonSignal; }
            set
            {
                if (_isPushButtonSignal == value)
                    return;
                _isPushButtonSignal = value;
                OnPropertyChanged(nameof(IsPushButtonSignal));
            }
        }

        /// <summary>
        /// The short actions with their display texts; empty until InitData.
        /// </summary>
        public Dictionary<RollerblindWindowsOptions, string> DicActionsShort { get; } =
            new Dictionary<RollerblindWindowsOptions, string>();

        /// <summary>
        /// The long actions with their display texts; empty until InitData.
        /// </summary>
        public Dictionary<RollerblindWindowsOptions, string> DicActionsLong { get; } =
            new Dictionary<RollerblindWindowsOptions, string>();

        /// <summary>
        /// The step percentages (1 to 100) the step actions can use; empty until InitData.
        /// </summary>
        public Dictionary<int, string> DicParameters { get; } = new Dictionary<int, string>();

        public RollerblindWindowsOptions SelectedShortOption
        {
            get { return _selectedShortOption; }
            set
            {
                if (_selectedShortOption == value)
                    return;
                _selectedShortOption = value;
                OnPropertyChanged(nameof(SelectedShortOption));
            }
        }

        public RollerblindWindowsOptions SelectedLongOption
        {
            get { return _selectedLongOption; }
            set
            {
                if (_selectedLongOption == value)
                    return;
                _selectedLongOption = value;
                OnPropertyChanged(nameof(SelectedLongOption));
            }
        }

        public int StepPosition0 { get; set; } = DefaultStep;
        public int StepPosition100 { get; set; } = DefaultStep;
        public int StepTilt0 { get; set; } = DefaultStep;
        public int StepTilt100 { get; set; } = DefaultStep;
        public int LongStepPosition0 { get; set; } = DefaultStep;
        public int LongStepPosition100 { get; set; } = DefaultStep;
        public int LongStepTilt0 { get; set; } = DefaultStep;
        public int LongStepTilt100 { get; set; } = DefaultStep;

        public int ShortMovementToMovementXX
        {
            get { return _shortMovementToMovementXX; }
            set
            {
                if (_shortMovementToMovementXX == value)
                    return;
                _shortMovementToMovementXX = value;
                OnPropertyChanged(nameof(ShortMovementToMovementXX));
            }
        }

        public int ShortMovementToTiltYY
        {
            get { return _shortMovementToTiltYY; }
            set
            {
                if (_shortMovementToTiltYY == value)
                    return;
                _shortMovementToTiltYY = value;
                OnPropertyChanged(nameof(ShortMovementToTiltYY));
            }
        }

        public int LongMovementToMovementXX
        {
            get { return _longMovementToMovementXX; }
            set
            {
                if (_longMovementToMovementXX == value)
                    return;
                _longMovementToMovementXX = value;
                OnPropertyChanged(nameof(LongMovementToMovementXX));
            }
        }

        public int LongMovementToTiltYY
        {
            get { return _longMovementToTiltYY; }
            set
            {
                if (_longMovementToTiltYY == value)
                    return;
                _longMovementToTiltYY = value;
                OnPropertyChanged(nameof(LongMovementToTiltYY));
            }
        }

        /// <summary>
        /// Stores the function and (re)builds the choices: NoneAction and the Short_ members for the
        /// short action, NoneAction and the Long_ members for the long one, steps 1 to 100. The
        /// selections are kept.
        /// </summary>
        public void InitData(string currentFunction)
        {
            CurrentFunction = currentFunction;
            DicActionsShort.Clear();
            DicActionsLong.Clear();
            DicActionsShort.Add(RollerblindWindowsOptions.NoneAction, RollerblindWindowsOptions.NoneAction.ToString());
            DicActionsLong.Add(RollerblindWindowsOptions.NoneAction, RollerblindWindowsOptions.NoneAction.ToString());
            foreach (RollerblindWindowsOptions action in Enum.GetValues(typeof(RollerblindWindowsOptions)))
            {
                string name = action.ToString();
                if (name.StartsWith("Short_", StringComparison.Ordinal))
                    DicActionsShort.Add(action, name);
                else if (name.StartsWith("Long_", StringComparison.Ordinal))
                    DicActionsLong.Add(action, name);
            }
            DicParameters.Clear();
            for (int step = 1; step <= 100; step++)
                DicParameters.Add(step, step.ToString(CultureInfo.InvariantCulture) + " %");
        }

        public override void Reset()
        {
            SelectedShortOption = RollerblindWindowsOptions.NoneAction;
            SelectedLongOption = RollerblindWindowsOptions.NoneAction;
            StepPosition0 = StepPosition100 = StepTilt0 = StepTilt100 = DefaultStep;
            LongStepPosition0 = LongStepPosition100 = LongStepTilt0 = LongStepTilt100 = DefaultStep;
            ShortMovementToMovementXX = ShortMovementToTiltYY = 0;
            LongMovementToMovementXX = LongMovementToTiltYY = 0;
        }

        public override string GetAsTag()
        {
            return InternalSerializationHelper.GetAsTag(OptionFamily,
                ((int)SelectedShortOption).ToString(CultureInfo.InvariantCulture) + "," +
                ((int)SelectedLongOption).ToString(CultureInfo.InvariantCulture));
        }
    }
}
