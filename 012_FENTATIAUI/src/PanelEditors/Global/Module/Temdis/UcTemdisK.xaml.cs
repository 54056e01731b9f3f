/*
 * WPF user control for a global editor panel. It hands out its DataContext as the panel's view
 * model when that is a UcTemdisKViewModel, and it declares the StateChanged event of
 * IGlobalEditorPanel.
 */
using System;
using System.Windows.Controls;
using FENTATIA.Model.Common;

namespace FENTATIA.UI.PanelEditors.Global.Module.Temdis
{
    /// <summary>
    /// UcTemdisK
    /// </summary>
    public partial class UcTemdisK : UserControl, IGlobalEditorPanel
    {
        /// <summary>
        /// 构造方法
        /// </summary>
        public UcTemdisK()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 获取视图模型
        /// </summary>
        /// <returns></returns>
        public GlobalPanelBaseViewModel GetViewModel()
        {
            return ViewModel;
        }

        private UcTemdisKViewModel ViewModel
        {
            get
            {
                // The as-cast gives null when DataContext is unset or of another type, so
                // GetViewModel can return null.
                return this.DataContext as UcTemdisKViewModel;
            }
        }

        /// <summary>
        /// 状态已改变
        /// </summary>
        public event EventHandler<StateChangedEventArgs> StateChanged;
    }
}
