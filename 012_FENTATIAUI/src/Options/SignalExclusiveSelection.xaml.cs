/*
 * Shows a 3×3 grid of radio buttons. Row 0 holds the signal's available modes and rows 1 and 2
 * hold its exclusive-selection options. Each visible button displays either the activated or the
 * deactivated image from its cell in `_imgPacks`, depending on whether it is checked.
 * `BindSignal(FunctionItemSignalConsumed, ...)` fills the rows from the function's configured
 * options and locks the mode row. `BindSignal(ISignal, ...)` runs `ChangeSignalMode` for the
 * current mode, and that rebuilds rows 1 onward from `OptionsForCurrentWorkMode`. The row Checked
 * handlers map the button name to a column, write it into the option's `SelectedIndex` and swap
 * the images. `_settingupUi` makes the handlers ignore the Checked events raised while code is
 * setting `IsChecked`.
 */
using System.Windows;
using System.Windows.Controls;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Interfaces;
using System.Windows.Markup;
using FENTATIA.Model.Common;
using FENTATIA.Model.Options;
using FENTATIA.UI.Helpers;
using FENTATIA.ObjectModel.Interfaces;
using System.Collections.Generic;
using FENTATIA.Localization;

namespace FENTATIA.UI.Options
{
    public partial class SignalExclusiveSelection : UserControl, IComponentConnector
    {
        // la gestione avviene matrice: ogni riga corrisponde ad una opzione mentre
        //  lo stackpanel corrisponde ad un set di valori possibili.

        #region Private declarations
        private const int NUM_OF_ROWS = 3;
        /// <summary>
        /// `RadioMatrix` and `_imgPacks` have only rows 0 to 2 and columns 0 to 2, so every row or
        /// column index used below must stay under 3.
        /// </summary>
        private const int NUM_OF_COLS = 3;
        private bool _isReadOnly = false;

        /// <summary>
        /// Filled in the constructor so that the row letter (A, B, C) and the column letter (A, B,
        /// C) of each button name match `[row, col]`.
        /// </summary>
        private RadioButton[,] RadioMatrix;
        /// <summary>
        /// Kept parallel to `RadioMatrix`: each cell holds the pair of images that a button's
        /// `Content` switches between when its checked state changes.
        /// </summary>
        private ImageLoaderHelper.ImageFilePacks[,] _imgPacks;

        /// <summary>
        /// Cleared by the function-bound `BindSignal`, and never set again in this class. While it
        /// is false, `OnFirstRowChecked` ignores clicks on the mode row.
        /// </summary>
        private bool _allowChangeWorkMode = true;

        /// <summary>
        /// Set only by the function-bound `BindSignal`; `ApplyAllSignals(bool)` returns at once
        /// while it is null.
        /// </summary>
        private FunctionItemSignalConsumed _configuredSignal;
        private ISignal _signal;
        /// <summary>
        /// The row handlers index this list directly: row 1 uses `_options[0]` and row 2 uses
        /// `_options[1]`.
        /// </summary>
        private IList<Option> _options;

        /// <summary>
        /// True while code sets button state. Checked events raised by those assignments then
        /// return without touching the model. The handlers also set it around their own work.
        /// </summary>
        private bool _settingupUi = false;
        #endregion Private declarations

        #region Constructors
        public SignalExclusiveSelection()
        {
            InitializeComponent();

            RadioMatrix = new RadioButton[NUM_OF_ROWS, NUM_OF_COLS];
            RadioMatrix[0, 0] = rdbAA;
            RadioMatrix[0, 1] = rdbAB;
            RadioMatrix[0, 2] = rdbAC;

            RadioMatrix[1, 0] = rdbBA;
            RadioMatrix[1, 1] = rdbBB;
            RadioMatrix[1, 2] = rdbBC;

            RadioMatrix[2, 0] = rdbCA;
            RadioMatrix[2, 1] = rdbCB;
            RadioMatrix[2, 2] = rdbCC;

            // Allocated before `HideAll(true)`, which gives every cell a fresh pack, so
            // `SetupOption` can later write to a cell's image fields directly.
            _imgPacks = new ImageLoaderHelper.ImageFilePacks[NUM_OF_ROWS, NUM_OF_COLS];

            // All nine buttons, the mode row included, stay hidden until a `BindSignal` call shows
            // the rows it fills.
            HideAll(true);
        }
        #endregion Constructors

