/*
 * Holds one step of a sequence for the step editor. The commanded function is fixed at
 * construction, while the index, delay, mark and action panel tell the view when they change, so
 * rows can be renumbered, retimed or highlighted in place.
 */
using FENTATIA.Model.Core.Functions;
using FENTATIA.ObjectModel.OptionModels.Functions.Commands;
using FENTATIA.UI.Controls;
using FENTATIA.UI.PanelEditors.ActionPanels;

namespace FENTATIA.UI.FunctionManagers.FxSequence.StepEditor
{
    /// <summary>
    /// One step of the sequence: the function it commands, the stored command, the delay before
    /// the next step and, while the step is edited, the action panel of its command.
    /// </summary>
    public class StepEditorRow : BaseViewModel
    {
        private int _index;
        private int _stepDelay;
        private bool _isMarked;
        private ActionPanelViewModel _actionPanel;

        /// <summary>
        /// The values go through the property setters. Because the fields start at 0, a starting
        /// Index or StepDelay of 0 raises no change notification.
        /// </summary>
        public StepEditorRow(int index, FnBase function, BaseAction cmdBase, int stepDelay)
        {
            Index = index;
            Function = function;
            CmdBase = cmdBase;
            StepDelay = stepDelay;
        }

        public FnBase Function { get; }

        /// <summary>
        /// This property can be set, but it raises no notification, so a view bound to it does not
        /// see a replaced command.
        /// </summary>
        public BaseAction CmdBase { get; set; }

        /// <summary>
        /// Null when the row has no function.
        /// </summary>
        public string Name => Function?.RawFunction.Name;

        public int Index
        {
            get { return _index; }
            set { if (_index == value) return; _index = value; OnPropertyChanged(nameof(Index)); }
        }

        public int StepDelay
        {
            get { return _stepDelay; }
            set { if (_stepDelay == value) return; _stepDelay = value; OnPropertyChanged(nameof(StepDelay)); }
        }

        public bool IsMarked
        {
            get { return _isMarked; }
            set { if (_isMarked == value) return; _isMarked = value; OnPropertyChanged(nameof(IsMarked)); }
        }

        public ActionPanelViewModel ActionPanel
        {
            get { return _actionPanel; }
            set { if (Equals(_actionPanel, value)) return; _actionPanel = value; OnPropertyChanged(nameof(ActionPanel)); }
        }
    }
}
