using System;
using FENTATIA.UI.Common;
using FENTATIA.UI.Extensions;

namespace FENTATIA.UI.Controls.FunctionSignalDouble
{
    using FentatiaSignalGridV2;

    /// <summary>
    /// Class that permit to represent the view model in the functionsignaldouble controls. 
    /// </summary>
    public class UwpFunctionSignalDoubleViewModel: BaseViewModel 
    {
        /// <summary>
        /// Contructor of the viewmodel. 
        /// </summary>
        /// <param name="uwpSignalGridViewModelFirst">The signalgrid viewmodelfirst.</param>
        /// <param name="uwpSignalGridViewModelSecond">The signalgrid viewmodelsecond.</param>
        public UwpFunctionSignalDoubleViewModel(FentatiaSignalGridViewModel uwpSignalGridViewModelFirst,
            FentatiaSignalGridViewModel uwpSignalGridViewModelSecond)
        {
            _uwpSignalGridViewModelFirst = uwpSignalGridViewModelFirst;
            _uwpSignalGridViewModelSecond = uwpSignalGridViewModelSecond;
            // Each grid's FiToCheck points at the other grid. Double-clicking one grid therefore
            // builds its module filter from the other grid's first consumed signal.
            _uwpSignalGridViewModelFirst.FiToCheck = uwpSignalGridViewModelSecond;
            _uwpSignalGridViewModelSecond.FiToCheck = uwpSignalGridViewModelFirst;
            // Every command gets both grids and this view model. MoveRightDown reads MoveRightDown
            // and MoveRightUp back through this view model, so those properties must be set before
            // any command runs.
            MoveRight = new Commands.MoveRightCommand(_uwpSignalGridViewModelFirst, _uwpSignalGridViewModelSecond,this);
            MoveLeft = new Commands.MoveLeftCommand(_uwpSignalGridViewModelFirst, _uwpSignalGridViewModelSecond, this);
            MoveLeftDown = new Commands.MoveLeftDownCommand(_uwpSignalGridViewModelFirst, _uwpSignalGridViewModelSecond, this);
            MoveLeftUp = new Commands.MoveLeftUpCommand(_uwpSignalGridViewModelFirst, _uwpSignalGridViewModelSecond, this);
            MoveRightDown = new Commands.MoveRightDownCommand(_uwpSignalGridViewModelFirst, _uwpSignalGridViewModelSecond, this);
            MoveRightUp = new Commands.MoveRightUpCommand(_uwpSignalGridViewModelFirst, _uwpSignalGridViewModelSecond, this);
            Switch = new Commands.SwitchCommand(_uwpSignalGridViewModelFirst, _uwpSignalGridViewModelSecond, this);
            // The labels are set after the commands. Each setter raises PropertyChanged only when
            // the text really changes.
            LocalizeComponent();
        }
        /// <summary>
        /// Method that localize the text in the component. 
        /// </summary>
        private void LocalizeComponent()
        {
            TxtMoveRight = UILabels.MoveRight.Localize();
            TxtMoveLeft = UILabels.MoveLeft.Localize();
            TxtMoveUp = UILabels.MoveUp.Localize();
            TxtMoveDown = UILabels.MoveDown.Localize();
            TxtSwitch = UILabels.Switch.Localize();
        }
        // Private variables.
        private string _txtMoveRight;
        private string _txtMoveLeft;
        private string _txtMoveUp;
        private string _txtMoveDown;
        private string _txtSwitch;
        /// <summary>
        /// Both grid view models are fixed for the life of this object. The commands hold these
        /// same references.
        /// </summary>
        private readonly FentatiaSignalGridViewModel _uwpSignalGridViewModelFirst;
        private readonly FentatiaSignalGridViewModel _uwpSignalGridViewModelSecond;
        private Commands.MoveRightCommand _moveRight;
        private Commands.MoveLeftCommand _moveLeft;
        private Commands.MoveLeftDownCommand _moveLeftDown;
        private Commands.MoveLeftUpCommand _moveLeftUp;
        private Commands.MoveRightDownCommand _moveRightDown;
        private Commands.MoveRightUpCommand _moveRightUp;
        private Commands.SwitchCommand _switch;
        // Public variables.
        /// <summary>
        /// Property for the text value to show with Content control.
        /// </summary>
        public string TxtMoveRight
        {
            get => _txtMoveRight;

            set
            {
                // An ordinal comparison, so text differing only in case or culture still counts as
                // a change. Setting the same text, or null over null, raises nothing.
                if (string.Equals(_txtMoveRight, value, StringComparison.Ordinal)) return;

                _txtMoveRight = value;
                OnPropertyChanged(nameof(TxtMoveRight));
            }
        }
        /// <summary>
        /// Property for the text value to show with Content controls. 
        /// </summary>
        public string TxtMoveLeft
        {
            get => _txtMoveLeft;

            set
            {
                if (string.Equals(_txtMoveLeft, value, StringComparison.Ordinal)) return;

                _txtMoveLeft = value;
                OnPropertyChanged(nameof(TxtMoveLeft));
            }
        }
        /// <summary>
        /// Property for the text value to show with Content controls.  
        /// </summary>
        public string TxtMoveUp
        {
            get => _txtMoveUp;

            set
            {
                if (string.Equals(_txtMoveUp, value, StringComparison.Ordinal)) return;

                _txtMoveUp = value;
                OnPropertyChanged(nameof(TxtMoveUp));
            }
        }
        /// <summary>
        /// Property for the text value to show with Content control.
        /// </summary>
        public string TxtMoveDown
        {
            get => _txtMoveDown;

            set
            {
                if (string.Equals(_txtMoveDown, value, StringComparison.Ordinal)) return;

                _txtMoveDown = value;
                OnPropertyChanged(nameof(TxtMoveDown));
            }
        }
        /// <summary>
        /// Property for the text value to show with Content controls.  
        /// </summary>
        public string TxtSwitch
        {
            get => _txtSwitch;

            set
            {
                if (string.Equals(_txtSwitch, value, StringComparison.Ordinal)) return;

                _txtSwitch = value;
                OnPropertyChanged(nameof(TxtSwitch));
            }
        }
        /// <summary>
        /// Property for the Datacommand binding.
        /// </summary>
        public Commands.MoveRightCommand MoveRight
        {
            get => _moveRight;

            set
            {
                // The shown commands do not override Equals, so this is a reference check.
                // Assigning the same instance again raises no PropertyChanged.
                if (Equals(_moveRight, value)) return;

                _moveRight = value;
                OnPropertyChanged(nameof(MoveRight));
            }
        }
        /// <summary>
        /// Property for the Datacommand binding.
        /// </summary>
        public Commands.MoveLeftCommand MoveLeft
        {
            get => _moveLeft;

            set
            {
                if (Equals(_moveLeft, value)) return;

                _moveLeft = value;
                OnPropertyChanged(nameof(MoveLeft));
            }
        }
        /// <summary>
        /// Property for the Datacommand binding.
        /// </summary>
        public Commands.MoveLeftDownCommand MoveLeftDown
        {
            get => _moveLeftDown;

            set
            {
                if (Equals(_moveLeftDown, value)) return;

                _moveLeftDown = value;
                OnPropertyChanged(nameof(MoveLeftDown));
            }
        }
        /// <summary>
        /// Property for the Datacommand binding.
        /// </summary>
        public Commands.MoveLeftUpCommand MoveLeftUp
        {
            get => _moveLeftUp;

            set
            {
                if (Equals(_moveLeftUp, value)) return;

                _moveLeftUp = value;
                OnPropertyChanged(nameof(MoveLeftUp));
            }
        }
        /// <summary>
        /// Property for the Datacommand binding.
        /// </summary>
        public Commands.MoveRightDownCommand MoveRightDown
        {
            get => _moveRightDown;

            set
            {
                if (Equals(_moveRightDown, value)) return;

                _moveRightDown = value;
                OnPropertyChanged(nameof(MoveRightDown));
            }
        }
        /// <summary>
        /// Property for the Datacommand binding.
        /// </summary>
        public Commands.MoveRightUpCommand MoveRightUp
        {
            get => _moveRightUp;

            set
            {
                if (Equals(_moveRightUp, value)) return;

                _moveRightUp = value;
                OnPropertyChanged(nameof(MoveRightUp));
            }
        }
        /// <summary>
        /// Property for the Datacommand binding.
        /// </summary>
        public Commands.SwitchCommand Switch
        {
            get => _switch;

            set
            {
                if (Equals(_switch, value)) return;

                _switch = value;
                OnPropertyChanged(nameof(Switch));
            }
        }
    }
}
