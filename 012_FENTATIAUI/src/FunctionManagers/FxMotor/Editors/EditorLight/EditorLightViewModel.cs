/*
 * Edits the light-control settings of a motor function. These are a top delay, a top automation
 * value, a top action, a startup flag, and a table of light levels. Each table row has its own
 * delay, automation value and action. OnLoad creates the collections and fills the labels and
 * limits from the model's parameter metadata. OnReload copies the model values into properties and
 * rows. OnCheckData compares them with the model, and OnSave writes them back and, when live,
 * sends the parameter to the controller. Panel commands add and delete rows, and drops from the
 * grid swap rows through MoveRows.
 */
using System.Collections.ObjectModel;
using FENTATIA.UI.Common;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Core.Functions.v2;
using FENTATIA.ObjectModel.OptionModels.Functions.FnCalendar;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using FENTATIA.UI.FunctionManagers.BaseEditor;
using FENTATIA.ObjectModel.OptionModels.Functions.FnMotor.Light.TableLight;
using System.Collections.Generic;
using System.Linq;
using FENTATIA.UI.PanelEditors.Link;
using FENTATIA.UI.PanelEditors.ActionPanels;
using System;
using System.Windows.Markup;
using FENTATIA.Assets;
using FENTATIA.Localization;
using FENTATIA.UI.Controls;
using FENTATIA.ObjectModel.OptionModels.Functions.Commands;

namespace FENTATIA.UI.FunctionManagers.FxMotor.Editors.EditorLight
{
    /// <summary>
    /// Модель представления для редактора ламп
    /// </summary>
    public class EditorLightViewModel : EditorVm
    {
        public EditorLightViewModel(FnBase fun, FunctionManagerBaseViewModel fvm = null, int type = 0,
            bool functionManagerMode = true)
            : base(fun, fvm, type, functionManagerMode)
        {
        }

        private FnMotor _fxModel;

        public FnMotor FxModel
        {
            get { return _fxModel; }
            set
            {
                if (Equals(_fxModel, value))
                {
                    return;
                }
                _fxModel = value;
                OnPropertyChanged("FxModel");
            }
        }

        /// <summary>
        /// Holds one row per light level, in the order the rows are saved back to the model.
        /// </summary>
        private AsyncObservableCollection<EditorLightViewModelRow> _lightTable;

        public AsyncObservableCollection<EditorLightViewModelRow> LightTable
        {
            get { return _lightTable; }
            set
            {
                if (Equals(_lightTable, value))
                {
                    return;
                }
                _lightTable = value;
                OnPropertyChanged("LightTable");
            }
        }

        /// <summary>
        /// Filled by the grid's selection binding; the Delete command removes these rows.
        /// </summary>
        private ObservableCollection<EditorLightViewModelRow> _selectedRows;

        public ObservableCollection<EditorLightViewModelRow> SelectedRows
        {
            get { return _selectedRows; }
            set
            {
                if (Equals(_selectedRows, value))
                {
                    return;
                }
                _selectedRows = value;
                OnPropertyChanged("SelectedRows");
            }
        }

        /// <summary>
        /// The row the grid marks as current. MoveRows treats it as the source row of a drag.
        /// </summary>
        private EditorLightViewModelRow _currentRow;

        public EditorLightViewModelRow CurrentRow
        {
            get { return _currentRow; }
            set
            {
                if (Equals(_currentRow, value))
                {
                    return;
                }
                _currentRow = value;
                OnPropertyChanged("CurrentRow");
            }
        }

        /// <summary>
        /// Filled in OnLoad with the calendar level action list, keyed by int.
        /// </summary>
        private IDictionary<int, string> _cmdList;

        public IDictionary<int, string> CmdList
        {
            get { return _cmdList; }
            set
            {
                if (Equals(_cmdList, value))
                {
                    return;
                }
                _cmdList = value;
                OnPropertyChanged("CmdList");
            }
        }

        private int _topDelay;
        /// <summary>
        /// Top Delay
        /// </summary>
        public int TopDelay
        {
            get
            {
                return _topDelay;
            }
            set
            {
                if (_topDelay == value)
                {
                    return;
                }
                _topDelay = value;
                OnPropertyChanged("TopDelay");
            }
        }

