/*
 * Wraps one function-state element for list display, exposing its name, grouping index, bold flag
 * and a visibility toggle that writes back to the element and raises a change notification. After
 * Dispose releases the element, the name reads empty and the visibility reads false.
 */
using System;
using System.Collections.Generic;
using FENTATIA.Model.Common;
using FENTATIA.Model.Interfaces;
using FENTATIA.UI.Controls;
using Visibilities = FENTATIA.Model.Common.Visibilities;

namespace FENTATIA.UI.Wizards.Functions.SmartLight {
	public class FunctionStateViewModel : BaseViewModel, IDisposable {
		#region Fields
		private readonly bool _isInBold;
		private readonly bool _isRadiobuttonEnable;
		private IElement _iElement;
		private readonly int _indexForGrouing;
		private readonly int _indice;
		#endregion


		public FunctionStateViewModel(IElement functionState, IList<IFunction> functionsInvolved, int index, int indexForGrouing, bool IsInBold) {
			_isInBold = IsInBold;
			_iElement = functionState;
			_indice = index;
			_indexForGrouing = indexForGrouing;

			// A signal is not selectable while any functions are involved. Any other element, or
			// an empty list, keeps the radio button enabled. functionsInvolved must not be null.
			if (functionsInvolved.Count > 0 && functionState is ISignal) {
				_isRadiobuttonEnable = false;
			} else {
				_isRadiobuttonEnable = true;
			}
		}

		#region Properties
		public IElement IElementObject {
			get { return _iElement; }
		}

		public bool IsRadiobuttonEnable {
			get { return _isRadiobuttonEnable; }
		}

		public bool IsInBold {
			get { return _isInBold; }
		}

		public int IndexGrouping {
			get { return _indexForGrouing; }
		}

		public int Index {
			get { return _indice; }
		}

		public string FunctionStateName {
			get {
				if (_iElement == null) {
					return String.Empty;
				}
				return _iElement.Name;
			}
		}

		public bool FunctionStateVisibility {
			get { return _iElement != null && (_iElement.Visibility != Visibilities.None); }
			set {
				// The early return skips redundant notifications. The null check makes the setter
				// inert after Dispose.
				if (FunctionStateVisibility == value) {
					return;
				}
				if (_iElement == null) {
					return;
				}

				// Any visibility other than None already reads true, so setting true keeps that
				// value instead of forcing Default.
				_iElement.Visibility = value ? Visibilities.Default : Visibilities.None;
				OnPropertyChanged("FunctionStateVisibility");
			}
		}
		#endregion

		public void Dispose() {
			_iElement = null;
		}
	}
}
