using System.ComponentModel;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.PredefinedFunctions;

namespace FENTATIA.UI.Wizards.AddFunction
{
    /// <summary>
    /// The model of a predefined function's wizard. A derived class creates or wraps the function
    /// in _currentFunction and subscribes OnFunctionPropertyChanged to its raw function.
    /// </summary>
    public abstract class FnViewModelBase<T> : AddFnViewModel where T : FnBase
    {
        protected T _currentFunction;

        public T CurrentFunction => _currentFunction;

        public override IFunction RawFunction => _currentFunction?.RawFunction;

        /// <summary>
        /// Passes a change of the function on to the bindings on this view model.
        /// </summary>
        protected void OnFunctionPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            OnPropertyChanged(e.PropertyName);
        }

        protected override void OnDispose()
        {
            if (RawFunction != null)
                RawFunction.PropertyChanged -= OnFunctionPropertyChanged;
            base.OnDispose();
        }
    }
}
