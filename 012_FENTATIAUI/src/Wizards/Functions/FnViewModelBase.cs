using FENTATIA.Model.Interfaces;
using FENTATIA.UI.Core.Wizards;

namespace FENTATIA.UI.Wizards.Functions
{
    /// <summary>
    /// The model of a function wizard whose optional steps the user switches on or off
    /// (SharedSignalLink reads and sets them by step name).
    /// </summary>
    public abstract class FnViewModelBase : BaseWizardViewModel
    {
        /// <summary>
        /// The function's location, which the shared location step (SharedCurrentLocation) shows and sets.
        /// </summary>
        public ILocation CurrentFxLocation { get; set; }

        /// <summary>
        /// The function being added or edited, whose name the step header (UWPFunctionHeader) shows.
        /// </summary>
        public abstract IFunction RawFunction { get; }

        public abstract void IsInvolvedStepSet(string stepName, bool involved);

        public abstract bool IsInvolvedStepGet(string stepName);
    }
}
