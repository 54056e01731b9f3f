/*
 * Code-behind of a WPF user control that fulfils IDetailFunction purely by delegation to the
 * DetailFunctionBase found in its DataContext. Without such a view model, Bind, Unbind and the
 * live updates are skipped, GetId gives -1, GetSignalLinked gives null and GetTitle gives an empty
 * string.
 */
using FENTATIA.Model.Core.Functions;
using FENTATIA.UI.MainPanel;
using System.Collections.Generic;
using System.Windows.Controls;

namespace FENTATIA.UI.MainPanel.DetailFunction.DctOutputMultistate
{
    /// <summary>
    /// Interaction logic for DctOutputMultistateUc.xaml
    /// </summary>
    public partial class DctOutputMultistateUc : UserControl, IDetailFunction
    {
        public DctOutputMultistateUc()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Looked up from DataContext each time; a DataContext of another type yields null.
        /// </summary>
        public DetailFunctionBase ViewModel => this.DataContext as DetailFunctionBase;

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
            // Returns null, not an empty list, when there is no view model.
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
