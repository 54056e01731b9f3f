/*
 * Wraps one element (a signal, a function or a placeholder) as a row for a diagnostic list. The
 * row holds its display index, the index of the row it groups under, and a bold flag, all fixed at
 * construction. Only the element's visibility can change afterwards: setting it writes Visible or
 * Hidden back to the element itself and notifies the view. Dispose drops the element reference,
 * after which the name reads empty and the visibility reads false.
 */
namespace FENTATIA.UI.Wizards.Functions.Program
{
    using System;
    using System.Collections.Generic;

    using FENTATIA.Model.Interfaces;
    using FENTATIA.UI.Controls;

    public class FunctionStateViewModel : BaseViewModel, IDisposable
    {
        private readonly int _indexForGrouing;

        private readonly int _indice;

        private readonly bool _isInBold;

        private readonly bool _isRadiobuttonEnable;

        private IElement _iElement;

        public FunctionStateViewModel(IElement functionState, IList<IFunction> functionsInvolved, int index, int indexForGrouing, bool IsInBold)
        {
            _isInBold = IsInBold;
            _iElement = functionState;
            _indice = index;
            _indexForGrouing = indexForGrouing;
            // The radio button is disabled only for a signal that at least one function consumes;
            // any other element, or a signal with an empty consumer list, keeps it enabled.
            if (functionsInvolved.Count > 0 && functionState is ISignal)
            {
                _isRadiobuttonEnable = false;
            }
            else
            {
                _isRadiobuttonEnable = true;
            }
        }

        public IElement IElementObject
        {
            get
            {
                return _iElement;
            }
        }

        public bool IsRadiobuttonEnable
        {
            get
            {
                return _isRadiobuttonEnable;
            }
        }

        public bool IsInBold
        {
            get
            {
                return _isInBold;
            }
        }

        public int IndexGrouping
        {
            get
            {
                return _indexForGrouing;
            }
        }

        public int Index
        {
            get
            {
                return _indice;
            }
        }

        public string FunctionStateName
        {
            get
            {
                if (_iElement == null)
                {
                    return string.Empty;
                }
                return _iElement.Name;
            }
        }
        
        public bool FunctionStateVisibility
        {
            get
            {
                // Any visibility other than Hidden counts as shown, not just Visible.
                return _iElement != null && _iElement.Visibility != FENTATIA.Model.Common.Visibilities.Hidden;
            }

            set
            {
                // This compares against the getter rather than the raw state. A null element
                // therefore reads as false, so setting false returns here and setting true falls
                // through to the null check below.
                if (FunctionStateVisibility == value)
                {
                    return;
                }

                if (_iElement == null)
                {
                    return;
                }

                _iElement.Visibility = value ? Model.Common.Visibilities.Visible : Model.Common.Visibilities.Hidden;
                OnPropertyChanged("FunctionStateVisibility");
            }
        }

        public void Dispose()
        {
            _iElement = null;
        }
    }
}
