/*
 * Shows the live status of an analog output function as nine single-image icons, each tied to one
 * member of its flag enum. The constructor resolves the element to an FnAnalogOutput10V model and
 * creates every IconItem with an SVG path and the text of its flag. OnReload reads the model's
 * status flags once and sets each icon's Bit from whether that flag is present. When the element
 * is not this function type, the model stays null and OnReload leaves every icon as constructed.
 */
using System;
using FENTATIA.Assets;
using FENTATIA.Localization;
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Functions.v2;
using FENTATIA.UI.MainPanel.PanelIcon;
using AnalogOutput10VEnum = FENTATIA.ObjectModel.OptionModels.Functions.FnAnalogOutput10V.AnalogOutput10VEnum;

namespace FENTATIA.UI.MainPanel.PanelIcon.FxAnalogOutput10V
{
    public class PanelIconUcViewModel : PanelIconBaseViewModel
    {
        #region --- Field ---
        /// <summary>
        /// Null when the predefined function for the element is not an FnAnalogOutput10V; every
        /// reload is skipped in that case.
        /// </summary>
        private FENTATIA.Model.Core.Functions.v2.FnAnalogOutput10V _FxModel;

        private IconItem _running;
        private IconItem _forced;
        private IconItem _disabled;
        private IconItem _timerDisable;
        private IconItem _errorWrite;
        private IconItem _errorInputNull;
        private IconItem _errorInputOver;
        private IconItem _errorInputUnder;
        private IconItem _errorInputInvalid;
        #endregion

        public PanelIconUcViewModel(IElement iEle) : base(iEle)
        {
            // The outer as-cast returns null rather than throwing on a type mismatch, which is the
            // case the null check in OnReload handles.
            _FxModel = FENTATIA.Model.Core.Functions.FunHelper.GetAsPredefinedFunction(iEle as FENTATIA.Model.Core.Functions.IFunction) as FENTATIA.Model.Core.Functions.v2.FnAnalogOutput10V;
            // Each icon's tooltip uses the same FlagEnum member that OnReload later tests for it.
            // When a flag is added or renamed, both places must change together.
            Running = new IconItem("MainPanel/Functions/Status/Generali/OnRun.svg", AnalogOutput10VEnum.GetFlagString((int)AnalogOutput10VEnum.FlagEnum.IsRunning));
            Forced = new IconItem("MainPanel/Functions/Status/Generali/StatusForceOn.svg", AnalogOutput10VEnum.GetFlagString((int)AnalogOutput10VEnum.FlagEnum.IsForced));
            Disabled = new IconItem("MainPanel/Functions/Status/AnalogOutput/ResetStatus.svg", AnalogOutput10VEnum.GetFlagString((int)AnalogOutput10VEnum.FlagEnum.IsDisabled));
            TimerDisable = new IconItem("MainPanel/Functions/Status/Generali/DisableTimerRunning.svg", AnalogOutput10VEnum.GetFlagString((int)AnalogOutput10VEnum.FlagEnum.TimerIsDisabled));
            ErrorWrite = new IconItem("MainPanel/Functions/Status/Generali/Error.svg", AnalogOutput10VEnum.GetFlagString((int)AnalogOutput10VEnum.FlagEnum.WriteError));
            // ErrorInputNull, ErrorInputOver, ErrorInputUnder and ErrorInputInvalid share one SVG,
            // so only their tooltips and their separate Bit values tell them apart.
            ErrorInputNull = new IconItem("MainPanel/Functions/Status/AnalogOutput/InputSignalError.svg", AnalogOutput10VEnum.GetFlagString((int)AnalogOutput10VEnum.FlagEnum.InputNull));
            ErrorInputOver = new IconItem("MainPanel/Functions/Status/AnalogOutput/InputSignalError.svg", AnalogOutput10VEnum.GetFlagString((int)AnalogOutput10VEnum.FlagEnum.OutOfRangeOver));
            ErrorInputUnder = new IconItem("MainPanel/Functions/Status/AnalogOutput/InputSignalError.svg", AnalogOutput10VEnum.GetFlagString((int)AnalogOutput10VEnum.FlagEnum.OutOfRangeUnder));
            ErrorInputInvalid = new IconItem("MainPanel/Functions/Status/AnalogOutput/InputSignalError.svg", AnalogOutput10VEnum.GetFlagString((int)AnalogOutput10VEnum.FlagEnum.InputNotValid));
        }

