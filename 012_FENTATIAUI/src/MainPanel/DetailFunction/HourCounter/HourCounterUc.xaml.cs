/*
 * Forwards every IDetailFunction call from the hour-counter detail view to the DetailFunctionBase
 * in its DataContext, so binding, live refresh and title all come from that view model.
 */
using System.Collections.Generic;
using System.Windows.Controls;
using FENTATIA.Model.Core.Functions;

namespace FENTATIA.UI.MainPanel.DetailFunction.HourCounter
{
    public partial class HourCounterUc : UserControl, IDetailFunction
    {
        public HourCounterUc()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Evaluated on each access, so a DataContext replaced later is used by the next call.
        /// </summary>
        public DetailFunctionBase ViewModel => DataContext as DetailFunctionBase;

        public void Bind(IFunction iFun, MainPanelViewModel mainPanelViewModel) => ViewModel?.Bind(iFun, mainPanelViewModel);

        public void Unbind() => ViewModel?.Unbind();

        public int GetId() => ViewModel?.GetId() ?? -1;

        public void UpdateLive() => ViewModel?.UpdateLive();

        public IList<int> GetSignalLinked() => ViewModel?.GetSignalLinked();

        public void UpdateLivelink(int id) => ViewModel?.UpdateLivelink(id);

        /// <summary>
        /// Without a view model the title is an empty string, not null.
        /// </summary>
        public string GetTitle() => ViewModel != null ? ViewModel.LinkedDetailTitle : string.Empty;
    }
}
