/*
 * Forwards each IDetailFunction call from the intruder-zone detail view to the DetailFunctionBase
 * held in its DataContext, so that view model does all the work.
 */
using System.Collections.Generic;
using System.Windows.Controls;
using FENTATIA.Model.Core.Functions;

namespace FENTATIA.UI.MainPanel.DetailFunction.IntruderZone
{
    public partial class IntruderZoneUc : UserControl, IDetailFunction
    {
        public IntruderZoneUc()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Re-cast on every access, so it is null whenever DataContext is not a DetailFunctionBase.
        /// </summary>
        public DetailFunctionBase ViewModel => DataContext as DetailFunctionBase;

        public void Bind(IFunction iFun, MainPanelViewModel mainPanelViewModel) => ViewModel?.Bind(iFun, mainPanelViewModel);

        public void Unbind() => ViewModel?.Unbind();

        /// <summary>
        /// Returns -1 as the id when there is no view model.
        /// </summary>
        public int GetId() => ViewModel?.GetId() ?? -1;

        public void UpdateLive() => ViewModel?.UpdateLive();

        public IList<int> GetSignalLinked() => ViewModel?.GetSignalLinked();

        public void UpdateLivelink(int id) => ViewModel?.UpdateLivelink(id);

        public string GetTitle() => ViewModel != null ? ViewModel.LinkedDetailTitle : string.Empty;
    }
}
