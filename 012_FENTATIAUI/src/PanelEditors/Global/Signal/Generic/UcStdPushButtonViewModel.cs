/*
 * Holds editable copies of two time settings of a StandardPush option. OnLoad binds the option,
 * and OnUndo and OnDefault fill the properties from its stored or default values. OnSave writes
 * the properties back, and OnCopyFrom takes them from another panel of the same kind.
 */
using FENTATIA.Assets;
using FENTATIA.ObjectModel.OptionModels;
using FENTATIA.ObjectModel.OptionModels.Signals.Global.Common;

namespace FENTATIA.UI.PanelEditors.Global.Signal.Generic
{
    public class UcStdPushButtonViewModel : GlobalPanelBaseSignalViewModel
    {
        /// <summary>
        /// Stays null until OnLoad runs, and also when Option is not a StandardPush; the other
        /// hooks then return without doing anything.
        /// </summary>
        private StandardPush _opt;

        private double _timeLong;
        private double _timeVeryLong;
        protected override void OnLoad()
        {
            _opt = (Option as StandardPush);
        }

        protected override void OnUndo()
        {
            if (_opt == null)
                return;
            TimeLong = _opt.TimeLong.Value;
            TimeVeryLong = _opt.TimeVeryLong.Value;
        }

        protected override void OnDefault()
        {
            if (_opt == null)
                return;
            TimeLong = _opt.TimeLong.Default;
            TimeVeryLong = _opt.TimeVeryLong.Default;
        }

        /// <summary>
        /// Only changes the local properties, so the option itself is updated only when OnSave
        /// runs. A panel whose view model is null or of another type fails the pattern and is
        /// ignored.
        /// </summary>
        protected override void OnCopyFrom(IGlobalEditorPanel gp)
        {
            if (!(gp.GetViewModel() is UcStdPushButtonViewModel stdPushButtonViewModel))
                return;
            TimeLong = stdPushButtonViewModel.TimeLong;
            TimeVeryLong = stdPushButtonViewModel.TimeVeryLong;
        }

        protected override void OnSave()
        {
            if (_opt == null)
                return;
            _opt.TimeLong.Value = TimeLong;
            _opt.TimeVeryLong.Value = TimeVeryLong;
        }

        public double TimeLong
        {
            get
            {
                return _timeLong;
            }
            set
            {
                var val = value;
                // Exact double comparison, so assigning the current value raises no
                // PropertyChanged.
                if (_timeLong == val)
                    return;
                _timeLong = val;
                OnPropertyChanged("TimeLong");
            }
        }

        public double TimeVeryLong
        {
            get
            {
                return _timeVeryLong;
            }
            set
            {
                var val = value;
                if (_timeVeryLong == val)
                    return;
                _timeVeryLong = val;
                OnPropertyChanged("TimeVeryLong");
            }
        }
    }
}
