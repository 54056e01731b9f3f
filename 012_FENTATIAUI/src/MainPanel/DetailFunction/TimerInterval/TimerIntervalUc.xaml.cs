/*
 * Hosts the interval timer's detail view, passing each IDetailFunction call through to whatever
 * DetailFunctionBase sits in DataContext at that moment. When DataContext holds none, calls are
 * skipped and the results default to -1 for GetId, empty text for GetTitle and null for
 * GetSignalLinked.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using FENTATIA.Model.Core.Functions;
using FENTATIA.UI.MainPanel.DetailFunction.Generic;

namespace FENTATIA.UI.MainPanel.DetailFunction.TimerInterval
{
    /// <summary>
    /// Interaction logic for TimerIntervalUc.xaml
    /// </summary>
    public partial class TimerIntervalUc : UserControl, IDetailFunction
    {
        public TimerIntervalUc()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Fetches and returns the View Model
        /// </summary>
        public DetailFunctionBase? ViewModel => (DataContext as DetailFunctionBase);
        
        /// <summary>
        /// Must come after the DataContext is set, or the bind is lost without error; Unbind,
        /// UpdateLive and UpdateLivelink follow the same rule.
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
