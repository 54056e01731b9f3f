/*
 * A view model for the Timer002 wizard. It wraps an FnTimer002, built either from an existing
 * function or empty with a location, and forwards its RawFunction property changes to
 * OnFunctionPropertyChanged.
 */
using System.Windows;
using FENTATIA.UI.Core.Wizards;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Options;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.PredefinedFunctions;

namespace FENTATIA.UI.Wizards.AddFunction.Timer002 {
	public class FnViewModel : FnViewModelBase<FnTimer002> {
		public FnViewModel(FENTATIA.Model.Interfaces.IFunction function, FENTATIA.Model.Common.Modalities modality = default(FENTATIA.Model.Common.Modalities)) {
			this.Modality = modality;
			this._currentFunction = new FnTimer002(function);
			this._currentFunction.RawFunction.PropertyChanged += this.OnFunctionPropertyChanged;
		}
		public FnViewModel(ILocation location, FENTATIA.Model.Common.Modalities modality = default(FENTATIA.Model.Common.Modalities)) {
			this.Modality = modality;
			this._currentFunction = new FnTimer002(null);
			// The location is assigned before the handler is subscribed, so that change is not
			// forwarded.
			this._currentFunction.RawFunction.CurrentLocation = location;
			this._currentFunction.RawFunction.PropertyChanged += this.OnFunctionPropertyChanged;
		}
	}
}