        #region Private methods
        /// <summary>
        /// With `includeSignalModes` false, row 0 is skipped. `ChangeSignalMode` relies on this to
        /// keep the mode the user just picked visible while the option rows are cleared.
        /// </summary>
        private void HideAll(bool includeSignalModes)
        {
            for (int i = 0; i < NUM_OF_ROWS; i++)
            {
                if ((i != 0) || includeSignalModes)
                {
                    for (int j = 0; j < NUM_OF_COLS; j++)
                    {
                        RadioMatrix[i, j].Visibility = Visibility.Hidden;
                        _imgPacks[i, j] = new ImageLoaderHelper.ImageFilePacks();
                    }
                }
            }
        }

        /// <summary>
        /// Options that are not `OptionExclusiveSelection` are ignored, so their row stays as
        /// `HideAll` left it.
        /// </summary>
        private void SetupOption(int row, Option option)
        {
            if (option is OptionExclusiveSelection)
            {
                this.SetupOption(row, option as OptionExclusiveSelection);
            }
        }

        /// <summary>
        /// Shows the first `Options.Count` buttons of the row and hides the rest. Example: with
        /// Count 2 and SelectedIndex 1, column 2 is hidden and its image paths are emptied, column
        /// 1 is checked and gets its activated image, and column 0 gets its deactivated image. A
        /// Count above 3 would index outside the grid.
        /// </summary>
        private void SetupOption(int row, OptionExclusiveSelection option, bool isEnabled = true)
        {
            var count = option.Options.Count;
            for (int i = count; i < NUM_OF_COLS; i++)
            {
                RadioMatrix[row, i].Visibility = Visibility.Hidden;
                _imgPacks[row, i].ImgActivated = string.Empty;
                _imgPacks[row, i].ImgDeactivated = string.Empty;
            }

            for (int i = 0; i < count; i++)
            {
                RadioMatrix[row, i].Visibility = Visibility.Visible;
                // Setting `IsChecked` can raise the Checked handlers, so callers set
                // `_settingupUi` first.
                RadioMatrix[row, i].IsChecked = (option.SelectedIndex == i);
                RadioMatrix[row, i].ToolTip = option.Options[i].OptionDisplayName;

                // The image pair is looked up from the option, the column index and the display
                // name; the checked state then picks which image of the pair is shown.
                _imgPacks[row, i] = ImageLoaderHelper.GetImageFileInfo(option, i, option.Options[i].OptionDisplayName);
                if(RadioMatrix[row, i].IsChecked.Value)
                {
                    RadioMatrix[row, i].Content = _imgPacks[row, i].ImgActivated;
                }
                else
                {
                    RadioMatrix[row, i].Content = _imgPacks[row, i].ImgDeactivated;
                }
            }
        }

        /// <summary>
        /// Stores `col` as the selected mode and redraws row 0's images. It then hides rows 1 and 2
        /// and re-reads `_options` after the new index is stored. Rows from 1 onward are refilled
        /// only when the mode reports `AffectsOtherOptions`; otherwise they stay hidden while
        /// `_options` still points at the new list.
        /// </summary>
        private void ChangeSignalMode(OptionExclusiveSelectionValued<SignalModalities> selMode, int col)
        {
            selMode.SelectedIndex = col;
            for (int i = 0; i < NUM_OF_COLS; i++)
                RadioMatrix[0, i].Content = (i == col) ? _imgPacks[0, i].ImgActivated : _imgPacks[0, i].ImgDeactivated;
            
            // setup new options
            HideAll(false);

            _options = _signal.OptionsForCurrentWorkMode;
            if (selMode.AffectsOtherOptions)
            {
                // Starts at 1 because row 0 holds the modes. Each following option takes the next
                // row, so more than two options would run past the grid.
                int row = 1;
                foreach (var opt in _signal.OptionsForCurrentWorkMode)
                {
                    SetupOption(row, opt);
                    row++;
                }
            }
        }
        #endregion Private methods

