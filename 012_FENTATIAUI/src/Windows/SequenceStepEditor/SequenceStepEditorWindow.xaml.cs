/*
 * Code-behind for the step editor window: its view model is whatever object is set as DataContext,
 * and BindFunction hands the steps, default delay option and function to that view model.
 */
using FENTATIA.Events;
using FENTATIA.Model.CtrlManager;
using FENTATIA.Model.CtrlManager.Events;
using FENTATIA.Model.Parameters.v2;
using FENTATIA.Model.Project;

namespace FENTATIA.UI.Windows.SequenceStepEditor
{
    /// <summary>
    /// Interaction logic for SequenceStepEditorWindow.xaml
    /// </summary>
    public partial class SequenceStepEditorWindow
    {
        public SequenceStepEditorWindow()
        {
            InitializeComponent();
        }
        public SequenceStepEditorWindowViewModel ViewModel
        {
            // Null when DataContext is unset or of another type, in which case BindFunction throws
            // a NullReferenceException.
            get { return DataContext as SequenceStepEditorWindowViewModel; }
        }

        public void BindFunction(ObjectModel.OptionModels.Functions.FnSequence.SequenceSteps steps, ObjectModel.OptionModels.Functions.FunctionOptions.FunctionOptionInt defDelay, Model.Core.Functions.FnBase fun)
        {
            ViewModel.BindFunction(steps, defDelay, fun);
        }
    }
}
