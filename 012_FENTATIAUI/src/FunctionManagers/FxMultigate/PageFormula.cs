/*
 * One formula tab, F1 to F4, holding that formula's control and view model. Selecting a tab makes
 * the shared inputs page current on the owning MultigateViewModel, then initializes and refreshes
 * that page's view model. It then points the input link page at this tab's formula and finally
 * tells the owner through PageChanged.
 */
using System;
using System.Windows.Controls;
using FENTATIA.UI.Controls;
using FENTATIA.UI.FunctionManagers.FxMultigate.Pages;
using FENTATIA.UI.FunctionManagers.FxMultigate.Pages.Formula;
using FENTATIA.UI.FunctionManagers.FxMultigate.Pages.LinkInputs;

namespace FENTATIA.UI.FunctionManagers.FxMultigate
{
    public class PageFormula : BaseViewModel
    {
        #region PageUserControl
        private UserControl _mPageUserControl;

        /// <summary>
        /// Setting IsSelected to false here matches the field default, so the setter does nothing
        /// and no selection steps run while the tab is built.
        /// </summary>
        public PageFormula(UserControl uc, String title, FormulaViewModel vm, FunctionManagerPageViewModel pageInput, LinkPageViewModel ivm, MultigateViewModel mvm)
        {
            PageUserControl = uc;
            Vm = vm;
            _pageInput = pageInput;
            _ivm = ivm;
            _mvm = mvm;
            Name = title;
            IsSelected = false;
        }

        public UserControl PageUserControl
        {
            get { return _mPageUserControl; }
            set
            {
                if (Equals(_mPageUserControl, value))
                    return;

                _mPageUserControl = value;
                OnPropertyChanged("PageUserControl");
            }
        }

        #endregion
        #region Vm
        private FormulaViewModel _mVm;

        public FormulaViewModel Vm
        {
            get { return _mVm; }
            set
            {
                if (Equals(_mVm, value))
                    return;

                _mVm = value;
                OnPropertyChanged("Vm");
            }
        }



        #endregion

        #region Name
        private string _mName;

        public string Name
        {
            get { return _mName; }
            set
            {
                if (String.Equals(_mName, value, StringComparison.Ordinal))
                    return;

                _mName = value;
                OnPropertyChanged("Name");
            }
        }
        #endregion

        #region IsSelected
        /// <summary>
        /// These references are used only in the IsSelected setter when the tab becomes selected.
        /// </summary>
        private FunctionManagerPageViewModel _pageInput;
        private LinkPageViewModel _ivm;
        private MultigateViewModel _mvm;
        private bool _isSelected;

        public bool IsSelected
        {
            get { return _isSelected; }
            set
            {
                // Acts only on a real change. Deselecting just raises the notification.
                if (_isSelected != value)
                {
                    _isSelected = value;
                    OnPropertyChanged("IsSelected");
                    // Only _mvm is checked for null, so _pageInput and _ivm must be non-null
                    // whenever an owner is given.
                    if (_isSelected && _mvm != null)
                    {
                        // The order matters: the inputs page becomes current and is initialized
                        // before it is refreshed. The link page is then retargeted, and
                        // PageChanged runs last so the owner sees the final state.
                        _mvm.PageCurrent = _pageInput;

                        _pageInput.Vm?.Init();
                        _pageInput.Vm?.Refresh();

                        // Tells the shared input link page which formula its input choices feed.
                        _ivm.PageFormulaCurrent = this.Vm;

                        _mvm.PageChanged();
                    }
                }
            }
        }

        #endregion
    }
}
