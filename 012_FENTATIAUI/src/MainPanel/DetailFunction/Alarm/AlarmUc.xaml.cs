/*
 * Forwards the IDetailFunction calls to the DetailFunctionBase found in the control's DataContext.
 * When DataContext is missing or of another type, each call falls back: void calls do nothing,
 * GetId returns -1, GetSignalLinked returns null and GetTitle returns an empty string.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

using FENTATIA.Model.Core.Functions;
using FENTATIA.ObjectModel;



namespace FENTATIA.UI.MainPanel.DetailFunction.Alarm
{
    /// <summary>
    /// AlarmUc.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class AlarmUc : UserControl, IDetailFunction
    {
        public AlarmUc()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The cast runs on every access, so a new DataContext takes effect on the next call.
        /// </summary>
        public DetailFunctionBase ViewModel { get { return this.DataContext as DetailFunctionBase; } }

        public void Bind(IFunction iFun, MainPanelViewModel mainPanelViewModel)
        {
            ViewModel?.Bind(iFun, mainPanelViewModel);
        }

        public void Unbind()
        {
            ViewModel?.Unbind();
        }

        public int GetId()
        {
            if(ViewModel != null)
                return ViewModel.GetId();
            return -1;
        }

        public void UpdateLive()
        {
            ViewModel?.UpdateLive();
        }

        /// <summary>
        /// Callers must handle null here, because the null-conditional call yields null when there
        /// is no view model.
        /// </summary>
        public IList<int> GetSignalLinked()
        {
            return ViewModel?.GetSignalLinked();
        }

        public void UpdateLivelink(int id)
        {
            ViewModel?.UpdateLivelink(id);
        }

        public string GetTitle()
        {
            if (ViewModel != null)
                return ViewModel.LinkedDetailTitle;
            return string.Empty;
        }
    }
}
