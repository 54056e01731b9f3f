/*
 * Shows the live status of an alarm function as eleven IconItem objects, one per tested alarm
 * flag. The constructor resolves the element to an FnAlarm model and builds each icon from an SVG
 * path and a tooltip tied to its flag. On each reload, the status flags word is read once from the
 * model. Every icon's Bit is then set from whether its flag is present. If the element is not an
 * alarm function, the icons are still built but OnReload never changes them.
 */
using System;
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Functions.v2;
using AlarmEnum = FENTATIA.ObjectModel.OptionModels.Functions.FnAlarm.AlarmEnum;
using static FENTATIA.Localization.Keys.Function;

namespace FENTATIA.UI.MainPanel.PanelIcon.FxAlarm
{
    public class PanelIconUcViewModel : PanelIconBaseViewModel
    {
        #region --- Field ---
        /// <summary>
        /// Null when the resolved predefined function is not an FnAlarm; OnReload checks this
        /// before reading any status.
        /// </summary>
        private FENTATIA.Model.Core.Functions.v2.FnAlarm _FxModel;

        /// <summary>
        /// Null until the constructor fills them. Any OnReload that runs before _FxModel is
        /// assigned returns early, so it never reaches these fields.
        /// </summary>
        private IconItem _inOnOff;
        private IconItem _alarmOn;
        private IconItem _alarmWasOn;
        private IconItem _acknowledged;
        private IconItem _alarmAckWasOn;
        private IconItem _sirenStatus;
        private IconItem _resetStatus;
        private IconItem _alarmResetRunning;
        private IconItem _alarmSirenRunning;
        private IconItem _statusForceOn;
        private IconItem _statusForceOff;
        #endregion

        public PanelIconUcViewModel(IElement iEle) : base(iEle)
        {
            // The outer as-cast yields null instead of throwing when the predefined function has
            // another type, so an element of another kind leaves _FxModel null rather than failing
            // construction.
            _FxModel = FENTATIA.Model.Core.Functions.FunHelper.GetAsPredefinedFunction(iEle as FENTATIA.Model.Core.Functions.IFunction) as FENTATIA.Model.Core.Functions.v2.FnAlarm;
            // Unlike the other icons, this one has an image for each state. InOn.svg goes with the
            // In_1 flag text when the bit is set, and InOff.svg with the localized input-off text
            // when it is clear.
            InOnOff = new IconItem("MainPanel/Functions/Status/Alarm/InOn.svg",
                                   "MainPanel/Functions/Status/Alarm/InOff.svg",
                                   AlarmEnum.GetFlagString((int)AlarmEnum.FlagEnum.In_1),
                                   Alarm.Live.IconTooltip.InputOff.Localize());
            // The tooltip comes from GetFlagString for the flag cast to int. That flag must match
            // the one OnReload tests for the same icon, or the tooltip will describe a different
            // bit.
            AlarmOn = new IconItem("MainPanel/Functions/Status/Alarm/SomeAlarm.svg", AlarmEnum.GetFlagString((int)AlarmEnum.FlagEnum.Alarm));
            AlarmWasOn = new IconItem("MainPanel/Functions/Status/Alarm/AlarmWasOn.svg", AlarmEnum.GetFlagString((int)AlarmEnum.FlagEnum.AlarmOn));
            Acknowledged = new IconItem("MainPanel/Functions/Status/Alarm/Acknowledged.svg", AlarmEnum.GetFlagString((int)AlarmEnum.FlagEnum.Ack));
            AlarmAckWasOn = new IconItem("MainPanel/Functions/Status/Alarm/AlarmAckWasOn.svg", AlarmEnum.GetFlagString((int)AlarmEnum.FlagEnum.AckOn));
            SirenStatus = new IconItem("MainPanel/Functions/Status/Alarm/SirenOn.svg", AlarmEnum.GetFlagString((int)AlarmEnum.FlagEnum.Siren));
            ResetStatus = new IconItem("MainPanel/Functions/Status/Alarm/ResetStatus.svg", AlarmEnum.GetFlagString((int)AlarmEnum.FlagEnum.Reset));
            AlarmResetRunning = new IconItem("MainPanel/Functions/Status/Alarm/AlarmResetRunning.svg", AlarmEnum.GetFlagString((int)AlarmEnum.FlagEnum.ResetRunning));
            AlarmSirenRunning = new IconItem("MainPanel/Functions/Status/Alarm/AlarmSirenRunning.svg", AlarmEnum.GetFlagString((int)AlarmEnum.FlagEnum.SirenRunning));
            StatusForceOn = new IconItem("MainPanel/Functions/Status/Alarm/TestOnActivated.svg", AlarmEnum.GetFlagString((int)AlarmEnum.FlagEnum.TestOnActivated));
            StatusForceOff = new IconItem("MainPanel/Functions/Status/Alarm/TestOffActivated.svg", AlarmEnum.GetFlagString((int)AlarmEnum.FlagEnum.TestOffActivated));
        }

