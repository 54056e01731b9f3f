/*
 * Edits a RangeOutput10V option: two electric limits, a safe output value and five curve points,
 * each held in a double property that raises a change notification. OnLoad keeps the option taken
 * from Option and builds two label texts from its electric limits. OnUndo loads the option's
 * current Values into the properties, OnDefault loads its Defaults, and OnSave writes the
 * properties back into the Values. OnCopyFrom takes the eight numbers from another view model of
 * the same type and leaves the option untouched until OnSave.
 */
using System;
using FENTATIA.Assets;
using FENTATIA.Localization;
using FENTATIA.ObjectModel.OptionModels.Signals.Global.Common;

namespace FENTATIA.UI.PanelEditors.Global.Signal.Generic
{
    public class UcRangeOutput10VViewModel : GlobalPanelBaseSignalViewModel
    {
        #region Field
        /// <summary>
        /// Set by OnLoad; null when Option is not a RangeOutput10V, and then Undo, Default and Save
        /// return without doing anything.
        /// </summary>
        private RangeOutput10V _opt;

        private double _electricMin;
        #endregion

        #region Event handler
        protected override void OnLoad()
        {
            _opt = Option as RangeOutput10V;
            // The label texts are built once here from the option's limit entries; Undo, Default
            // and Copy never change them.
            ElectricMinTxt = _opt.ElectricMin.GetLabelWithUnit();
            ElectricMaxTxt = _opt.ElectricMax.GetLabelWithUnit();
        }

        protected override void OnUndo()
        {
            if (_opt == null) return;

            // Reloads the stored Values, so every edit made since the last OnSave is discarded.
            ElectricMin = _opt.ElectricMin.Value;
            ElectricMax = _opt.ElectricMax.Value;
            SafeOut = _opt.SafeOut.Value;
            Curve10 = _opt.Curve10.Value;
            Curve30 = _opt.Curve30.Value;
            Curve50 = _opt.Curve50.Value;
            Curve70 = _opt.Curve70.Value;
            Curve90 = _opt.Curve90.Value;
        }

        protected override void OnDefault()
        {
            if (_opt == null) return;

            // Only the numbers change here; the option keeps its stored Values until OnSave writes
            // these defaults into it.
            ElectricMin = _opt.ElectricMin.Default;
            ElectricMax = _opt.ElectricMax.Default;
            SafeOut = _opt.SafeOut.Default;
            Curve10 = _opt.Curve10.Default;
            Curve30 = _opt.Curve30.Default;
            Curve50 = _opt.Curve50.Default;
            Curve70 = _opt.Curve70.Default;
            Curve90 = _opt.Curve90.Default;
        }

        protected override void OnCopyFrom(IGlobalEditorPanel gp)
        {
            // A view model of any other type, or a null one, makes the copy do nothing; the
            // source's label texts are not copied.
            if (gp.GetViewModel() is not UcRangeOutput10VViewModel std) return;

            ElectricMin = std.ElectricMin;
            ElectricMax = std.ElectricMax;
            SafeOut = std.SafeOut;
            Curve10 = std.Curve10;
            Curve30 = std.Curve30;
            Curve50 = std.Curve50;
            Curve70 = std.Curve70;
            Curve90 = std.Curve90;

        }

        protected override void OnSave()
        {
            if (_opt == null) return;

            // This is the only place where edited numbers reach the option.
            _opt.ElectricMin.Value = ElectricMin;
            _opt.ElectricMax.Value = ElectricMax;
            _opt.SafeOut.Value = SafeOut;
            _opt.Curve10.Value = Curve10;
            _opt.Curve30.Value = Curve30;
            _opt.Curve50.Value = Curve50;
            _opt.Curve70.Value = Curve70;
            _opt.Curve90.Value = Curve90;

        }
        #endregion

        #region Properies

        public double ElectricMin
        {
            get { return _electricMin; }
            set
            {
                // The comparison uses ==, so assigning the same number raises no notification,
                // while NaN never equals itself and notifies on every assignment. The other double
                // setters follow the same rule.
                if (_electricMin == value) return;
                _electricMin = value;
                OnPropertyChanged(nameof(ElectricMin));
            }
        }

        private double _electricMax;

        public double ElectricMax
        {
            get { return _electricMax; }
            set
            {
                if (_electricMax == value) return;
                _electricMax = value;
                OnPropertyChanged(nameof(ElectricMax));
            }
        }

        private double _safeOut;

        public double SafeOut
        {
            get { return _safeOut; }
            set
            {
                if (_safeOut == value) return;
                _safeOut = value;
                OnPropertyChanged(nameof(SafeOut));
            }
        }

        private double _curve10;

        public double Curve10
        {
            get { return _curve10; }
            set
            {
                if (_curve10 == value) return;
                _curve10 = value;
                OnPropertyChanged(nameof(Curve10));
            }
        }

        private double _curve30;

        public double Curve30
        {
            get { return _curve30; }
            set
            {
                if (_curve30 == value) return;
                _curve30 = value;
                OnPropertyChanged(nameof(Curve30));
            }
        }

        private double _curve50;

        public double Curve50
        {
            get { return _curve50; }
            set
            {
                if (_curve50 == value) return;
                _curve50 = value;
                OnPropertyChanged(nameof(Curve50));
            }
        }

        private double _curve70;

        public double Curve70
        {
            get { return _curve70; }
            set
            {
                if (_curve70 == value) return;
                _curve70 = value;
                OnPropertyChanged(nameof(Curve70));
            }
        }

        private double _curve90;
        public double Curve90
        {
            get { return _curve90; }
            set
            {
                if (_curve90 == value) return;
                _curve90 = value;
                OnPropertyChanged(nameof(Curve90));
            }
        }

        private string _electricMinTxt;
        public string ElectricMinTxt
        {
            get => _electricMinTxt;
            set
            {
                // string.Equals compares ordinally and treats two nulls as equal, so setting null
                // on a still-null text raises nothing.
                if (string.Equals(_electricMinTxt, value)) return;
                _electricMinTxt = value;
                OnPropertyChanged(nameof(ElectricMinTxt));
            }
        }

        private string _electricMaxTxt;
        public string ElectricMaxTxt
        {
            get => _electricMaxTxt;
            set
            {
                if (string.Equals(_electricMaxTxt, value)) return;
                _electricMaxTxt = value;
                OnPropertyChanged(nameof(ElectricMaxTxt));
            }
        }

        #endregion
    }
}
