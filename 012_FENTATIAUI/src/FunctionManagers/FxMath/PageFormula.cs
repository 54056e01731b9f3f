/*
 * Wraps one formula of the math function as a selectable page holding its control, title and
 * formula view model. Selecting the page makes the shared inputs page current in the math view
 * model and re-initializes and refreshes that page. It then points the link page at this formula
 * and reports the page change, so input linking targets the selected formula.
 */
using System;
using System.Windows.Controls;
using FENTATIA.UI.Controls;
using FENTATIA.UI.FunctionManagers.FxMath.Pages.Formula;
using FENTATIA.UI.FunctionManagers.FxMath.Pages.LinkInputs;

namespace FENTATIA.UI.FunctionManagers.FxMath
{
    public class PageFormula : BaseViewModel
    {
        private UserControl _pageUc;
        private FormulaViewModel _formula;
        private FunctionManagerPageViewModel _pageInput;
        private LinkPageViewModel _ivm;
        private MathViewModel _mvm;
        private string _name;
        private bool _isSelected;

        public PageFormula(UserControl uc, string title, FormulaViewModel vm, FunctionManagerPageViewModel pageInput, LinkPageViewModel ivm, MathViewModel mvm)
        {
            PageUserControl = uc;
            Vm = vm;
            _pageInput = pageInput;
            _ivm = ivm;
            _mvm = mvm;
            Name = title;
            // The field already starts false, so this assignment does not run the selection steps.
            IsSelected = false;
        }

        public UserControl PageUserControl
        {
            get => _pageUc;
            set
            {
                if (Equals(_pageUc, value)) return;
                _pageUc = value;
                OnPropertyChanged(nameof(PageUserControl));
            }
        }

        public FormulaViewModel Vm
        {
            get => _formula;
            set
            {
                if (Equals(_formula, value)) return;
                _formula = value;
                OnPropertyChanged(nameof(Vm));
            }
        }

        public string Name
        {
            get => _name;
            set
            {
                if (string.Equals(_name, value, StringComparison.Ordinal)) return;
                _name = value;
                OnPropertyChanged(nameof(Name));
            }
        }

        public bool IsSelected
        {
            get => _isSelected;
            set
            {
                if (_isSelected == value) return;
                _isSelected = value;
                OnPropertyChanged(nameof(IsSelected));
                // Only selection acts; deselecting just raises the change notification.
                if (_isSelected && _mvm != null)
                {
                    _mvm.PageCurrent = _pageInput;
                    _pageInput.Vm?.Init();
                    _pageInput.Vm?.Refresh();
                    // Set Formula
                    _ivm.PageFormulaCurrent = Vm;
                    // PageChanged runs only after the link page already targets this formula.
                    _mvm.PageChanged();
                }
            }
        }
    }
}
