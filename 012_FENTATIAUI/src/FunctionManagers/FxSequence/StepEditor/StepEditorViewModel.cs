using System.Collections.Generic;
using System.Linq;
using DevExpress.Xpf.Grid;
using Newtonsoft.Json;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Core.Functions.v2;
using FENTATIA.Model.Project;
using FENTATIA.ObjectModel.OptionModels.Functions.Commands;
using FENTATIA.UI.Common;
using FENTATIA.UI.Controls;
using FENTATIA.UI.FunctionManagers.FxSequence.StepEditor.Commands;
using FENTATIA.UI.FunctionManagers.FxSequence.StepEditor.FlayoutFilter;

namespace FENTATIA.UI.FunctionManagers.FxSequence.StepEditor
{
    /// <summary>
    /// Step editor of a sequence: the project's functions to pick from, grouped by object type,
    /// and the ordered steps, each a command to one function and a delay. The steps are read from
    /// and written back to the sequence's Steps text (Json, one record per step) only by SaveSteps.
    /// </summary>
    public class StepEditorViewModel : BaseViewModel
    {
        /// <summary>
        /// One stored step under the controller's names (017's ApiNotes: id, d, fid, a); the command
        /// keeps its .NET type, as the local calendars' actions do.
        /// </summary>
        private class StepJson
        {
            [JsonProperty("id")]
            public int Id { get; set; }

            [JsonProperty("d")]
            public int Delay { get; set; }

            [JsonProperty("fid")]
            public int FunctionId { get; set; }

            [JsonProperty("a")]
            public BaseAction Action { get; set; }
        }

        private static readonly JsonSerializerSettings Stored = new JsonSerializerSettings
        {
            TypeNameHandling = TypeNameHandling.Auto
        };

        private bool _init;
        private bool _searchPanelAllowFilterTree = true;
        private TreeListFilteringMode _filterMode = TreeListFilteringMode.Auto;
        private bool _functionAvailableIsSelected;
        private StepEditorRow _stepSelected;

        public StepEditorViewModel(FnSequence fun)
        {
            Function = fun;
            PanelCmd = new Commands.PanelCommand(this);
            AddFunctionCmd = new AddFunctionCommand(this);
            DeleteStepItemCmd = new DeleteStepItemCommand(this);
            SequenceListCmd = new SequenceListCommand(this);
            FlayoutFilter = new FlayoutFilterViewModel(this);
            AvailableFunctions = new AsyncObservableCollection<FunctionRow>();
            Steps = new AsyncObservableCollection<StepEditorRow>();
            LoadSteps();
        }

        public FnSequence Function { get; private set; }
        public Commands.PanelCommand PanelCmd { get; }
        public AddFunctionCommand AddFunctionCmd { get; }
        public DeleteStepItemCommand DeleteStepItemCmd { get; }
        public SequenceListCommand SequenceListCmd { get; }
        public FlayoutFilterViewModel FlayoutFilter { get; }
        public AsyncObservableCollection<FunctionRow> AvailableFunctions { get; }
        public AsyncObservableCollection<StepEditorRow> Steps { get; }

        public StepEditorRow StepSelected
        {
            get { return _stepSelected; }
            set { if (Equals(_stepSelected, value)) return; _stepSelected = value; OnPropertyChanged(nameof(StepSelected)); }
        }

        public bool FunctionAvailableIsSelected
        {
            get { return _functionAvailableIsSelected; }
            set { if (_functionAvailableIsSelected == value) return; _functionAvailableIsSelected = value; OnPropertyChanged(nameof(FunctionAvailableIsSelected)); }
        }

        public bool SearchPanelAllowFilterTree
        {
            get { return _searchPanelAllowFilterTree; }
            set { if (_searchPanelAllowFilterTree == value) return; _searchPanelAllowFilterTree = value; OnPropertyChanged(nameof(SearchPanelAllowFilterTree)); }
        }

        public TreeListFilteringMode FilterMode
        {
            get { return _filterMode; }
            set { if (_filterMode == value) return; _filterMode = value; OnPropertyChanged(nameof(FilterMode)); }
        }