        #region Public methods
        /// <summary>
        /// Binding for a signal configured inside a function. The mode row is shown but disabled,
        /// and mode changes are turned off. Configured option i goes to row i + 1, so two
        /// configured options fill rows 1 and 2.
        /// </summary>
        public void BindSignal(FunctionItemSignalConsumed funItemConSig, bool enableApplyAll = false, bool isReadOnly = false)
        {
            _settingupUi = true;
            this._isReadOnly = isReadOnly;
            _allowChangeWorkMode = false;

            _configuredSignal = funItemConSig;
            _options = funItemConSig.ConfiguredOptions; // the options in this case are the ones in the function, not the ones of the signal to link
            _signal = _configuredSignal.Signal;

            // Here the hidden Apply All button is collapsed and takes no layout space; the other
            // overload only hides it.
            if (enableApplyAll)
                this.btnApplyAll.Visibility = Visibility.Visible;
            else
                this.btnApplyAll.Visibility = Visibility.Collapsed;

            SetupOption(0, _configuredSignal.Signal.AvailableModes, false);
            SetEnableStateRow(0, false);
            for (int i = 0; i < _configuredSignal.ConfiguredOptions.Count; i++)
            {
                SetupOption(i + 1, _configuredSignal.ConfiguredOptions[i]);
            }
            _settingupUi = false;
        }

        private void SetEnableStateRow(int row, bool enabled)
        {
            for (int row_col = 0; row_col < NUM_OF_COLS; row_col++)
            {
                RadioMatrix[row, row_col].IsEnabled = enabled;
            }
        }

        /// <summary>
        /// Binding for a plain signal. The mode row is filled from `AvailableModes`, and
        /// `ChangeSignalMode` then runs with the current selected index, so the option rows are
        /// built without changing the stored mode. All three rows are enabled unless the control is
        /// read-only.
        /// </summary>
        public void BindSignal(ISignal signal, bool enableApplyAll = true, bool isReadOnly = false)
        {
            _settingupUi = true;
            this._isReadOnly = isReadOnly;
            _signal = signal; // the signal instance in the scheduler switch (should be referenced to the function signal set)
            _options = signal.OptionsForCurrentWorkMode;

            if (enableApplyAll)
                this.btnApplyAll.Visibility = Visibility.Visible;
            else
                this.btnApplyAll.Visibility = Visibility.Hidden;

            var avMode = (OptionExclusiveSelection)_signal.AvailableModes;

            SetupOption(0, signal.AvailableModes);
            ChangeSignalMode(_signal.AvailableModes, avMode.SelectedIndex);

            // `SetEnableStateRow` toggles `IsEnabled` on all three columns of a row, hidden
            // buttons included.
            SetEnableStateRow(0, !_isReadOnly);
            SetEnableStateRow(1, !_isReadOnly);
            SetEnableStateRow(2, !_isReadOnly);

            _settingupUi = false;
        }
        #endregion Public methods

        #region Event handling
        /// <summary>
        /// While setting up, when read-only, or when mode changes are turned off, the event is
        /// marked handled and nothing is changed. Otherwise the button name picks the column, and
        /// the options are rebuilt through `ChangeSignalMode`.
        /// </summary>
        private void OnFirstRowChecked(object sender, RoutedEventArgs e)
        {
            if (_settingupUi || _isReadOnly || !_allowChangeWorkMode)
            {
                e.Handled = true;
                return;
            }

            RadioButton rb = e.OriginalSource as RadioButton;
            _settingupUi = true;

            if (rb.Name == "rdbAA")
            {
                ChangeSignalMode(_signal.AvailableModes, 0);
            }
            else if (rb.Name == "rdbAB")
            {
                ChangeSignalMode(_signal.AvailableModes, 1);
            }
            else if (rb.Name == "rdbAC")
            {
                ChangeSignalMode(_signal.AvailableModes, 2);
            }

            ApplyAllSignals();
            _settingupUi = false;
        }

