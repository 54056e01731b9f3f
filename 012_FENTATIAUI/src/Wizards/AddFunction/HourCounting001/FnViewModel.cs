/*
 * Builds the wizard view model for an FnHourCounting001 function, either by wrapping a given
 * IFunction or by starting from null with only a location. Both constructors set Modality, store
 * the wrapper in the base class's _currentFunction and subscribe OnFunctionPropertyChanged to the
 * raw function's PropertyChanged.
 */
using System.Runtime.CompilerServices;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Interfaces;
using IFunction = FENTATIA.Model.Interfaces.IFunction;
using FENTATIA.Model.Common;
using FENTATIA.Localization.Keys;
using FENTATIA.UI.Core.Wizards;
using FENTATIA.Model.PredefinedFunctions;
using FENTATIA.UI.Common;
using FENTATIA.Model.Helpers;
using FENTATIA.UI.Extensions;
using DevExpress.Xpf.Editors.Settings;

namespace FENTATIA.UI.Wizards.AddFunction.HourCounting001
{
    public class FnViewModel : FnViewModelBase<FnHourCounting001>
	{
		#region Constructor

		public FnViewModel(IFunction function, Modalities modality = Modalities.NotDefined)
		{
            Modality = modality;
            _currentFunction = new FnHourCounting001(function);
            _currentFunction.RawFunction.PropertyChanged += OnFunctionPropertyChanged;

		}

        public FnViewModel(ILocation location, Modalities modality = Modalities.NotDefined)
		{
            Modality = modality;
            // CurrentLocation is set before the handler is attached, so this assignment causes no
            // OnFunctionPropertyChanged call.
            _currentFunction = new FnHourCounting001(null);
            _currentFunction.RawFunction.CurrentLocation = location;
            _currentFunction.RawFunction.PropertyChanged += OnFunctionPropertyChanged;

		}		

		#endregion
	}
}
