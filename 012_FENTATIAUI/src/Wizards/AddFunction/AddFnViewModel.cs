using FENTATIA.Model.Interfaces;

namespace FENTATIA.UI.Wizards.AddFunction
{
    /// <summary>
    /// The model of a wizard that adds or edits a function: the function itself, whose location is
    /// the wizard's selected location.
    /// </summary>
    public abstract class AddFnViewModel : AddLocalizableViewModel
    {
        public abstract IFunction RawFunction { get; }

        public override ILocation SelectedLocation
        {
            get { return RawFunction?.CurrentLocation; }
            set
            {
                if (RawFunction.CurrentLocation != value)
                {
                    RawFunction.CurrentLocation = value;
                    OnPropertyChanged(nameof(SelectedLocation));
                }
            }
        }
    }
}
