using FENTATIA.Model.Interfaces;
using FENTATIA.Model.PredefinedFunctions;
using FENTATIA.UI.Core.Wizards;

namespace FENTATIA.UI.Wizards.AddFunction.Database001
{
   /// <summary>
   /// A function view model used to initialize spefici wizard fucntion like<see cref="FnDatabase001"/>.
   /// </summary>
   /// <seealso cref="UWP.UI.Wizards.AddFunction.FnViewModelBase{T}" />
   public class FnViewModel : FnViewModelBase<FnDatabase001>
   {
        #region ctor

        /// <summary>
        /// Initializes a new instance of the <see cref="FnViewModel"/> class.
        /// </summary>
        /// <param name="function">The base fn used to copy.</param>
        /// <param name="modality">The modality used to configure the fn.</param>
        public FnViewModel(IFunction function, Model.Common.Modalities modality = Model.Common.Modalities.ReadWrite)
        {
            // Modality is set first so it is already in place when the function is built.
            Modality = modality;
            // Builds a new FnDatabase001 from the given function for the wizard to edit.
            _currentFunction = new FnDatabase001(function);
            // Subscribed last, so the constructor's own setup triggers no notifications.
            _currentFunction.RawFunction.PropertyChanged += OnFunctionPropertyChanged;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FnViewModel"/> class.
        /// </summary>
        /// <param name="location">The location sued to  set the current location of the base key so the constructor can create a declartive function.</param>
        /// <param name="modality">The modality used to configure the fn.</param>
        public FnViewModel(ILocation location, Model.Common.Modalities modality = Model.Common.Modalities.ReadWrite)
        {
            Modality = modality;
            // A null source builds a fresh database function with no existing data.
            _currentFunction = new FnDatabase001(null);
            // The location is set before subscribing, so this initial assignment is not reported
            // as an edit.
            _currentFunction.RawFunction.CurrentLocation = location;
            _currentFunction.RawFunction.PropertyChanged += OnFunctionPropertyChanged;
        }
        #endregion
    }
}
