/*
 * Wraps one element (a signal, a function or a header placeholder) as a row in a diagnostic list.
 * Each row exposes the element's name, a visibility toggle that writes through to the element, its
 * own row index and the index of the row it is grouped under. Bold styling and radio-button
 * availability are fixed at construction.
 */
using System;
using System.Collections.Generic;
using FENTATIA.Model.Common;
using FENTATIA.Model.Interfaces;
using FENTATIA.UI.Controls;

namespace FENTATIA.UI.Wizards.Functions.AstronomicalClock
{
    public class FunctionStateViewModel : BaseViewModel, IDisposable
    {
        private IElement _iElement;
        private readonly int _indexForGrouing;
        private readonly int _indice;
        private readonly bool _isInBold;
        private readonly bool _isRadiobuttonEnable;

        public FunctionStateViewModel(IElement functionState, IList<IFunction> functionsInvolved, int index, int indexForGrouing, bool IsInBold)
        {
            _isInBold = IsInBold;
            _iElement = functionState;
            _indice = index;
            _indexForGrouing = indexForGrouing;
            // The radio button is turned off only for a signal that already has consumers. An
            // element that is not a signal, or a signal with an empty list, keeps it on.
            if (functionsInvolved.Count > 0 && functionState is ISignal)
            {
                _isRadiobuttonEnable = false;
            }
            else
            {
                _isRadiobuttonEnable = true;
            }
        }

        public IElement IElementObject => _iElement;

        public bool IsRadiobuttonEnable => _isRadiobuttonEnable;

        public bool IsInBold => _isInBold;

        public int IndexGrouping => _indexForGrouing;

        public int Index => _indice;

        public string FunctionStateName => _iElement == null ? string.Empty : _iElement.Name;

        public bool FunctionStateVisibility
        {
            // A null element, as after Dispose, reads as not visible, and any visibility other
            // than Hidden counts as visible.
            get { return _iElement != null && (_iElement.Visibility != Visibilities.Hidden); }
            set
            {
                if (FunctionStateVisibility == value)
                {
                    return;
                }
                // Without an element there is nothing to write, so the change is dropped and no
                // notification is raised.
                if (_iElement == null)
                {
                    return;
                }
                _iElement.Visibility = value ? Visibilities.Visible : Visibilities.Hidden;
                OnPropertyChanged(nameof(FunctionStateVisibility));
            }
        }

        public void Dispose()
        {
            // Only drops the reference, after which the name reads empty and visibility reads
            // false.
            _iElement = null;
        }
    }
}
