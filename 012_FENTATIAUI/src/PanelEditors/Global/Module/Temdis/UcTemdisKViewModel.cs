/*
 * Holds the six on/off settings of a TemdisK option for an editor panel and decides which
 * temporary-mode controls are shown. OnLoad caches the option. OnUndo and OnDefault then fill the
 * properties from its stored values or its defaults, OnCopyFrom takes them from another panel's
 * view model of this type, and OnSave writes them back. Every setter raises PropertyChanged only
 * when the value really changes. The SetSelection and TemporaryMode setters also call
 * UpdateVisibility, and OnUpdateVisibility derives the two Visibility properties from those two
 * flags.
 */
using System.Windows;
using FENTATIA.Assets;
using FENTATIA.ObjectModel.OptionModels.Modules.Temdis;

namespace FENTATIA.UI.PanelEditors.Global.Module.Temdis
{
    /// <summary>
    /// UcTemdisK 视图模型
    /// </summary>
    public class UcTemdisKViewModel : GlobalPanelBaseSinViewModel
    {
        #region Field

        /// <summary>
        /// Null until OnLoad sees a TemdisK Option. OnUndo, OnDefault and OnSave return early while
        /// it is null, so OnLoad has to come first.
        /// </summary>
        private TemdisK _opt;

        // 状态
        private bool _ManualSet;

        private bool _SetSetting;

        private bool _SetSelection;

        private bool _TemporaryMode;

        private bool _TemporaryModeExit;

        private bool _Resolution;

        // 可视性
        private Visibility _VisibilityTemporary;

        /// <summary>
        /// Both Visibility fields start as Visibility.Visible, the enum's zero value, until
        /// OnUpdateVisibility assigns them.
        /// </summary>
        private Visibility _VisibilityTemporaryExit;

        #endregion

        #region Base On IGlobalEditorPanel

        /// <summary>
        /// 加载
        /// </summary>
        protected override void OnLoad()
        {
            // The as-cast leaves _opt null when Option is not a TemdisK, which makes the other
            // hooks return without effect.
            _opt = (Option as TemdisK);
        }

        /// <summary>
        /// 撤销
        /// </summary>
        protected override void OnUndo()
        {
            if (_opt == null)
                return;

            // Each assignment goes through its setter, so PropertyChanged fires only for values
            // that differ. SetSelection and TemporaryMode also call UpdateVisibility when they
            // change.
            ManualSet = _opt.ManualSet.Value;
            SetSetting = _opt.SetSetting.Value;
            SetSelection = _opt.SetSelection.Value;
            TemporaryMode = _opt.TemporaryMode.Value;
            TemporaryModeExit = _opt.TemporaryModeExit.Value;
            Resolution = _opt.Resolution.Value;
        }

        /// <summary>
        /// 默认
        /// </summary>
        protected override void OnDefault()
        {
            if (_opt == null)
                return;

            ManualSet = _opt.ManualSet.Default;
            SetSetting = _opt.SetSetting.Default;
            SetSelection = _opt.SetSelection.Default;
            TemporaryMode = _opt.TemporaryMode.Default;
            TemporaryModeExit = _opt.TemporaryModeExit.Default;
            Resolution = _opt.Resolution.Default;
        }

        /// <summary>
        /// 复制
        /// </summary>
        protected override void OnCopyFrom(IGlobalEditorPanel gp)
        {
            // A null gp throws NullReferenceException here. A panel whose view model is not a
            // UcTemdisKViewModel leaves this one unchanged.
            var vm = gp.GetViewModel() as UcTemdisKViewModel;

            if (vm == null)
                return;

            // All six flags are copied. The source's Visibility values are not copied; here they
            // come from SetSelection and TemporaryMode.
            ManualSet = vm.ManualSet;
            SetSetting = vm.SetSetting;
            SetSelection = vm.SetSelection;
            TemporaryMode = vm.TemporaryMode;
            TemporaryModeExit = vm.TemporaryModeExit;
            Resolution = vm.Resolution;
        }

