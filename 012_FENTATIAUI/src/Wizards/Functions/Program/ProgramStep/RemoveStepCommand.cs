/*
 * Command that deletes the step selected in FnViewModel and is enabled only while SelectedStep is
 * non-null. It re-queries CanExecute through the stored dispatcher whenever SelectedStep changes,
 * and DeregisterEvents detaches that handler.
 */
using FENTATIA.UI.Extensions;
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using FENTATIA.Model.Parameters.v2;
using FENTATIA.UI.Controls;

namespace FENTATIA.UI.Wizards.Functions.Program.ProgramStep
{
    using Dispatcher = System.Windows.Threading.Dispatcher;

    public class RemoveStepCommand : ICommand
    {
        private readonly FnViewModel _fnViewModel;

        public event EventHandler CanExecuteChanged;

        protected Dispatcher Dispatcher { get; }

        /// <summary>
        /// Verifica possibilità del comando
        /// </summary>
        /// <param name="parameter"></param>
        /// <returns></returns>
        public bool CanExecute(object parameter)
        {
            if (_fnViewModel == null) return false;

            return _fnViewModel.SelectedStep != null;
        }

        public RemoveStepCommand(FnViewModel fnViewModel)
        {
            // Uses the application's dispatcher when an Application exists, otherwise the
            // constructing thread's dispatcher.
            Dispatcher = System.Windows.Application.Current != null ? System.Windows.Application.Current.Dispatcher : Dispatcher.CurrentDispatcher;

            _fnViewModel = fnViewModel;
            _fnViewModel.PropertyChanged += FnViewModel_PropertyChanged;
        }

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

        /// <summary>
        /// Rimuove lo step selezionato
        /// </summary>
        /// <param name="parameter"></param>
        public void Execute(object parameter)
        {
            if (_fnViewModel.SelectedStep != null)
            {
                // The step's option is looked up by ParameterId while SelectedStep still refers to
                // the step being removed.
                OptionManager optionManager = OptionManager.Instance;

                var option = optionManager.Get(_fnViewModel.SelectedStep.ParameterId);
                // Only an option whose asset state includes the New flag is removed from
                // OptionManager; an option without that flag, or a missing one, is left alone.
                if (option != null && option.FullAssetsState.HasFlag(Assets.Asset.AssetState.New))
                    optionManager.Remove(option);

                _fnViewModel.Steps.Remove(_fnViewModel.SelectedStep);
                // ReorderSteps runs after the removal, so it works on the list without the deleted
                // step.
                _fnViewModel.ReorderSteps();
            }

        }

    }
}
