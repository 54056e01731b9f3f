/*
 * Lets the user pick one of four Ni and Pt probe types and keeps the signal's limits in step with
 * that choice. The probe index lives in the option's Probe. OnLoad binds the option, and Undo,
 * Default and Save do nothing until it has. Every actual change of Probe calls UpdateVisibility,
 * and OnUpdateVisibility maps the index to a lower bound of -30 and an upper bound of 130 or 250.
 */
using System;
using System.Collections.Generic;



using FENTATIA.Model.Common;
using FENTATIA.Assets;
using FENTATIA.ObjectModel.OptionModels.Signals.Global.Common;



namespace FENTATIA.UI.PanelEditors.Global.Signal.Generic
{
    public class UcRangeInputNiPtViewModel : GlobalPanelBaseSignalViewModel
    {
        private RangeInputNiPt _opt;

        private IDictionary<int, string> _probeList;

        private int _Probe;


        #region Properties
        public IDictionary<int, string> ProbeList
        {
            get { return _probeList; }
            set
            {
                if (Object.Equals(_probeList, value))
                    return;
                _probeList = value;
                OnPropertyChanged(nameof(ProbeList));
            }
        }

        public int Probe
        {
            get { return _Probe; }
            set
            {
                // Setting the current value, for example 0 on a fresh instance whose field starts
                // at 0, raises no notification and skips UpdateVisibility.
                if (_Probe != value)
                {
                    _Probe = value;

                    OnPropertyChanged(nameof(Probe));
                    UpdateVisibility();

                }

            }
        }

        #endregion

        #region ctor

        public UcRangeInputNiPtViewModel()
        {
            // Keys 0–3 match the cases in OnUpdateVisibility, and each label states the range
            // passed there; for example, key 1 reads -30..250 and maps to a max of 250 and a min
            // of -30.
            ProbeList = new Dictionary<int, string>();
            ProbeList.Add(0, "Ni1000 -30°C..130°C");
            ProbeList.Add(1, "LG-Ni1000 -30°C..250°C");
            ProbeList.Add(2, "Pt1000 -30°C..130°C");
            ProbeList.Add(3, "Pt1000 -30°C..250°C");
        }




        #endregion



        protected override void OnLoad()
        {
            _opt = Option as RangeInputNiPt;
        }

        protected override void OnUndo()
        {
            if (_opt == null)
                return;

            Probe = _opt.Probe.Value;




        }

        protected override void OnDefault()
        {
            if (_opt == null)
                return;

            Probe = _opt.Probe.Default;



        }

        protected override void OnCopyFrom(IGlobalEditorPanel gp)
        {
            if (gp.GetViewModel() is not UcRangeInputNiPtViewModel vm)
                return;

            Probe = vm.Probe;
        }

        protected override void OnSave()
        {
            if (_opt == null)
                return;


            _opt.Probe.Value = Probe;

        }

        #region Method


        protected override void OnUpdateVisibility()
        {
            // Arguments go upper bound first, so key 3 gives (250, -30). A Probe outside 0–3
            // matches no case and makes no call.
            switch (Probe)
            {


                case 0: // Ni1000
                    SignalPropertyChangeMaxMin(130, -30);
                    break;
                case 1: // LG-Ni1000
                    SignalPropertyChangeMaxMin(250, -30);
                    break;
                case 2: // Pt1000 
                    SignalPropertyChangeMaxMin(130, -30);
                    break;
                case 3: // Pt1000
                    SignalPropertyChangeMaxMin(250, -30);
                    break;

            }
        }
        #endregion
    }
}
