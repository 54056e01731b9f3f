using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Windows;
using FENTATIA.Assets;
using FENTATIA.Localization.Keys;
using FENTATIA.UI.PanelEditors.Global;
using FENTATIA.ObjectModel.OptionModels;
using FENTATIA.ObjectModel.OptionModels.Modules.SBQP360L7;

namespace FENTATIA.UI.PanelEditors.Global.Module.SBQP360L7
{
    /// <summary>
    /// Settings panel for the SBQP360L7 motion sensor: LED brightness, the white and blue LED
    /// modes, and blinking.
    /// </summary>
    public class UcPirSBQP360L7ViewModel : GlobalPanelBaseSinViewModel
    {
        #region 变量

        /// <summary>
        /// Stays null when Option is not a PirSbqp360L7, and then undo, default and save do
        /// nothing.
        /// </summary>
        private  PirSbqp360L7? _opt;
        #endregion
        public UcPirSBQP360L7ViewModel()
        {
            // Keys are the stored brightness codes: 0 is low, 1 is high.
            BrightnessList = new Dictionary<int, string>
            {
                { 0, LedBrightness.Low.Localize()} ,
                { 1, LedBrightness.High.Localize()}
            };
            // Keys are the stored LED mode codes; the white and blue lists must keep the same code
            // order because both map the LedWorkMode values in turn.
            LedWhiteList = new Dictionary<int, string>
            {
                { 0, LedWorkMode.Off.Localize() },
                { 1, LedWorkMode.Fastoutput.Localize() },
                { 2, LedWorkMode.Presence.Localize() },
                { 3, LedWorkMode.Movement.Localize() },
                { 4, LedWorkMode.Alarm.Localize() },
                { 5, LedWorkMode.GuideLed.Localize() }
            };
            // Kept as a separate instance from LedWhiteList so either list can be replaced on its
            // own.
            LedBlueList = new Dictionary<int, string>
            {
                { 0, LedWorkMode.Off.Localize()},
                { 1, LedWorkMode.Fastoutput.Localize() },
                { 2, LedWorkMode.Presence.Localize() },
                { 3, LedWorkMode.Movement.Localize() },
                { 4, LedWorkMode.Alarm.Localize() },
                { 5, LedWorkMode.GuideLed.Localize() }
            };
        }
        #region 重写父类方法

        protected override void OnLoad()
        {
            _opt = Option as PirSbqp360L7;
        }

        protected override void OnUndo()
        {
            if (_opt == null) return;
            // Undo reloads the last saved option values and throws away any edits not yet saved.
            Brightness = _opt.Brightness.Value;
            LedWhite = _opt.LedWhite.Value;
            LedBlue = _opt.LedBlue.Value;
            EnableBlink = _opt.EnableBlink.Value;
        }

        protected override void OnDefault()
        {
            if (_opt == null) return;
            Brightness = _opt.Brightness.Default;
            LedWhite = _opt.LedWhite.Default;
            LedBlue = _opt.LedBlue.Default;
            EnableBlink = _opt.EnableBlink.Default;
        }

        protected override void OnCopyFrom(IGlobalEditorPanel gp)
        {
            // Copying from a panel of any other view model type is silently skipped.
            if (gp.GetViewModel() is not UcPirSBQP360L7ViewModel viewModel) return;
            Brightness = viewModel.Brightness;
            LedWhite = viewModel.LedWhite;
            LedBlue = viewModel.LedBlue;
            EnableBlink = viewModel.EnableBlink;
        }

        protected override void OnSave()
        {
            if (_opt == null) return;
            // Values are written back as stored codes; any int set through the properties is saved
            // without a range check.
            _opt.Brightness.Value = Brightness;
            _opt.LedWhite.Value = LedWhite;
            _opt.LedBlue.Value = LedBlue;
            _opt.EnableBlink.Value = EnableBlink;
        }

        #endregion

        /// <summary>
        ///     亮度列表
        /// </summary>
        public IDictionary<int, string> BrightnessList
        {
            get;
            set
            {
                if (Equals(field, value)) return;
                field = value;
                OnPropertyChanged(nameof(BrightnessList));
            }
        }

        /// <summary>
        ///     白灯列表
        /// </summary>
        public IDictionary<int, string> LedWhiteList
        {
            get;
            set
            {
                if (Equals(field, value)) return;
                field = value;
                OnPropertyChanged(nameof(LedWhiteList));
            }
        }

        /// <summary>
        ///     蓝灯列表
        /// </summary>
        public IDictionary<int, string> LedBlueList
        {
            get;
            set
            {
                if (Equals(field, value)) return;
                field = value;
                OnPropertyChanged(nameof(LedBlueList));
            }
        }

        /// <summary>
        ///     亮度
        /// </summary>
        public int Brightness
        {
            get;
            set
            {
                // Setting the same value again raises no change notification, so undo or copy onto
                // unchanged values stays quiet.
                if (field == value) return;
                field = value;
                OnPropertyChanged(nameof(Brightness));
            }
        }

        /// <summary>
        ///     白灯
        /// </summary>
        public int LedWhite
        {
            get;
            set
            {
                if (field == value) return;
                field = value;
                OnPropertyChanged(nameof(LedWhite));
            }
        }

        /// <summary>
        ///     蓝灯
        /// </summary>
        public int LedBlue
        {
            get;
            set
            {
                if (field == value) return;
                field = value;
                OnPropertyChanged(nameof(LedBlue));
            }
        }
        /// <summary>
        ///     启用闪烁
        /// </summary>
        public bool EnableBlink
        {
            get;
            set
            {
                if (field == value) return;
                field = value;
                OnPropertyChanged(nameof(EnableBlink));
            }
        }
    }
}