        /// <summary>
        /// Fills the function list (every project function but the sequence itself, under one
        /// header row per object type) and the steps stored in the sequence.
        /// </summary>
        private void LoadSteps()
        {
            if (Function == null) return;
            _init = true;
            var functions = Project.GetInstance().GetAllFunctions().Where(o => o.UId != Function.RawFunction.UId).ToList();
            foreach (var iFun in functions)
            {
                AvailableFunctions.Add(new FunctionRow(iFun, this));
                if (AvailableFunctions.All(o => o.Id != -(int)iFun.ObjectType))
                    AvailableFunctions.Add(new FunctionRow(iFun.ObjectType, this));
            }
            _init = false;

            var text = Function.Steps.Steps.Value;
            var stored = string.IsNullOrEmpty(text)
                ? new List<StepJson>()
                : JsonConvert.DeserializeObject<List<StepJson>>(text, Stored) ?? new List<StepJson>();
            foreach (var step in stored)
            {
                var iFun = functions.FirstOrDefault(o => o.UId == step.FunctionId);
                // A step whose function is no longer in the project is dropped.
                if (iFun == null) continue;
                AddStep(FunHelper.GetAsPredefinedFunction(iFun), step.Action, step.Delay);
            }
        }

        private StepEditorRow AddStep(FnBase fun, BaseAction cmd, int delay)
        {
            var row = new StepEditorRow(Steps.Count, fun, cmd, delay);
            StepEditorHelper.InitVisibility(row);
            Steps.Add(row);
            return row;
        }

        private void Renumber()
        {
            int idx = 0;
            foreach (var row in Steps)
                row.Index = idx++;
        }

        public void UpdateAvailabelFunctionSelected()
        {
            if (_init) return;
            FunctionAvailableIsSelected = AvailableFunctions.Any(o => o.IsChecked);
        }

        /// <summary>
        /// Appends a step commanding the function of the given row, with the sequence's default
        /// delay; header rows (no function) add nothing.
        /// </summary>
        public void AddFunction(int id)
        {
            var row = AvailableFunctions.FirstOrDefault(o => o.Id == id);
            if (row?.Function == null) return;
            StepSelected = AddStep(FunHelper.GetAsPredefinedFunction(row.Function), null, Function.DefaultStepDelay.Content.Value);
        }

        public void DeleteStepItem(int index)
        {
            var row = Steps.FirstOrDefault(o => o.Index == index);
            if (row == null) return;
            Steps.Remove(row);
            Renumber();
        }

        /// <summary>
        /// Function list commands: add every checked function as a step.
        /// </summary>
        public void SequenceListCommand(string cmd)
        {
            if (cmd != "AddAllSelected") return;
            foreach (var row in AvailableFunctions.Where(o => o.IsChecked && o.Function != null).ToList())
                AddFunction(row.Id);
        }

        /// <summary>
        /// Step list commands: move the selected step up or down, mark it, remove the mark, and
        /// paste the marked step's delay (PasteDelay), command (PasteAction) or both (PasteAll)
        /// into the selected step.
        /// </summary>
        public void PanelCommandExecute(string cmd)
        {
            if (string.IsNullOrEmpty(cmd)) return;
            var marked = Steps.FirstOrDefault(o => o.IsMarked);
            switch (cmd)
            {
                case "MoveUp":
                case "MoveDown":
                    if (StepSelected == null) break;
                    int from = Steps.IndexOf(StepSelected);
                    int to = cmd == "MoveUp" ? from - 1 : from + 1;
                    if (to < 0 || to >= Steps.Count) break;
                    var selected = StepSelected;
                    Steps[from] = Steps[to];
                    Steps[to] = selected;
                    StepSelected = selected;
                    Renumber();
                    break;
                case "MarkRow":
                    if (StepSelected == null) break;
                    foreach (var row in Steps) row.IsMarked = false;
                    StepSelected.IsMarked = true;
                    break;
                case "RemoveMark":
                    foreach (var row in Steps) row.IsMarked = false;
                    break;
                case "PasteDelay":
                    StepEditorHelper.Copy(marked, StepSelected, 1);
                    break;
                case "PasteAction":
                    StepEditorHelper.Copy(marked, StepSelected, 2);
                    break;
                case "PasteAll":
                    StepEditorHelper.Copy(marked, StepSelected, 3);
                    break;
            }
        }

        /// <summary>
        /// Writes the steps, in their order, to the sequence's Steps text; no steps leave it empty.
        /// </summary>
        public void SaveSteps()
        {
            if (Function == null) return;
            var stored = Steps.Select((row, i) => new StepJson
            {
                Id = i + 1,
                FunctionId = row.Function.RawFunction.UId,
                Delay = row.StepDelay,
                Action = StepEditorHelper.GetAction(row),
            }).ToList();
            Function.Steps.Steps.Value = stored.Count == 0 ? string.Empty : JsonConvert.SerializeObject(stored, Stored);
        }

        public void Release()
        {
            Steps.Clear();
            AvailableFunctions.Clear();
            Function = null;
        }
    }
}