        private int _topDelayMin;
        /// <summary>
        /// Top Delay Min
        /// </summary>
        public int TopDelayMin
        {
            get
            {
                return _topDelayMin;
            }
            set
            {
                if (_topDelayMin == value)
                {
                    return;
                }
                _topDelayMin = value;
                OnPropertyChanged("TopDelayMin");
            }
        }

        private int _topDelayMax;
        /// <summary>
        /// Top Delay Max
        /// </summary>
        public int TopDelayMax
        {
            get
            {
                return _topDelayMax;
            }
            set
            {
                if (_topDelayMax == value)
                {
                    return;
                }
                _topDelayMax = value;
                OnPropertyChanged("TopDelayMax");
            }
        }

        private string _topDelayTxt;
        /// <summary>
        /// Top Delay Text label
        /// </summary>
        public string TopDelayTxt
        {
            get
            {
                return _topDelayTxt;
            }
            set
            {
                if (string.Equals(_topDelayTxt , value , StringComparison.Ordinal))
                {
                    return;
                }
                _topDelayTxt = value;
                OnPropertyChanged("TopDelayTxt");
            }
        }

        private ActionPanelViewModel _topAction;
        /// <summary>
        /// Top Action
        /// </summary>
        public ActionPanelViewModel TopAction
        {
            get
            {
                return _topAction;
            }
            set
            {
                if (Equals(_topAction, value))
                {
                    return;
                }
                _topAction = value;
                OnPropertyChanged("TopAction");
            }
        }

        private string _topActionTxt;
        /// <summary>
        /// Top Action Text label
        /// </summary>
        public string TopActionTxt
        {
            get { return _topActionTxt; }
            set
            {
                if (string.Equals(_topActionTxt , value , StringComparison.Ordinal))
                {
                    return;
                }
                _topActionTxt = value;
                OnPropertyChanged("TopActionTxt");
            }
        }

        /// <summary>
        /// Starts collapsed. It is recomputed after every table change, so the top-level controls
        /// show only while the table has at least one row.
        /// </summary>
        private Visibility _topVisibility = Visibility.Collapsed;
        public Visibility TopVisibility
        {
            get
            {
                return _topVisibility;
            }
            set
            {
                if (_topVisibility == value)
                {
                    return;
                }
                _topVisibility = value;
                OnPropertyChanged("TopVisibility");
            }
        }

        private string _levelTxt;
        /// <summary>
        /// Level Text label
        /// </summary>
        public string LevelTxt
        {
            get { return _levelTxt; }
            set
            {
                if (string.Equals(_levelTxt , value , StringComparison.Ordinal))
                {
                    return;
                }
                _levelTxt = value;
                OnPropertyChanged("LevelTxt");
            }
        }

        private int _topAutomation;
        /// <summary>
        /// Top Automation
        /// </summary>
        public int TopAutomation
        {
            get
            {
                return _topAutomation;
            }
            set
            {
                if (_topAutomation == value)
                {
                    return;
                }
                _topAutomation = value;
                OnPropertyChanged("TopAutomation");
            }
        }
        private string _topAutomationTxt;
        /// <summary>
        /// Top Automation Text label
        /// </summary>
        public string TopAutomationTxt
        {
            get { return _topAutomationTxt; }
            set
            {
                if (string.Equals(_topAutomationTxt , value , StringComparison.Ordinal))
                {
                    return;
                }
                _topAutomationTxt = value;
                OnPropertyChanged("TopAutomationTxt");
            }
        }

        private bool _startUp;
        /// <summary>
        /// StartUp
        /// </summary>
        public bool StartUp
        {
            get
            {
                return _startUp;
            }
            set
            {
                if (_startUp == value)
                {
                    return;
                }
                _startUp = value;
                OnPropertyChanged("StartUp");
            }
        }

