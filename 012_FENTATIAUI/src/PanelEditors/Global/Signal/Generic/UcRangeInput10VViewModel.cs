/*
 * Edits RangeMin and RangeMax of a RangeInput10V option through two bindable doubles. OnLoad binds
 * the option. OnUndo reloads the stored values, OnDefault loads the defaults and OnSave writes the
 * edited values back, and each of these returns without effect until OnLoad has found a
 * RangeInput10V. OnCopyFrom takes both values from another panel, but only when that panel's view
 * model is of this same type.
 */
using FENTATIA.Model.Common;
using FENTATIA.Assets;
using FENTATIA.ObjectModel.OptionModels.Signals.Global.Common;



namespace FENTATIA.UI.PanelEditors.Global.Signal.Generic
{
    public class UcRangeInput10VViewModel : GlobalPanelBaseSignalViewModel
    {
        private RangeInput10V _opt;


        private double _rangeMin;
        private double _rangeMax;


        #region Properties
        public double RangeMin
        {
            get { return _rangeMin; }
            set
            {
                // The comparison is exact, so an unchanged value raises no PropertyChanged, while
                // any difference, however small, does.
                if (_rangeMin == value)
                    return;
                _rangeMin = value;
                OnPropertyChanged(nameof(RangeMin));
            }
        }

        public double RangeMax
        {
            get { return _rangeMax; }
            set
            {
                if (_rangeMax == value)
                    return;
                _rangeMax = value;
                OnPropertyChanged(nameof(RangeMax));
            }
        }

        #endregion

        protected override void OnLoad()
        {
            // The as cast leaves _opt null when Option is of another type, which turns the later
            // hooks into no-ops.
            _opt = Option as RangeInput10V;
        }

        protected override void OnUndo()
        {
            if (_opt == null)
                return;

            RangeMin = _opt.RangeMin.Value;
            RangeMax = _opt.RangeMax.Value;



        }

        protected override void OnDefault()
        {
            if (_opt == null)
                return;

            RangeMin = _opt.RangeMin.Default;
            RangeMax = _opt.RangeMax.Default;


        }

        protected override void OnCopyFrom(IGlobalEditorPanel gp)
        {
            if (gp.GetViewModel() is not UcRangeInput10VViewModel vm)
                return;

            RangeMin = vm.RangeMin;
            RangeMax = vm.RangeMax;



        }

        protected override void OnSave()
        {
            if (_opt == null)
                return;


            _opt.RangeMin.Value = RangeMin;
            _opt.RangeMax.Value = RangeMax;

        }
    }
}
