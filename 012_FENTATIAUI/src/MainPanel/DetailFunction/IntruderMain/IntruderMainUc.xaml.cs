using System.Collections.Generic;
using System.Windows.Controls;
using FENTATIA.Model.Core.Functions;

namespace FENTATIA.UI.MainPanel.DetailFunction.IntruderMain
{
    public partial class IntruderMainUc : UserControl, IDetailFunction
    {
        public IntruderMainUc()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The view model is whatever DataContext holds; members return null, -1 or empty until a
        /// DetailFunctionBase is assigned.
        /// </summary>
        public DetailFunctionBase ViewModel => DataContext as DetailFunctionBase;

        public void Bind(IFunction iFun, MainPanelViewModel mainPanelViewModel) => ViewModel?.Bind(iFun, mainPanelViewModel);

        public void Unbind() => ViewModel?.Unbind();

        /// <summary>
        /// -1 means no view model is bound.
        /// </summary>
        public int GetId() => ViewModel?.GetId() ?? -1;

        public void UpdateLive() => ViewModel?.UpdateLive();

        public IList<int> GetSignalLinked() => ViewModel?.GetSignalLinked();

        public void UpdateLivelink(int id) => ViewModel?.UpdateLivelink(id);

        public string GetTitle() => ViewModel != null ? ViewModel.LinkedDetailTitle : string.Empty;
    }
}