        private string _startUpTxt;
        /// <summary>
        /// StartUp Text label
        /// </summary>
        public string StartUpTxt
        {
            get { return _startUpTxt; }
            set
            {
                if (string.Equals(_startUpTxt , value , StringComparison.Ordinal))
                {
                    return;
                }
                _startUpTxt = value;
                OnPropertyChanged("StartUpTxt");
            }
        }

        /// <summary>
        /// The collections and command list are created before the FnMotor check. So bound views
        /// get non-null lists even when FxBase is another function type.
        /// </summary>
        protected override void OnLoad()
        {
            LightTable = new AsyncObservableCollection<EditorLightViewModelRow>();
            SelectedRows = new ObservableCollection<EditorLightViewModelRow>();
            CmdList = CalendarEnum.GetCalendarLevelActionList();
            FxModel = FxBase as FnMotor;
            if (FxModel == null)
            {
                return;
            }

            // The level label joins the localized caption with the lux unit symbol from the
            // engineering-unit registry.
            LevelTxt = FENTATIA.Localization.Keys.Function.Motor.Parameters.Light.Level.Localize() + FENTATIA.EngUnit.EngUnit.Instance.GetSymbol("EngLux", true);

            // Top Delay
            TopDelayMin = FxModel.LightControl.TopDelay.Min;
            // Min and max come from the parameter definition and bound the top delay the user can
            // enter.
            TopDelayMax = FxModel.LightControl.TopDelay.Max;
            TopDelayTxt = FxModel.LightControl.TopDelay.GetLabelWithUnit();

            // Top Action
            TopActionTxt = FxModel.LightControl.TopAction.LocalizationKey.Localize();

            // Top Automation
            TopAutomationTxt = FxModel.LightControl.TopAutomation.LocalizationKey.Localize();

            // StartUp
            StartUpTxt = FxModel.LightControl.StartUp.LocalizationKey.Localize();
        }

        protected override void OnReload()
        {
            TopDelay = FxModel.LightControl.TopDelay.CurrentValue;
            TopAutomation = FxModel.LightControl.TopAutomation.CurrentValue;
            // The top action panel is rebuilt from the command stored in the model. Its own
            // GetModified later reports edits to it.
            TopAction = LinkEditorHelper.LoadCommand(FxModel, FxModel.LightControl.TopAction.Cmd);

            // The table is cleared and rebuilt, so rows match the model's items one for one and in
            // the same order.
            LightTable.Clear();
            foreach (LightItem i in FxModel.LightControl.Table.Items)
            {
                LightTable.Add(new EditorLightViewModelRow(i, FxModel,this));
            }

            TopVisibility = (LightTable.Any() ? Visibility.Visible : Visibility.Collapsed);

            // StartUp is set after the table; it does not depend on the rows.
            StartUp = FxModel.LightControl.StartUp.CurrentValue;
        }

        protected override void OnDefault()
        {
            TopDelay = FxModel.LightControl.TopDelay.Default;
            TopAutomation = FxModel.LightControl.TopAutomation.Default;
            // The top action is reloaded from the stored command, not a default. Clearing the
            // table empties it, which collapses the top section.
            TopAction = LinkEditorHelper.LoadCommand(FxModel, FxModel.LightControl.TopAction.Cmd);
            LightTable.Clear();
            TopVisibility = (LightTable.Any() ? Visibility.Visible : Visibility.Collapsed);

            StartUp = FxModel.LightControl.StartUp.Default;
        }

