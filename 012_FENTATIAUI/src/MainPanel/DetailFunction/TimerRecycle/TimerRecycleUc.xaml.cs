/*
 * Shows a recycle timer function's details, relaying Bind, Unbind, live updates and queries to the
 * DetailFunctionBase in its DataContext, which is looked up again on every call. Lacking one,
 * calls do nothing and queries return -1 for GetId, empty text for GetTitle and null for
 * GetSignalLinked.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using FENTATIA.Model.Core.Functions;
using FENTATIA.UI.MainPanel.DetailFunction.Generic;

namespace FENTATIA.UI.MainPanel.DetailFunction.TimerRecycle
{
    /// <summary>
    /// Interaction logic for TimerRecycleUc.xaml
    /// </summary>
    public partial class TimerRecycleUc : UserControl, IDetailFunction
    {
        public TimerRecycleUc()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Fetches and returns the View Model
        /// </summary>
        public DetailFunctionBase? ViewModel => (DataContext as DetailFunctionBase);
        
        /// <summary>
        /// Has no effect until DataContext holds a view model.
        /// </summary>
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
            if (ViewModel != null) return ViewModel.GetId();
            return -1;
        }
        
        public void UpdateLive()
        {
            ViewModel?.UpdateLive();
        }

        /// <summary>
        /// Returns null, not an empty list, when no view model is present.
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
            if (ViewModel != null) return ViewModel.LinkedDetailTitle;
            return string.Empty;
        }
    }
}
