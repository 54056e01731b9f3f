using FENTATIA.Model.Interfaces;
using FENTATIA.Model.PredefinedFunctions;
using FENTATIA.UI.Core.Wizards;
using FENTATIA.UI.Wizards.AddFunction.Light004;

namespace FENTATIA.UI.Wizards.AddFunction.DimmerSequence001
{
   /// <summary>
   /// A function view model used to initialize spefici wizard fucntion like<see cref="FnDimmerSequence001"/>.
   /// </summary>
   /// <seealso cref="UWP.UI.Wizards.AddFunction.FnViewModelBase{T}" />
   public class FnViewModel : FnViewModelBase<FnDimmerSequence001>
   {
        #region ctor

        /// <summary>
        /// Initializes a new instance of the <see cref="FnViewModel"/> class.
        /// </summary>
        /// <param name="function">The base fn used to copy.</param>
        /// <param name="modality">The modality used to configure the fn.</param>
        public FnViewModel(IFunction function, Model.Common.Modalities modality = Model.Common.Modalities.ReadWrite)
        {
            // Modality is set before the function is built, so it is in place once property
            // changes start arriving.
            Modality = modality;
            // Wraps the given function in a new FnDimmerSequence001 that the wizard edits.
            _currentFunction = new FnDimmerSequence001(function);
            // Subscribed last, so setup done in the constructor raises no change notifications to
            // this view model.
            _currentFunction.RawFunction.PropertyChanged += OnFunctionPropertyChanged;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FnViewModel"/> class.
        /// </summary>
        /// <param name="location">The location sued to  set the current location of the base key so the constructor can create a declartive function.</param>
        /// <param name="modality">The modality used to configure the fn.</param>
        public FnViewModel(ILocation location, Model.Common.Modalities modality = Model.Common.Modalities.ReadWrite)
        {
            // This overload starts from no function and only places it at the given location.
            Modality = modality;
            // Passing null builds a fresh function rather than a copy of an existing one.
            _currentFunction = new FnDimmerSequence001(null);
            // The location must be set before the handler is attached, so this assignment is not
            // reported as a user change.
            _currentFunction.RawFunction.CurrentLocation = location;
            _currentFunction.RawFunction.PropertyChanged += OnFunctionPropertyChanged;
        }
        #endregion
    }
}
