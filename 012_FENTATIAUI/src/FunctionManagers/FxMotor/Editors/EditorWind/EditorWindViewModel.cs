/*
 * Edits the wind-control settings of a motor function: a top delay, top automation, top action and
 * start-up flag, plus a table of wind-level rows that each hold a level, delay, automation and
 * action. OnLoad creates the row collections and resolves FxModel, and the other overrides rely on
 * both. OnReload or OnDefault then fill the editable copies, OnCheckData compares them with the
 * model, and OnSave writes them back only when they differ. Panel commands add or delete rows, and
 * drag and drop swaps CurrentRow with the drop target. Each row keeps a reference to this view
 * model and calls its SortTable whenever its wind level changes.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using FENTATIA.EngUnit;
using FENTATIA.Model.Core.Functions.v2;
using FENTATIA.ObjectModel.OptionModels;
using FENTATIA.ObjectModel.OptionModels.Functions;
using FENTATIA.ObjectModel.OptionModels.Functions.FnMotor;
using FENTATIA.ObjectModel.OptionModels.Functions.Commands;
using FENTATIA.ObjectModel.OptionModels.Functions.FnMotor.Wind;
using TableWind = FENTATIA.ObjectModel.OptionModels.Functions.FnMotor.Wind.TableWind;
using FENTATIA.UI.Common;
using FENTATIA.UI.Controls;
using FENTATIA.UI.FunctionManagers.BaseEditor;
using FENTATIA.UI.PanelEditors.ActionPanels;
using FENTATIA.UI.PanelEditors.Link;

namespace FENTATIA.UI.FunctionManagers.FxMotor.Editors.EditorWind
{
    public class EditorWindViewModel : EditorVm
    {
        #region Public constructor

        /// <summary>
        /// Forwards the arguments to EditorVm with a fixed false as the last one; no state is set
        /// here, so the collections stay null until OnLoad runs.
        /// </summary>
        public EditorWindViewModel(FENTATIA.Model.Core.Functions.FnBase fun, FunctionManagerBaseViewModel fvm = null, int type = 0, bool functionManagerMode = true) : base(fun, fvm, type, functionManagerMode, false)
        {
        }

        #endregion

        #region models

        /// <summary>
        /// The motor function being edited; it is null when FxBase is not an FnMotor, and every
        /// override then returns early.
        /// </summary>
        private FnMotor _fxModel;
        public FnMotor FxModel
        {
            get => _fxModel;
            set
            {
                if (Equals(_fxModel, value)) return;
                _fxModel = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Editable copy of the model's wind table; OnCheckData compares it with the model by
        /// index, so row order counts as data.
        /// </summary>
        private AsyncObservableCollection<EditorWindViewModelRow> _windTable;
        public AsyncObservableCollection<EditorWindViewModelRow> WindTable
        {
            get => _windTable;
            set
            {
                if (Equals(_windTable, value)) return;
                _windTable = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Rows selected in the grid; the Delete command removes these from WindTable.
        /// </summary>
        private ObservableCollection<EditorWindViewModelRow> _selectedRows;
        public ObservableCollection<EditorWindViewModelRow> SelectedRows
        {
            get => _selectedRows;
            set
            {
                if (Equals(_selectedRows, value)) return;
                _selectedRows = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Source row for a drag swap; MoveRows uses it together with the drop target.
        /// </summary>
        private EditorWindViewModelRow _currentRow;
        public EditorWindViewModelRow CurrentRow
        {
            get => _currentRow;
            set
            {
                if (Equals(_currentRow, value)) return;
                _currentRow = value;
                OnPropertyChanged();
            }
        }

        private IDictionary<int, string> _cmdList;
        public IDictionary<int, string> CmdList
        {
            get => _cmdList;
            set
            {
                if (Equals(_cmdList, value)) return;
                _cmdList = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Edited top delay; TopDelayMin and TopDelayMax come from the model but are not enforced
        /// in this class.
        /// </summary>
        private int _topDelay;
        public int TopDelay
        {
            get => _topDelay;
            set
            {
                if (_topDelay == value) return;
                _topDelay = value;
                OnPropertyChanged();
            }
        }

        private int _topDelayMin;
        public int TopDelayMin
        {
            get => _topDelayMin;
            set
            {
                if (_topDelayMin == value) return;
                _topDelayMin = value;
                OnPropertyChanged();
            }
        }
        private int _topDelayMax;
        public int TopDelayMax
        {
            get => _topDelayMax;
            set
            {
                if (_topDelayMax == value) return;
                _topDelayMax = value;
                OnPropertyChanged();
            }
        }

        private string _topDelayTxt;
        public string TopDelayTxt
        {
            get => _topDelayTxt;
            set
            {
                if (string.Equals(_topDelayTxt, value)) return;
                _topDelayTxt = value;
                OnPropertyChanged();
            }
        }

        private ActionPanelViewModel _topAction;
        public ActionPanelViewModel TopAction
        {
            get => _topAction;
            set
            {
                if (Equals(_topAction, value)) return;
                _topAction = value;
                OnPropertyChanged();
            }
        }

        private string _topActionTxt;
        public string TopActionTxt
        {
            get => _topActionTxt;
            set
            {
                if (string.Equals(_topActionTxt, value)) return;
                _topActionTxt = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Visible only while WindTable has at least one row; it is recomputed after reload, reset
        /// to default and every panel command.
        /// </summary>
        private System.Windows.Visibility _topVisibility = Visibility.Collapsed;
        public Visibility TopVisibility
        {
            get => _topVisibility;
            set
            {
                if (_topVisibility == value) return;
                _topVisibility = value;
                OnPropertyChanged();
            }
        }

        private string _levelTxt;
        public string LevelTxt
        {
            get => _levelTxt;
            set
            {
                if (string.Equals(_levelTxt, value)) return;
                _levelTxt = value;
                OnPropertyChanged();
            }
        }

        private int _topAutomation;
        public int TopAutomation
        {
            get => _topAutomation;
            set
            {
                if (_topAutomation == value) return;
                _topAutomation = value;
                OnPropertyChanged();
            }
        }

        private string _topAutomationTxt;
        public string TopAutomationTxt
        {
            get => _topAutomationTxt;
            set
            {
                if (string.Equals(_topAutomationTxt, value)) return;
                _topAutomationTxt = value;
                OnPropertyChanged();
            }
        }

        private bool _startUp;
        public bool StartUp
        {
            get => _startUp;
            set
            {
                if (_startUp == value) return;
                _startUp = value;
                OnPropertyChanged();
            }
        }

        private string _startUpTxt;
        public string StartUpTxt
        {
            get => _startUpTxt;
            set
            {
                if (string.Equals(_startUpTxt, value)) return;
                _startUpTxt = value;
                OnPropertyChanged();
            }
        }

        #endregion

        #region Method overriden
        protected override void OnLoad()
        {
            // The collections are created before the FxModel check, so they exist even when FxBase
            // is not a motor function.
            WindTable = new AsyncObservableCollection<EditorWindViewModelRow>();
            SelectedRows = new ObservableCollection<EditorWindViewModelRow>();

            CmdList = FENTATIA.ObjectModel.OptionModels.Functions.FnCalendar.CalendarEnum.GetCalendarLevelActionList();
            FxModel = FxBase as FnMotor;
            if (FxModel == null) return;
            // The label is the localized level text followed by the unit symbol returned for
            // "EngSpeMetSec".
            LevelTxt = FENTATIA.Localization.Keys.Function.Motor.Parameters.Wind.Level.Localize() + EngUnit.EngUnit.Instance.GetSymbol("EngSpeMetSec", true);
            TopDelayMin = FxModel.WindControl.TopDelay.Min;
            TopDelayMax = FxModel.WindControl.TopDelay.Max;
            TopDelayTxt = FxModel.WindControl.TopDelay.GetLabelWithUnit();
            TopActionTxt = FxModel.WindControl.TopAction.LocalizationKey.Localize();
            TopAutomationTxt = FxModel.WindControl.TopAutomation.LocalizationKey.Localize();
            StartUpTxt = FxModel.WindControl.StartUp.LocalizationKey.Localize();
        }

        protected override void OnReload()
        {
            if (FxModel == null) return;
            // These values load from CurrentValue, while OnCheckData and OnSave use the
            // parameters' Value property.
            TopDelay = FxModel.WindControl.TopDelay.CurrentValue;
            TopAutomation = FxModel.WindControl.TopAutomation.CurrentValue;
            // The top action is rebuilt from the stored command, so any unsaved action edits are
            // discarded.
            TopAction = LinkEditorHelper.LoadCommand(FxModel, FxModel.WindControl.TopAction.Cmd, null, false);
            // Clearing before the refill keeps repeated reloads from duplicating rows.
            WindTable.Clear();

            foreach (var info in FxModel.WindControl.Table.Items)
                WindTable.Add(new EditorWindViewModelRow(info, FxModel, this));

            TopVisibility = WindTable.Any()
                    ? Visibility.Visible
                    : System.Windows.Visibility.Collapsed;
            StartUp = FxModel.WindControl.StartUp.CurrentValue;
        }

        protected override void OnDefault()
        {
            if (FxModel == null) return;
            TopDelay = FxModel.WindControl.TopDelay.Default;
            TopAutomation = FxModel.WindControl.TopAutomation.Default;
            // Defaults cover only the scalar parameters; the top action is reloaded from the
            // stored command, and the table is emptied, which collapses TopVisibility.
            TopAction = LinkEditorHelper.LoadCommand(FxModel, FxModel.WindControl.TopAction.Cmd, null, false);
            WindTable.Clear();

            TopVisibility = WindTable.Any()
                ? Visibility.Visible
                : System.Windows.Visibility.Collapsed;
            StartUp = FxModel.WindControl.StartUp.Default;
        }

        protected override bool OnCheckData()
        {
            // Returns true at the first difference, checking the scalars, then TopAction, then the
            // table.
            if (FxModel == null) return false;

            if (TopDelay != FxModel.WindControl.TopDelay.Value) return true;
            if (TopAutomation != FxModel.WindControl.TopAutomation.Value) return true;
            if (StartUp != FxModel.WindControl.StartUp.Value) return true;

            // Relies on TopAction having been set by OnReload or OnDefault.
            if (TopAction.GetModified()) return true;

            // When the model has no item list, the table is not compared at all.
            if (FxModel.WindControl.Table.Items != null)
            {
                if (FxModel.WindControl.Table.Items.Count != WindTable.Count) return true;

                for (int i = 0; i < FxModel.WindControl.Table.Items.Count; i++)
                {
                    // Stored levels are strings, so they are parsed and compared with a 0.001
                    // tolerance: a stored "5.0" against a row value of 5.0004 differs by 0.0004
                    // and counts as unchanged.
                    if (Math.Abs(OptionHelper.DoubleFromString(FxModel.WindControl.Table.Items[i].Wind) - WindTable[i].Wind) >= 0.001) return true;
                    if (FxModel.WindControl.Table.Items[i].Delay != WindTable[i].Delay) return true;
                    if (WindTable[i].ActionContent.GetModified()) return true;
                    if (FxModel.WindControl.Table.Items[i].Automation != WindTable[i].Automation) return true;
                }
            }

            return false;
        }

        protected override void OnSave()
        {
            if (FxModel == null) return;

            // An unchanged editor writes nothing and sends nothing to the controller.
            if (OnCheckData())
            {
                FxModel.WindControl.TopDelay.Value = this.TopDelay;
                FxModel.WindControl.TopAutomation.Value = this.TopAutomation;
                if (TopAction != null) FxModel.WindControl.TopAction.SetFromCmd(TopAction.SaveAndGetCommand());

                // Items are rebuilt in the displayed order, so swaps made by drag and drop are
                // saved.
                FxModel.WindControl.Table.Items.Clear();
                foreach (var row in WindTable)
                {
                    // Each row's saved command is cast with as, so a command that is not an
                    // ActionMotor is stored as null.
                    var e = new TableWind.WindItem(row.Wind, row.Delay, row.Automation, row.ActionContent.SaveAndGetCommand() as ActionMotor);
                    FxModel.WindControl.Table.Items.Add(e);
                }
                FxModel.WindControl.StartUp.Value = StartUp;

                // In live mode the parameter identified by WindControl.ParameterId is sent after
                // the model has been updated.
                if (IsLive)
                    OptManager.SendParameterDataToController(FxModel.WindControl.ParameterId.Value);
            }
        }

        protected override void OnPanelCmdExecute(string cmd)
        {
            switch (cmd)
            {
                case "Add":
                    // The new row's level is the current maximum plus 3, capped at 20: an empty
                    // table gives 3, a maximum of 10 gives 13, and a maximum of 18 gives 20.
                    double maxLevel = 0;
                    if (WindTable.Any())
                        maxLevel = WindTable.Max(o => o.Wind);

                    var newitem = new EditorWindViewModelRow(FxModel, maxLevel, this);
                    WindTable.Add(newitem);
                    break;
                case "Delete":
                    if (SelectedRows == null) break;
                    // Iterates a snapshot so that selection changes during removal cannot disturb
                    // the enumeration.
                    foreach (var ss in SelectedRows.ToList())
                        WindTable.Remove(ss);
                    break;
            }

            TopVisibility = WindTable.Any()
                    ? Visibility.Visible
                    : System.Windows.Visibility.Collapsed;
        }

        #endregion

        #region Table moving and sorting

        /// <summary>
        /// Swaps the two rows rather than inserting the dragged row at the target position.
        /// </summary>
        public void MoveRows(EditorWindViewModelRow dest)
        {
            SwapSteps(CurrentRow, dest);
        }

        private void SwapSteps(EditorWindViewModelRow src, EditorWindViewModelRow dst)
        {
            // Both rows must belong to WindTable; IndexOf returns -1 for a row that is not in the
            // table, and indexing with -1 throws.
            if (src == null || dst == null) return;
            var srcindex = WindTable.IndexOf(src);
            var dstindex = WindTable.IndexOf(dst);

            var tmp = WindTable[dstindex];
            WindTable[dstindex] = WindTable[srcindex];
            WindTable[srcindex] = tmp;
        }

        public void SortTable()
        {}
        #endregion
    }

    /// <summary>
    /// One editable row of the wind table, tied to its parent view model.
    /// </summary>
    public class EditorWindViewModelRow : BaseViewModel
    {
        #region Private

        private EditorWindViewModel _vm;
        private double _wind;
        private int _delay;
        private int _automation;
        private ActionPanelViewModel _actionContent;
        #endregion

        #region Public constructor

        public EditorWindViewModelRow(TableWind.WindItem info, FnMotor fxModel, EditorWindViewModel vm)
        {
            // Set before Wind, because the Wind setter calls _vm.SortTable.
            _vm = vm;
            // The stored level string is parsed to a double for editing.
            this.Wind = OptionHelper.DoubleFromString(info.Wind);
            this.Delay = info.Delay;
            this.Automation = info.Automation;
            ActionContent = LinkEditorHelper.LoadCommand(fxModel, info.Action, null, false);
        }

        /// <summary>
        /// Builds a new row with a delay of 60, automation 0 and an empty ActionMotor action.
        /// </summary>
        public EditorWindViewModelRow(FnMotor fxModel, double maxLevel, EditorWindViewModel vm)
        {
            // Set before Wind, because the Wind setter calls _vm.SortTable.
            _vm = vm;
            // The cap also applies when maxLevel already exceeds 20, so the result is never above
            // 20.
            this.Wind = Math.Min(maxLevel + 3, 20);
            this.Delay = 60;
            this.Automation = 0;
            ActionContent = LinkEditorHelper.LoadCommand(fxModel, new ActionMotor(), null, false);    
        }

        #endregion

        #region Props

        public double Wind
        {
            get => _wind;
            set
            {
                if (_wind == value) return;
                // Changes of 0.00001 or less are ignored without notification: going from 5.0 to
                // 5.000005 leaves the stored value unchanged.
                if (Math.Abs(_wind - value) > 0.00001)
                {
                    _wind = value;
                    OnPropertyChanged();
                    // Runs only after an accepted change, so the parent can react to the new
                    // level.
                    _vm.SortTable();
                }
            }
        }

        public int Delay
        {
            get => _delay;
            set
            {
                if (_delay == value) return;
                _delay = value;
                OnPropertyChanged();
            }
        }

        public int Automation
        {
            get => _automation;
            set
            {
                if (_automation == value) return;
                _automation = value;
                OnPropertyChanged();
            }
        }


        public ActionPanelViewModel ActionContent
        {
            get => _actionContent;
            set
            {
                if (Equals(_actionContent, value)) return;
                _actionContent = value;
                OnPropertyChanged();
            }
        }
        #endregion

    }
}
