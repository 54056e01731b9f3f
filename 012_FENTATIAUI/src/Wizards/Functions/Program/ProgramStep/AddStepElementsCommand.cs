using System;
using System.Collections.Generic;
using System.Windows.Input;
using FENTATIA.UI.Wizards.Functions.Program.ProgramSteps;

namespace FENTATIA.UI.Wizards.Functions.Program.ProgramStep
{
    /// <summary>
    /// Sets the elements of a program step to the element ids given as the parameter
    /// (StepViewModel.AddElementsToStep); refused past the step's MAXELEMENTS.
    /// </summary>
    public class AddStepElementsCommand : ICommand
    {
        private readonly StepViewModel _stepViewModel;

        public event EventHandler CanExecuteChanged;

        public AddStepElementsCommand(StepViewModel stepViewModel)
        {
            _stepViewModel = stepViewModel;
        }

        public bool CanExecute(object parameter)
        {
            return _stepViewModel != null && parameter is IList<int> ids && ids.Count <= StepViewModel.MAXELEMENTS;
        }

        public void Execute(object parameter)
        {
            if (CanExecute(parameter))
                _stepViewModel.AddElementsToStep((IList<int>)parameter);
        }
    }
}