        #region --- Method ---
        /// <summary>
        /// Refreshes the icons by changing Bit on the existing IconItem objects. The property
        /// setters are never called here, so bindings keep pointing at the same items.
        /// </summary>
        protected override void OnReload()
        {
            if (_FxModel == null) return;
            // Read once into a local, so all eleven bits come from one snapshot of CurrentValue.
            // The explicit cast keeps every raw bit, including any with no FlagEnum member, and no
            // icon reads those.
            AlarmEnum.FlagEnum StatFlag = (AlarmEnum.FlagEnum)_FxModel.Status.Flags.CurrentValue;
            // HasFlag is true only when all bits of its argument are set. For example, a status
            // holding Alarm and Ack turns on AlarmOn and Acknowledged and clears the other nine,
            // given distinct single-bit members.
            InOnOff.Bit = StatFlag.HasFlag(AlarmEnum.FlagEnum.In_1);
            AlarmOn.Bit = StatFlag.HasFlag(AlarmEnum.FlagEnum.Alarm);
            AlarmWasOn.Bit = StatFlag.HasFlag(AlarmEnum.FlagEnum.AlarmOn);
            Acknowledged.Bit = StatFlag.HasFlag(AlarmEnum.FlagEnum.Ack);
            AlarmAckWasOn.Bit = StatFlag.HasFlag(AlarmEnum.FlagEnum.AckOn);
            SirenStatus.Bit = StatFlag.HasFlag(AlarmEnum.FlagEnum.Siren);
            ResetStatus.Bit = StatFlag.HasFlag(AlarmEnum.FlagEnum.Reset);
            AlarmResetRunning.Bit = StatFlag.HasFlag(AlarmEnum.FlagEnum.ResetRunning);
            AlarmSirenRunning.Bit = StatFlag.HasFlag(AlarmEnum.FlagEnum.SirenRunning);
            StatusForceOn.Bit = StatFlag.HasFlag(AlarmEnum.FlagEnum.TestOnActivated);
            StatusForceOff.Bit = StatFlag.HasFlag(AlarmEnum.FlagEnum.TestOffActivated);
        }
        #endregion

        #region --- Property ---
        public IconItem InOnOff
        {
            get { return _inOnOff; }
            set
            {
                // object.Equals is true for the same reference or two nulls, so storing the
                // current item again raises no PropertyChanged. In this class, a new item is
                // stored only by the constructor.
                if (object.Equals(_inOnOff, value)) return;
                _inOnOff = value;
                OnPropertyChanged(nameof(InOnOff));
            }
        }

        public IconItem AlarmOn
        {
            get { return _alarmOn; }
            set
            {
                if (object.Equals(_alarmOn, value)) return;
                _alarmOn = value;
                OnPropertyChanged(nameof(AlarmOn));
            }
        }

        public IconItem AlarmWasOn
        {
            get { return _alarmWasOn; }
            set
            {
                if (object.Equals(_alarmWasOn, value)) return;
                _alarmWasOn = value;
                OnPropertyChanged(nameof(AlarmWasOn));
            }
        }

        public IconItem Acknowledged
        {
            get { return _acknowledged; }
            set
            {
                if (object.Equals(_acknowledged, value)) return;
                _acknowledged = value;
                OnPropertyChanged(nameof(Acknowledged));
            }
        }

        public IconItem AlarmAckWasOn
        {
            get { return _alarmAckWasOn; }
            set
            {
                if (object.Equals(_alarmAckWasOn, value)) return;
                _alarmAckWasOn = value;
                OnPropertyChanged(nameof(AlarmAckWasOn));
            }
        }

        public IconItem SirenStatus
        {
            get { return _sirenStatus; }
            set
            {
                if (object.Equals(_sirenStatus, value)) return;
                _sirenStatus = value;
                OnPropertyChanged(nameof(SirenStatus));
            }
        }

        public IconItem ResetStatus
        {
            get { return _resetStatus; }
            set
            {
                if (object.Equals(_resetStatus, value)) return;
                _resetStatus = value;
                OnPropertyChanged(nameof(ResetStatus));
            }
        }

        public IconItem AlarmResetRunning
        {
            get { return _alarmResetRunning; }
            set
            {
                if (object.Equals(_alarmResetRunning, value)) return;
                _alarmResetRunning = value;
                OnPropertyChanged(nameof(AlarmResetRunning));
            }
        }

        public IconItem AlarmSirenRunning
        {
            get { return _alarmSirenRunning; }
            set
            {
                if (object.Equals(_alarmSirenRunning, value)) return;
                _alarmSirenRunning = value;
                OnPropertyChanged(nameof(AlarmSirenRunning));
            }
        }

        public IconItem StatusForceOn
        {
            get { return _statusForceOn; }
            set
            {
                if (object.Equals(_statusForceOn, value)) return;
                _statusForceOn = value;
                OnPropertyChanged(nameof(StatusForceOn));
            }
        }

        /// <summary>
        /// StatusForceOn and StatusForceOff are independent icons, each following its own flag in
        /// OnReload.
        /// </summary>
        public IconItem StatusForceOff
        {
            get { return _statusForceOff; }
            set
            {
                if (object.Equals(_statusForceOff, value)) return;
                _statusForceOff = value;
                OnPropertyChanged(nameof(StatusForceOff));
            }
        }
        #endregion
    }
}
