/*
 * Edits a motor function's temperature protection: a top delay, automation, action and start-up
 * flag, plus a table of temperature levels, each with its own delay, automation and action panel.
 * OnLoad must run first, because it creates TemperatureTable and SelectedRows and sets FxModel,
 * which the other overrides use. OnReload copies the model's current values into the properties
 * and rows, OnDefault puts defaults in and empties the table, and OnCheckData compares the working
 * copy with the model field by field. OnSave writes back only when OnCheckData reports a
 * difference. Each row keeps a reference to this editor and calls its SortTable when its
 * temperature changes.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using FENTATIA.Model.Core.Functions.v2;
using FENTATIA.ObjectModel.OptionModels;
using FENTATIA.ObjectModel.OptionModels.Functions;
using FENTATIA.ObjectModel.OptionModels.Functions.FnMotor;
using FENTATIA.ObjectModel.OptionModels.Functions.Commands;
using FENTATIA.ObjectModel.OptionModels.Functions.FnMotor.Temperature;
using FENTATIA.ObjectModel.OptionModels.Functions.FnMotor.Temperature.TableTemperature;
using FENTATIA.UI.Common;
using FENTATIA.UI.Controls;
using FENTATIA.UI.FunctionManagers.BaseEditor;
using FENTATIA.UI.PanelEditors.ActionPanels;
using FENTATIA.UI.PanelEditors.Link;

namespace FENTATIA.UI.FunctionManagers.FxMotor.Editors.EditorTemperature
{
    /// <summary>
    /// View model for the temperature protection editor: holds a working copy of the model's
    /// temperature settings, compares it with the model to detect changes, and writes it back on save.
    /// </summary>
    public class EditorTemperatureViewModel : EditorVm
    {
        #region Public constructor

        /// <summary>
        /// Only hands the arguments, plus false, to EditorVm; all fields stay empty until OnLoad
        /// fills them.
        /// </summary>
        public EditorTemperatureViewModel(FENTATIA.Model.Core.Functions.FnBase fun, FunctionManagerBaseViewModel fvm = null, int type = 0, bool functionManagerMode = true) : base(fun, fvm, type, functionManagerMode, false)
        {
        }

        #endregion

        #region models

        private FnMotor _fxModel;
        /// <summary>
        /// The function cast to FnMotor; it stays null when FxBase is not a motor function, and
        /// then reload, default and save do nothing and OnCheckData reports no change.
        /// </summary>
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

        private AsyncObservableCollection<EditorTemperatureViewModelRow> _temperatureTable;
        /// <summary>
        /// The working rows, replaced in OnLoad and otherwise cleared and refilled; their order
        /// matters, since OnCheckData compares them index by index with the model's items and
        /// OnSave writes them in this order.
        /// </summary>
        public AsyncObservableCollection<EditorTemperatureViewModelRow> TemperatureTable
        {
            get => _temperatureTable;
            set
            {
                if (Equals(_temperatureTable, value)) return;
                _temperatureTable = value;
                OnPropertyChanged();
            }
        }

        private ObservableCollection<EditorTemperatureViewModelRow> _selectedRows;
        /// <summary>
        /// Rows selected in the view; the "Delete" panel command removes exactly these rows from
        /// the table.
        /// </summary>
        public ObservableCollection<EditorTemperatureViewModelRow> SelectedRows
        {
            get => _selectedRows;
            set
            {
                if (Equals(_selectedRows, value)) return;
                _selectedRows = value;
                OnPropertyChanged();
            }
        }

        private EditorTemperatureViewModelRow _currentRow;
        /// <summary>
        /// The row that MoveRows swaps from; the view sets it.
        /// </summary>
        public EditorTemperatureViewModelRow CurrentRow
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
        /// <summary>
        /// Maps each action number to its text for the view.
        /// </summary>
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

        private int _topDelay;
        /// <summary>
        /// Working value of the top delay; TopDelayMin and TopDelayMax come from the model for the
        /// view's range, and no clamping is done here.
        /// </summary>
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

        /// <summary>
        /// Labels for the view, read once in OnLoad from the model's label and localization keys.
        /// </summary>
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
        /// Starts collapsed and is recomputed after reload, default and each panel command: Visible
        /// only while the table has at least one row.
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
        /// <summary>
        /// The collections are created before the FxModel check, so they exist even when the
        /// function is not a motor and the view binds to empty lists.
        /// </summary>
        protected override void OnLoad()
        {
            TemperatureTable = new AsyncObservableCollection<EditorTemperatureViewModelRow>();
            SelectedRows = new ObservableCollection<EditorTemperatureViewModelRow>();

            // The action list is taken from the calendar level action list, not from a
            // temperature-specific one.
            CmdList = FENTATIA.ObjectModel.OptionModels.Functions.FnCalendar.CalendarEnum.GetCalendarLevelActionList();
            FxModel = FxBase as FnMotor;
            if (FxModel == null) return;
            // Range and labels are read only here, not on reload, so they are taken to be fixed
            // for the model.
            TopDelayMin = FxModel.TemperatureControl.TopDelay.Min;
            TopDelayMax = FxModel.TemperatureControl.TopDelay.Max;
            TopDelayTxt = FxModel.TemperatureControl.TopDelay.GetLabelWithUnit();
            TopActionTxt = FxModel.TemperatureControl.TopAction.LocalizationKey.Localize();
            TopAutomationTxt = FxModel.TemperatureControl.TopAutomation.LocalizationKey.Localize();
            StartUpTxt = FxModel.TemperatureControl.StartUp.LocalizationKey.Localize();
        }

        /// <summary>
        /// Takes CurrentValue from the model, and rebuilds the top action panel from the model's
        /// stored command.
        /// </summary>
        protected override void OnReload()
        {
            if (FxModel == null) return;
            TopDelay = FxModel.TemperatureControl.TopDelay.CurrentValue;
            TopAutomation = FxModel.TemperatureControl.TopAutomation.CurrentValue;
            TopAction = LinkEditorHelper.LoadCommand(FxModel, FxModel.TemperatureControl.TopAction.Cmd, null, false);
            // Clearing first keeps a second reload from duplicating rows.
            TemperatureTable.Clear();

            // One row per stored item, in the model's order, so row i matches item i for
            // OnCheckData.
            foreach (var info in FxModel.TemperatureControl.Table.Items)
                TemperatureTable.Add(new EditorTemperatureViewModelRow(info, FxModel, this));

            TopVisibility = TemperatureTable.Any()
                    ? Visibility.Visible
                    : System.Windows.Visibility.Collapsed;
            StartUp = FxModel.TemperatureControl.StartUp.CurrentValue;
        }

        /// <summary>
        /// Defaults leave the table empty, so the top settings are hidden; the top action is
        /// reloaded from the model's command, not reset.
        /// </summary>
        protected override void OnDefault()
        {
            if (FxModel == null) return;
            TopDelay = FxModel.TemperatureControl.TopDelay.Default;
            TopAutomation = FxModel.TemperatureControl.TopAutomation.Default;
            TopAction = LinkEditorHelper.LoadCommand(FxModel, FxModel.TemperatureControl.TopAction.Cmd, null, false);
            TemperatureTable.Clear();

            TopVisibility = TemperatureTable.Any()
                ? Visibility.Visible
                : System.Windows.Visibility.Collapsed;
            StartUp = FxModel.TemperatureControl.StartUp.Default;
        }

        /// <summary>
        /// Returns true at the first difference found; the top fields are compared with the model's
        /// Value, the table row by row.
        /// </summary>
        protected override bool OnCheckData()
        {
            if (FxModel == null) return false;

            if (TopDelay != FxModel.TemperatureControl.TopDelay.Value) return true;
            if (TopAutomation != FxModel.TemperatureControl.TopAutomation.Value) return true;
            if (StartUp != FxModel.TemperatureControl.StartUp.Value) return true;

            // The action panel tracks its own edits, so it reports whether its command differs.
            if (TopAction.GetModified()) return true;

            // With no item list in the model the table is not compared at all, and only the top
            // settings can count as a change.
            if (FxModel.TemperatureControl.Table.Items != null)
            {
                // A different row count is a change by itself, and it also keeps the index loop
                // below from running past the end of TemperatureTable.
                if (FxModel.TemperatureControl.Table.Items.Count != TemperatureTable.Count) return true;

                for (int i = 0; i < FxModel.TemperatureControl.Table.Items.Count; i++)
                {
                    // Temperature is stored as a string in the model and as a double in the row, so it is
                    // compared with a 0.001 tolerance rather than exactly; a difference of 0.0005
                    // counts as unchanged.
                    if (Math.Abs(OptionHelper.DoubleFromString(FxModel.TemperatureControl.Table.Items[i].Temperature) - TemperatureTable[i].Temperature) >= 0.001) return true;
                    // Delay and automation are ints and are compared exactly.
                    if (FxModel.TemperatureControl.Table.Items[i].Delay != TemperatureTable[i].Delay) return true;
                    if (TemperatureTable[i].ActionContent.GetModified()) return true;
                    if (FxModel.TemperatureControl.Table.Items[i].Automation != TemperatureTable[i].Automation) return true;
                }
            }

            return false;
        }

        /// <summary>
        /// When nothing differs, the model is left untouched and nothing is sent to the controller.
        /// </summary>
        protected override void OnSave()
        {
            if (FxModel == null) return;

            if (OnCheckData())
            {
                FxModel.TemperatureControl.TopDelay.Value = this.TopDelay;
                FxModel.TemperatureControl.TopAutomation.Value = this.TopAutomation;
                if (TopAction != null) FxModel.TemperatureControl.TopAction.SetFromCmd(TopAction.SaveAndGetCommand());

                // The model's table is replaced, not merged: cleared, then rebuilt from the rows
                // in their current order, so rows deleted or swapped in the editor are reflected.
                FxModel.TemperatureControl.Table.Items.Clear();
                foreach (var row in TemperatureTable)
                {
                    // The `as` cast gives a null action when the panel's saved command is not an
                    // ActionMotor.
                    var e = new TemperatureItem(row.Temperature, row.Delay, row.Automation, row.ActionContent.SaveAndGetCommand() as ActionMotor);
                    FxModel.TemperatureControl.Table.Items.Add(e);
                }
                FxModel.TemperatureControl.StartUp.Value = StartUp;

                // In live mode the parameter is sent only after every model value above has been
                // updated, so the controller gets the new settings.
                if (IsLive)
                    OptManager.SendParameterDataToController(FxModel.TemperatureControl.ParameterId.Value);
            }
        }

        /// <summary>
        /// Handles "Add" and "Delete"; any other string changes no rows but still recomputes
        /// TopVisibility.
        /// </summary>
        protected override void OnPanelCmdExecute(string cmd)
        {
            switch (cmd)
            {
                case "Add":
                    // A new row starts 1 above the highest existing level; with an empty table it
                    // gets the 30 of the model's default row.
                    double maxLevel = 29;
                    // For example, rows at 40 and 55 give a maxLevel of 55, so the new row starts
                    // at 56.
                    if (TemperatureTable.Any())
                        maxLevel = TemperatureTable.Max(o => o.Temperature);

                    // The new row gets delay 60, automation 0 and an empty motor action.
                    var newitem = new EditorTemperatureViewModelRow(FxModel, maxLevel, this);
                    TemperatureTable.Add(newitem);
                    break;
                case "Delete":
                    if (SelectedRows == null) break;
                    // The selection is copied first, because removing rows from TemperatureTable can
                    // change SelectedRows while it is being enumerated.
                    foreach (var ss in SelectedRows.ToList())
                        TemperatureTable.Remove(ss);
                    break;
            }

            // Recomputed after either command, so deleting the last row hides the top settings and
            // adding the first shows them.
            TopVisibility = TemperatureTable.Any()
                    ? Visibility.Visible
                    : System.Windows.Visibility.Collapsed;
        }

        #endregion

        #region Table moving and sorting

        /// <summary>
        /// Swaps, rather than inserts: with rows A, B, C, CurrentRow A and dest C the order becomes
        /// C, B, A.
        /// </summary>
        public void MoveRows(EditorTemperatureViewModelRow dest)
        {
            SwapSteps(CurrentRow, dest);
        }

        /// <summary>
        /// Both rows must be in TemperatureTable; a null row does nothing, and swapping a row with
        /// itself leaves the table unchanged.
        /// </summary>
        private void SwapSteps(EditorTemperatureViewModelRow src, EditorTemperatureViewModelRow dst)
        {
            if (src == null || dst == null) return;
            var srcindex = TemperatureTable.IndexOf(src);
            var dstindex = TemperatureTable.IndexOf(dst);

            var tmp = TemperatureTable[dstindex];
            TemperatureTable[dstindex] = TemperatureTable[srcindex];
            TemperatureTable[srcindex] = tmp;
        }

        /// <summary>
        /// Empty body, so a temperature edit in a row does not reorder the table.
        /// </summary>
        public void SortTable()
        {}
        #endregion
    }

    /// <summary>
    /// One row of the temperature table: a temperature level, a delay, an automation mode and an action panel.
    /// Each row refers back to its parent editor.
    /// </summary>
    public class EditorTemperatureViewModelRow : BaseViewModel
    {
        #region Private

        /// <summary>
        /// The parent editor, used only for the SortTable call in the Temperature setter.
        /// </summary>
        private EditorTemperatureViewModel _vm;
        private double _temperature;
        private int _delay;
        private int _automation;
        private ActionPanelViewModel _actionContent;
        #endregion

        #region Public constructor

        /// <summary>
        /// Builds a row from a stored item; the item's temperature text is parsed into a double.
        /// </summary>
        public EditorTemperatureViewModelRow(TemperatureItem info, FnMotor fxModel, EditorTemperatureViewModel vm)
        {
            // _vm must be set before Temperature, because the Temperature setter calls
            // _vm.SortTable when the value changes.
            _vm = vm;
            this.Temperature = OptionHelper.DoubleFromString(info.Temperature);
            this.Delay = info.Delay;
            this.Automation = info.Automation;
            ActionContent = LinkEditorHelper.LoadCommand(fxModel, info.Action, null, false);
        }

        /// <summary>
        /// Constructor for a newly added row. It defaults to a delay of 60, automation 0, an empty
        /// motor action, and a level 1 above maxLevel.
        /// </summary>
        public EditorTemperatureViewModelRow(FnMotor fxModel, double maxLevel, EditorTemperatureViewModel vm)
        {
            _vm = vm;
            // A new level one above maxLevel; for an empty table maxLevel is 29, giving 30.
            this.Temperature = maxLevel + 1;
            this.Delay = 60;
            this.Automation = 0;
            ActionContent = LinkEditorHelper.LoadCommand(fxModel, new ActionMotor(), null, false);    
        }

        #endregion

        #region Props

        /// <summary>
        /// Changes of 0.00001 or less are ignored: 30 to 30.000005 keeps 30, while 30 to 30.1 is
        /// stored, raises the change and calls SortTable. A stored level of 0 equals the initial
        /// field, so the constructor raises nothing for it.
        /// </summary>
        public double Temperature
        {
            get => _temperature;
            set
            {
                if (_temperature == value) return;
                if (Math.Abs(_temperature - value) > 0.00001)
                {
                    _temperature = value;
                    OnPropertyChanged();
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


        /// <summary>
        /// The panel that edits this row's action; OnCheckData asks it whether it is modified, and
        /// OnSave takes its saved command.
        /// </summary>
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