        /// <summary>
        /// `e.Handled` follows the read-only flag even when the event is ignored because setup is
        /// running. Buttons rdbBA, rdbBB and rdbBC map to columns 0 to 2 of `_options[0]`.
        /// </summary>
        private void OnSecondoRowChecked(object sender, RoutedEventArgs e)
        {
            e.Handled = _isReadOnly;
            if (_settingupUi || _isReadOnly)
                return;

            RadioButton rb = e.OriginalSource as RadioButton;
            _settingupUi = true;

            if (rb.Name == "rdbBA")
            {
                ChangeOption(_options[0], 0, 1, rb);
            }
            else if (rb.Name == "rdbBB")
            {
                ChangeOption(_options[0], 1, 1, rb);
            }
            else if (rb.Name == "rdbBC")
            {
                ChangeOption(_options[0], 2, 1, rb);
            }

            ApplyAllSignals();
            _settingupUi = false;
        }

        /// <summary>
        /// Same flow as the second row, for buttons rdbCA, rdbCB and rdbCC, against `_options[1]`
        /// in grid row 2.
        /// </summary>
        private void OnThirdRowChecked(object sender, RoutedEventArgs e)
        {
            e.Handled = _isReadOnly;
            if (_settingupUi || _isReadOnly)
                return;

            RadioButton rb = e.OriginalSource as RadioButton;
            _settingupUi = true;

            if (rb.Name == "rdbCA")
            {
                ChangeOption(_options[1], 0, 2, rb);
            }
            else if (rb.Name == "rdbCB")
            {
                ChangeOption(_options[1], 1, 2, rb);
            }
            else if (rb.Name == "rdbCC")
            {
                ChangeOption(_options[1], 2, 2, rb);
            }

            ApplyAllSignals();
            _settingupUi = false;
        }

        /// <summary>
        /// Options that are not `OptionExclusiveSelection` leave both the model and the images
        /// untouched. Example: `selectedRow` 2 and `selectedCol` 1 store index 1, show the
        /// activated image on [2,1], and show the deactivated images on [2,0] and [2,2].
        /// </summary>
        private void ChangeOption(FENTATIA.Model.Options.Option opt, int selectedCol, int selectedRow, RadioButton rb)
        {
            OptionExclusiveSelection option = opt as OptionExclusiveSelection;
            if (option == null)
                return;

            option.SelectedIndex = selectedCol;
            
            for (int i = 0; i < NUM_OF_COLS; i++)
            {
                if(i == selectedCol)
                {
                    RadioMatrix[selectedRow, i].Content = _imgPacks[selectedRow, i].ImgActivated;
                }
                else
                {
                    RadioMatrix[selectedRow, i].Content = _imgPacks[selectedRow, i].ImgDeactivated;
                }
            }
        }

        private void OnApplyAllChecked(object sender, RoutedEventArgs e)
        {
        }

        private void ApplyAllSignals()
        {
        }

        /// <summary>
        /// Works only for a signal bound through the function overload.
        /// </summary>
        private void ApplyAllSignals(bool apply)
        {
            if (_configuredSignal == null)
                return; // applicabile solo alle matrici funzione

            if (apply)
            {
                // Walks the signals that the configured signal's provider offers for the same
                // direction, and calls `SetOptionAs` on each one with the configured signal.
                foreach (ISignal s in _configuredSignal.Signal.Provider.ProvidedSignals[_configuredSignal.Signal.Direction])
                {
                    if (s != _configuredSignal)
                    {
                        s.SetOptionAs(_configuredSignal.Signal);
                    }
                }
            }
        }
        #endregion Event handling

        #region Public members
        public void Execute(IEditorAction action)
        {

        }
        #endregion Public members
    }
}