        /// <summary>
        /// 保存
        /// </summary>
        protected override void OnSave()
        {
            if (_opt == null)
                return;

            // Only the Value of each option entry is written; its Default is left as it is.
            _opt.ManualSet.Value = ManualSet;
            _opt.SetSetting.Value = SetSetting;
            _opt.SetSelection.Value = SetSelection;
            _opt.TemporaryMode.Value = TemporaryMode;
            _opt.TemporaryModeExit.Value = TemporaryModeExit;
            _opt.Resolution.Value = Resolution;
        }
        #endregion

        #region Base on View

        #region Field

        /// <summary>
        /// 手动设定
        /// </summary>
        public bool ManualSet
        {
            get { return _ManualSet; }
            set
            {
                // An equal value returns before notifying, so assigning the current value raises
                // no PropertyChanged.
                if (_ManualSet == value) return;
                _ManualSet = value;
                OnPropertyChanged("ManualSet");
            }
        }

        /// <summary>
        /// 设定设置
        /// </summary>
        public bool SetSetting
        {
            get { return _SetSetting; }
            set
            {
                if (_SetSetting == value) return;
                _SetSetting = value;
                OnPropertyChanged("SetSetting");
            }
        }

        /// <summary>
        /// 设置选择
        /// </summary>
        public bool SetSelection
        {
            get { return _SetSelection; }
            set
            {
                if (_SetSelection == value)
                    return;

                _SetSelection = value;
                OnPropertyChanged(nameof(SetSelection));
                // UpdateVisibility runs after PropertyChanged, and only when the flag actually
                // changed.
                UpdateVisibility();
            }
        }

        /// <summary>
        /// 临时模式
        /// </summary>
        public bool TemporaryMode
        {
            get { return _TemporaryMode; }
            set
            {
                if (_TemporaryMode == value)
                    return;

                _TemporaryMode = value;
                OnPropertyChanged(nameof(TemporaryMode));
                // TemporaryMode matters for visibility only while SetSelection is true. With
                // SetSelection false the exit control stays collapsed whatever this flag holds.
                UpdateVisibility();
            }
        }

        /// <summary>
        /// 临时模式退出
        /// </summary>
        public bool TemporaryModeExit
        {
            get { return _TemporaryModeExit; }
            set
            {
                if (_TemporaryModeExit == value) return;
                _TemporaryModeExit = value;
                OnPropertyChanged(nameof(TemporaryModeExit));
            }
        }

        /// <summary>
        /// 分辨率
        /// </summary>
        public bool Resolution
        {
            get { return _Resolution; }
            set
            {
                if (_Resolution == value) return;
                _Resolution = value;
                OnPropertyChanged(nameof(Resolution));
            }
        }

        /// <summary>
        /// 临时模式设定温度-可视性
        /// </summary>
        public Visibility VisibilityTemporary
        {
            get { return _VisibilityTemporary; }
            set
            {
                if (_VisibilityTemporary == value) return;
                _VisibilityTemporary = value;
                OnPropertyChanged(nameof(VisibilityTemporary));
            }
        }

        /// <summary>
        /// 临时模式退出-可视性
        /// </summary>
        public Visibility VisibilityTemporaryExit
        {
            get { return _VisibilityTemporaryExit; }
            set
            {
                if (_VisibilityTemporaryExit == value) return;
                _VisibilityTemporaryExit = value;
                OnPropertyChanged(nameof(VisibilityTemporaryExit));
            }
        }

        #endregion

        #region Logic

        /// <summary>
        /// 更新可视性
        /// </summary>
        protected override void OnUpdateVisibility()
        {
            // 临时模式温度设定，只有在选中后可操作
            if (SetSelection)//选定
            {
                // Example: SetSelection true and TemporaryMode false give VisibilityTemporary
                // Visible and VisibilityTemporaryExit Collapsed.
                VisibilityTemporary = Visibility.Visible;
                // 使选中后，可以操作退出
                if (TemporaryMode)
                {
                    VisibilityTemporaryExit = Visibility.Visible;
                }
                else
                {
                    VisibilityTemporaryExit = Visibility.Collapsed;
                }
            }
            else
            {
                // 初始化时，不选中，相关的都不开放使用
                VisibilityTemporary = Visibility.Collapsed;
                // With SetSelection false both are collapsed regardless of TemporaryMode. The
                // stored flags themselves are not cleared.
                VisibilityTemporaryExit = Visibility.Collapsed;
            }
        }

        #endregion

        #endregion
    }
}
