/*
 * Command that appends a new enabled step to FnViewModel.Steps, numbered one past the highest
 * existing ordinal. CanExecute is false once the collection holds exactly MAXSTEPS steps. The
 * command re-raises CanExecuteChanged when a collection change leaves the count at MAXSTEPS and
 * when SelectedStep changes, routing each raise through the dispatcher chosen at construction.
 */
using FENTATIA.UI.Extensions;
using System;
using System.ComponentModel;
using System.Collections.Specialized;
using System.Linq;
using System.Windows.Input;
using System.Windows.Threading;
using FENTATIA.Model.Parameters.v2;
using FENTATIA.UI.Wizards.Functions.Program.ProgramSteps;
using FENTATIA.UI.Controls;

namespace FENTATIA.UI.Wizards.Functions.Program.ProgramStep
{
    using Dispatcher = System.Windows.Threading.Dispatcher;

    public class AddStepCommand : ICommand
    {
        private readonly FnViewModel _fnViewModel;

        public event EventHandler CanExecuteChanged;

        protected Dispatcher Dispatcher { get; }

        public bool CanExecute(object parameter)
        {
            if (_fnViewModel == null) return false;
            if (_fnViewModel.Steps.Count == FnViewModel.MAXSTEPS) return false;

            return true;
        }

        public AddStepCommand(FnViewModel fnViewModel)
        {
            Dispatcher = System.Windows.Application.Current != null ? System.Windows.Application.Current.Dispatcher : Dispatcher.CurrentDispatcher;

            _fnViewModel = fnViewModel;
            _fnViewModel.PropertyChanged += FnViewModel_PropertyChanged;
            _fnViewModel.Steps.CollectionChanged += Steps_CollectionChanged;
        }

        void Steps_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Only reaching the limit triggers a re-query here; other collection changes raise
            // nothing from this handler.
            if (_fnViewModel.Steps.Count == FnViewModel.MAXSTEPS)
            {
                Dispatcher.InvokeIfRequired(() =>
                {
                    if (CanExecuteChanged != null)
                        CanExecuteChanged(this, new EventArgs());
                });
            }

        }

        /// <summary>
        /// Unsubscribes PropertyChanged only; the handler on Steps.CollectionChanged stays
        /// attached.
        /// </summary>
        public void DeregisterEvents()
        {
            _fnViewModel.PropertyChanged -= FnViewModel_PropertyChanged;
        }

        void FnViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("SelectedStep"))
            {
                Dispatcher.InvokeIfRequired(() =>
                {
                    if (CanExecuteChanged != null)
                        CanExecuteChanged(this, new EventArgs());
                });
            }
        }

        public void Execute(object parameter)
        {
            // Ordinals come from the largest existing value, not the count: with steps 1, 2 and 5
            // the new step gets 6, and an empty list starts at 1.
            int newStepOrdinal = 1;

            if (_fnViewModel.Steps.Any())
            {
                newStepOrdinal = _fnViewModel.Steps.Max(a=>a.Ordinal) + 1;
            }

            // The new step takes the view model's StepDelayOffMaxValue and a name made of the
            // default step-name key followed by its ordinal.
            _fnViewModel.Steps.Add(
                new StepViewModel(_fnViewModel)
                {
                    Enabled= true,
                    Ordinal = newStepOrdinal,
                    Name = $"{FENTATIA.Localization.Keys.Function.Program.Step.DefaultName} {newStepOrdinal}",
                    DelayOffMaxValue = _fnViewModel.StepDelayOffMaxValue
                }
                );
        }
    }
}