        #region --- Method ---
        /// <summary>
        /// Updates Bit on the existing icon objects instead of assigning new ones, so the property
        /// setters stay out of the refresh path.
        /// </summary>
        protected override void OnReload()
        {
            // Without the model there is no status word to read, so the icons keep whatever Bit
            // they were created with.
            if (_FxModel == null) return;
            // Taken once so all nine tests see the same value. The cast keeps any bits without a
            // FlagEnum member, and no icon reads them.
            AnalogOutput10VEnum.FlagEnum StatFlag = (AnalogOutput10VEnum.FlagEnum)_FxModel.Status.Flags.CurrentValue;
            // HasFlag needs every bit of its argument set. For example, a status holding IsRunning
            // and WriteError lights Running and ErrorWrite and clears the other seven, given
            // distinct single-bit members.
            Running.Bit = StatFlag.HasFlag(AnalogOutput10VEnum.FlagEnum.IsRunning);
            Forced.Bit = StatFlag.HasFlag(AnalogOutput10VEnum.FlagEnum.IsForced);
            Disabled.Bit = StatFlag.HasFlag(AnalogOutput10VEnum.FlagEnum.IsDisabled);
            TimerDisable.Bit = StatFlag.HasFlag(AnalogOutput10VEnum.FlagEnum.TimerIsDisabled);
            ErrorWrite.Bit = StatFlag.HasFlag(AnalogOutput10VEnum.FlagEnum.WriteError);
            ErrorInputNull.Bit = StatFlag.HasFlag(AnalogOutput10VEnum.FlagEnum.InputNull);
            ErrorInputOver.Bit = StatFlag.HasFlag(AnalogOutput10VEnum.FlagEnum.OutOfRangeOver);
            ErrorInputUnder.Bit = StatFlag.HasFlag(AnalogOutput10VEnum.FlagEnum.OutOfRangeUnder);
            ErrorInputInvalid.Bit = StatFlag.HasFlag(AnalogOutput10VEnum.FlagEnum.InputNotValid);
        }
        #endregion

        #region --- Property ---
        public IconItem Running
        {
            get { return _running; }
            set
            {
                // No notification is raised when the same item, or null over null, is stored
                // again. Only a different IconItem triggers OnPropertyChanged.
                if (object.Equals(_running, value)) return;
                _running = value;
                OnPropertyChanged(nameof(Running));
            }
        }

        public IconItem Forced
        {
            get { return _forced; }
            set
            {
                if (object.Equals(_forced, value)) return;
                _forced = value;
                OnPropertyChanged(nameof(Forced));
            }
        }

        public IconItem Disabled
        {
            get { return _disabled; }
            set
            {
                if (object.Equals(_disabled, value)) return;
                _disabled = value;
                OnPropertyChanged(nameof(Disabled));
            }
        }

        public IconItem TimerDisable
        {
            get { return _timerDisable; }
            set
            {
                if (object.Equals(_timerDisable, value)) return;
                _timerDisable = value;
                OnPropertyChanged(nameof(TimerDisable));
            }
        }

        public IconItem ErrorWrite
        {
            get { return _errorWrite; }
            set
            {
                if (object.Equals(_errorWrite, value)) return;
                _errorWrite = value;
                OnPropertyChanged(nameof(ErrorWrite));
            }
        }

        public IconItem ErrorInputNull
        {
            get { return _errorInputNull; }
            set
            {
                if (object.Equals(_errorInputNull, value)) return;
                _errorInputNull = value;
                OnPropertyChanged(nameof(ErrorInputNull));
            }
        }

        public IconItem ErrorInputOver
        {
            get { return _errorInputOver; }
            set
            {
                if (object.Equals(_errorInputOver, value)) return;
                _errorInputOver = value;
                OnPropertyChanged(nameof(ErrorInputOver));
            }
        }

        public IconItem ErrorInputUnder
        {
            get { return _errorInputUnder; }
            set
            {
                if (object.Equals(_errorInputUnder, value)) return;
                _errorInputUnder = value;
                OnPropertyChanged(nameof(ErrorInputUnder));
            }
        }

        /// <summary>
        /// Follows the InputNotValid flag, one of the four input errors shown with the shared
        /// image.
        /// </summary>
        public IconItem ErrorInputInvalid
        {
            get { return _errorInputInvalid; }
            set
            {
                if (object.Equals(_errorInputInvalid, value)) return;
                _errorInputInvalid = value;
                OnPropertyChanged(nameof(ErrorInputInvalid));
            }
        }
        #endregion
    }
}
