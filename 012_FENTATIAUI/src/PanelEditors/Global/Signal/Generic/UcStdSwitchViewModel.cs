/*
 * Edits the NO/NC contact and filter level of a StandardSwitch option, each an integer key into a
 * label dictionary built in the constructor. OnLoad binds the option, OnUndo and OnDefault load
 * its stored or default values, and OnCopyFrom takes them from another UcStdSwitchViewModel.
 * OnSave writes them back. The properties are a working copy, and the option changes only when
 * OnSave runs.
 */
using FENTATIA.Assets;
using System.Collections.Generic;
using FENTATIA.ObjectModel.OptionModels;
using FENTATIA.ObjectModel.OptionModels.Signals.Global.Common;

namespace FENTATIA.UI.PanelEditors.Global.Signal.Generic
{
    public class UcStdSwitchViewModel : GlobalPanelBaseSignalViewModel
    {
        private StandardSwitch _opt;

        /// <summary>
        /// Keys 0 and 1 map to the NO and NC labels; NoNc stores the chosen key.
        /// </summary>
        private IDictionary<int, string> _noNcList;

        /// <summary>
        /// Keys 0 to 2 map to the LowM, MediumM and HighM labels; Filter stores the chosen key.
        /// </summary>
        private IDictionary<int, string> _filterList;

        private int _noNc;

        private int _filter;

        public UcStdSwitchViewModel()
        {
            NoNcList = new Dictionary<int, string>();
            NoNcList.Add(0, (string)Localization.Keys.PanelComboBox.NO);
            NoNcList.Add(1, (string)Localization.Keys.PanelComboBox.NC);
            FilterList = new Dictionary<int, string>();
            FilterList.Add(0, (string)Localization.Keys.PanelComboBox.LowM);
            FilterList.Add(1, (string)Localization.Keys.PanelComboBox.MediumM);
            FilterList.Add(2, (string)Localization.Keys.PanelComboBox.HighM);
        }
        /// <summary>
        /// A failed cast leaves _opt null, which turns undo, default and save into early returns.
        /// </summary>
        protected override void OnLoad()
        {
            _opt = (Option as StandardSwitch);
        }

        protected override void OnUndo()
        {
            if (_opt == null)
                return;
            NoNc = _opt.NoNc.Value;
            Filter = _opt.Filter.Value;
        }

        protected override void OnDefault()
        {
            if (_opt == null)
                return;
            NoNc = _opt.NoNc.Default;
            Filter = _opt.Filter.Default;
        }

        /// <summary>
        /// Works from the other panel's view model, so a panel whose DataContext is unset or of
        /// another type copies nothing.
        /// </summary>
        protected override void OnCopyFrom(IGlobalEditorPanel gp)
        {
            if (!(gp.GetViewModel() is UcStdSwitchViewModel stdSwitchViewModel))
                return;
            NoNc = stdSwitchViewModel.NoNc;
            Filter = stdSwitchViewModel.Filter;
        }

        protected override void OnSave()
        {
            if (_opt == null)
                return;
            _opt.NoNc.Value = NoNc;
            _opt.Filter.Value = Filter;
        }

        public IDictionary<int, string> NoNcList
        {
            get
            {
                return _noNcList;
            }
            set
            {
                var val = value;
                // Dictionary does not override Equals, so this is a reference comparison. Adding
                // entries to the current dictionary raises no notification; only assigning another
                // instance does.
                if (Equals(_noNcList, val))
                    return;
                _noNcList = val;
                OnPropertyChanged("NoNcList");
            }
        }

        public IDictionary<int, string> FilterList
        {
            get
            {
                return _filterList;
            }
            set
            {
                var val = value;
                if (Equals(_filterList, val))
                    return;
                _filterList = val;
                OnPropertyChanged("FilterList");
            }
        }

        public int NoNc
        {
            get
            {
                return _noNc;
            }
            set
            {
                var num = value;
                // Assigning the same key again raises no PropertyChanged, so an undo that restores
                // the current value stays silent.
                if (_noNc == num)
                    return;
                _noNc = num;
                OnPropertyChanged("NoNc");
            }
        }

        public int Filter
        {
            get
            {
                return _filter;
            }
            set
            {
                var num = value;
                if (_filter == num)
                    return;
                _filter = num;
                OnPropertyChanged("Filter");
            }
        }
    }
}