        /// <summary>
        /// Returns true at the first difference found. The scalar values come first, then the top
        /// action, then the table row by row.
        /// </summary>
        protected override bool OnCheckData()
        {
            if (TopDelay != FxModel.LightControl.TopDelay.Value)
            {
                return true;
            }

            if (TopAutomation != FxModel.LightControl.TopAutomation.Value)
            {
                return true;
            }

            if (StartUp != FxModel.LightControl.StartUp.Value)
            {
                return true;
            }


            if (TopAction.GetModified())
            {
                return true;
            }

            // The table is checked only when the model has an item list. A different row count is
            // a change at once, which also keeps LightTable[i] in range in the loop below.
            if (FxModel.LightControl.Table.Items != null)
            {
                if (FxModel.LightControl.Table.Items.Count != LightTable.Count)
                {
                    return true;
                }
                // Rows are compared by position. A drag that swaps two rows therefore counts as a
                // change even if the set of rows is the same.
                for (int i = 0; i < FxModel.LightControl.Table.Items.Count; i++)
                {
                    if (FxModel.LightControl.Table.Items[i].Light != LightTable[i].Light)
                    {
                        return true;
                    }

                    if (FxModel.LightControl.Table.Items[i].Delay != LightTable[i].Delay)
                    {
                        return true;
                    }

                    if (LightTable[i].ActionContent.GetModified())
                    {
                        return true;
                    }

                    if (FxModel.LightControl.Table.Items[i].Automation != LightTable[i].Automation)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        protected override void OnSave()
        {
            // Nothing is written unless OnCheckData finds a difference. An unchanged editor leaves
            // the model and controller untouched.
            if (OnCheckData())
            {
                FxModel.LightControl.TopDelay.Value = TopDelay;
                FxModel.LightControl.TopAutomation.Value = TopAutomation;

                if (TopAction != null)
                {
                    FxModel.LightControl.TopAction.SetFromCmd(TopAction.SaveAndGetCommand());
                }

                // The model's table is rebuilt from scratch in LightTable order. Rows removed in
                // the editor disappear from the model and reordering is kept.
                FxModel.LightControl.Table.Items.Clear();
                foreach (EditorLightViewModelRow row in LightTable)
                {
                    // Each row's panel saves its command. The `as` cast gives null when that
                    // command is not an ActionMotor.
                    var item = new LightItem(row.Light, row.Delay, row.Automation, row.ActionContent.SaveAndGetCommand() as ActionMotor);
                    FxModel.LightControl.Table.Items.Add(item);
                }

                FxModel.LightControl.StartUp.Value = StartUp;

                // Changes are pushed to the controller only in live mode, as one parameter
                // identified by the light control's ParameterId.
                if (IsLive)
                {
                    OptManager.SendParameterDataToController(FxModel.LightControl.ParameterId.Value);
                }
            }
        }

        /// <summary>
        /// "Add" appends a row and "Delete" removes the selected rows. After any command, including
        /// unknown ones, the top section's visibility is recomputed.
        /// </summary>
        protected override void OnPanelCmdExecute(string cmd)
        {
            if (cmd == "Add")
            {
                int maxLevel = 0;

                if (LightTable.Any())
                {
                    // The new row's level is based on the highest current level. For example, rows
                    // at 200 and 500 give maxLevel 500, so the row constructor sets 600. An empty
                    // table gives 0, so it sets 100.
                    maxLevel = LightTable.Max(o => o.Light);
                }

                EditorLightViewModelRow newModel = new EditorLightViewModelRow(FxModel, maxLevel,this);
                LightTable.Add(newModel);
            }
            else if (cmd == "Delete")
            {
                if (SelectedRows == null)
                {
                    return;
                }

                // A snapshot of the selection is iterated, so the loop does not enumerate a
                // collection that may change while rows are removed.
                foreach (EditorLightViewModelRow row in SelectedRows.ToList())
                {
                    LightTable.Remove(row);
                }
            }

            TopVisibility = (LightTable.Any() ? Visibility.Visible : Visibility.Collapsed);
        }

        /// <summary>
        /// Called from the grid's drop handler with the drop target. The source is CurrentRow, the
        /// row being dragged.
        /// </summary>
        public void MoveRows(EditorLightViewModelRow dest)
        {
            SwapSteps(CurrentRow, dest);
        }

        /// <summary>
        /// Swaps two rows in place, not a shift. Dropping A onto C in A, B, C gives C, B, A. A null
        /// source or target leaves the table unchanged.
        /// </summary>
        void SwapSteps(EditorLightViewModelRow src, EditorLightViewModelRow dst)
        {
            if (src == null || dst == null)
            {
                return;
            }
            var srcInd = LightTable.IndexOf(src);
            var dstInd = LightTable.IndexOf(dst);

            var tmp = LightTable[dstInd];
            LightTable[dstInd] = LightTable[srcInd];
            LightTable[srcInd] = tmp;
        }
    }
}
