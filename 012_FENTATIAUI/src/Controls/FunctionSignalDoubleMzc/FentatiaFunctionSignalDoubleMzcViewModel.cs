/*
 * View model for a pair of signal grids with buttons to move signals between them. The constructor
 * links each grid view model to the other through FiToCheck and ViewModelSecondary. It then builds
 * the move-right and move-left commands over both grids and this view model, and finally fills the
 * button texts from localized labels. Every property setter returns early when the value is
 * unchanged and otherwise raises PropertyChanged, so bindings only update on real changes.
 */
using FENTATIA.UI.Extensions;
using FENTATIA.UI.Common;
using FENTATIA.UI.Controls.FunctionSignalDoubleMzc.Commands;
using FENTATIA.UI.Controls.UwpSignalGridMzc;

namespace FENTATIA.UI.Controls.FunctionSignalDoubleMzc
{
    public class FentatiaFunctionSignalDoubleMzcViewModel : BaseViewModel
    {
        /// <summary>
        /// The two grid view models are supplied by the caller and kept for the lifetime of this
        /// view model; the commands receive the same instances.
        /// </summary>
        private readonly UwpSignalGridMzcViewModel _fentatiaSignalGridViewModelFirst;
        private readonly UwpSignalGridMzcViewModel _fentatiaSignalGridViewModelSecond;

        #region Attributes

        private string txtMoveRight;

        private string txtMoveLeft;

        private string txtMoveUp;

        private string txtMoveDown;

        private string txtSwitch;

        private MoveRightCommand moveRight;

        private MoveLeftCommand moveLeft;

        #endregion

        #region Commands

        /// <summary>
        /// Move Right button
        /// </summary>
        public MoveRightCommand MoveRight
        {
            get { return moveRight; }
            // Replacing the command raises PropertyChanged so bindings re-read it; assigning the
            // same instance does nothing.
            set { if (moveRight == value) { return; } moveRight = value; OnPropertyChanged(); }
        }

        /// <summary>
        /// Move Left button
        /// </summary>
        public MoveLeftCommand MoveLeft
        {
            get { return moveLeft; }
            set { if (moveLeft == value) { return; } moveLeft = value; OnPropertyChanged(); }
        }

        #endregion

        #region Title Properties

        public string TxtMoveRight
        {
            get { return txtMoveRight; }
            set
            {
                // The comparison is ordinal, so a change only in letter case still counts as a
                // change and notifies.
                if (string.Equals(txtMoveRight, value, System.StringComparison.Ordinal)) { return; }
                txtMoveRight = value;
                OnPropertyChanged();
            }
        }

        public string TxtMoveLeft
        {
            get { return txtMoveLeft; }
            set
            {
                if (string.Equals(txtMoveLeft, value, System.StringComparison.Ordinal)) { return; }
                txtMoveLeft = value;
                OnPropertyChanged();
            }
        }

        public string TxtMoveUp
        {
            get { return txtMoveUp; }
            set
            {
                if (string.Equals(txtMoveUp, value, System.StringComparison.Ordinal)) { return; }
                txtMoveUp = value;
                OnPropertyChanged();
            }
        }

        public string TxtMoveDown
        {
            get { return txtMoveDown; }
            set
            {
                if (string.Equals(txtMoveDown, value, System.StringComparison.Ordinal)) { return; }
                txtMoveDown = value;
                OnPropertyChanged();
            }
        }
        public string TxtSwitch

        {
            get { return txtSwitch; }
            set
            {
                if (string.Equals(txtSwitch, value, System.StringComparison.Ordinal)) { return; }
                txtSwitch = value;
                OnPropertyChanged();
            }
        }


        #endregion

        #region Constructors

        /// <summary>
        /// Both arguments are dereferenced at once, so neither may be null.
        /// </summary>
        public FentatiaFunctionSignalDoubleMzcViewModel(UwpSignalGridMzcViewModel fentatiaSignalGridViewModelFirst, UwpSignalGridMzcViewModel fentatiaSignalGridViewModelSecond)
        {

            _fentatiaSignalGridViewModelFirst = fentatiaSignalGridViewModelFirst;
            _fentatiaSignalGridViewModelSecond = fentatiaSignalGridViewModelSecond;

            // The links are symmetric, first to second and second to first, so each grid can reach
            // the other grid's view model.
            _fentatiaSignalGridViewModelFirst.FiToCheck = fentatiaSignalGridViewModelSecond;
            _fentatiaSignalGridViewModelSecond.FiToCheck = fentatiaSignalGridViewModelFirst;

            _fentatiaSignalGridViewModelFirst.ViewModelSecondary = fentatiaSignalGridViewModelSecond;
            _fentatiaSignalGridViewModelSecond.ViewModelSecondary = fentatiaSignalGridViewModelFirst;

            // The commands are built after the cross-links are set, and each receives this view
            // model as its third argument.
            MoveRight = new FunctionSignalDoubleMzc.Commands.MoveRightCommand(_fentatiaSignalGridViewModelFirst, _fentatiaSignalGridViewModelSecond, this);

            MoveLeft = new FunctionSignalDoubleMzc.Commands.MoveLeftCommand(_fentatiaSignalGridViewModelFirst, _fentatiaSignalGridViewModelSecond, this);

            LocalizeComponent();
        }

        /// <summary>
        /// Runs once at construction; each assignment goes through the setter, so the texts notify
        /// bindings.
        /// </summary>
        private void LocalizeComponent()
        {
            TxtMoveRight = UILabels.MoveRight.Localize();
            TxtMoveLeft = UILabels.MoveLeft.Localize();
            TxtMoveUp = UILabels.MoveUp.Localize();
            TxtMoveDown = UILabels.MoveDown.Localize();
            TxtSwitch = UILabels.Switch.Localize();
        }

        #endregion

    }

}
