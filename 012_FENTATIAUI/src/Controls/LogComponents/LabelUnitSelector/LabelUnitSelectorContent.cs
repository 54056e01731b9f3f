/*
 * Holds a starting label and a FunManViewModel for a label-unit selector. Once a
 * LabelUnitSelectorViewModel registers itself through SetViewModel, reload, read and write of the
 * label are forwarded to it. Before that, GetLabel returns the stored Label, and Reload and
 * SetLabel do nothing.
 */
using System;
using FENTATIA.EngUnit;
using FENTATIA.UI.Common;
using FENTATIA.UI.FunctionManagers;

namespace FENTATIA.UI.Controls.LogComponents.LabelUnitSelector
{
    public class LabelUnitSelectorContent : BaseViewModel
    {
        string _Label;
        FunctionManagerBaseViewModel _FunManViewModel;

        LabelUnitSelectorViewModel _vm;

        public LabelUnitSelectorContent(string label, FunctionManagerBaseViewModel fmvm)
        {
            Label = label;
            FunManViewModel = fmvm;
        }

        public string Label
        {
            get { return _Label; }
            set
            {
                if (string.Equals(_Label, value, StringComparison.Ordinal))
                    return;

                _Label = value;
                OnPropertyChanged("Label");
            }
        }

        public FunctionManagerBaseViewModel FunManViewModel
        {
            get { return _FunManViewModel; }
            set
            {
                if (Equals(_FunManViewModel, value))
                    return;

                _FunManViewModel = value;
                OnPropertyChanged("FunManViewModel");
            }
        }

        /// <summary>
        /// Called by LabelUnitSelectorViewModel when this object becomes its StateContent, so later
        /// calls act on the live selector.
        /// </summary>
        public void SetViewModel(LabelUnitSelectorViewModel vm)
        {
            _vm = vm;
        }

        public void Reload()
        {
            if (_vm != null)
                _vm.Reload();
        }

        /// <summary>
        /// Returns the view model's LabelUnit, which the Close command rewrites, so it can differ
        /// from the Label given to the constructor.
        /// </summary>
        public string GetLabel()
        {
            if (_vm != null)
                return _vm.LabelUnit;
            return Label;
        }

        public void SetLabel(string label)
        {
            if (_vm != null)
                _vm.SetLabel(label);
        }
    }
}
