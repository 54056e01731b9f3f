/*
 * Code-behind of a WPF user control that meets IDetailFunction by passing every interface call on
 * to the DetailFunctionBase held in its DataContext. When the DataContext is missing or of another
 * type, the void calls do nothing and the getters return -1, null or an empty string.
 */
using FENTATIA.Model.Core.Functions;
using FENTATIA.UI.MainPanel;
using System.Collections.Generic;
using System.Windows.Controls;

namespace FENTATIA.UI.MainPanel.DetailFunction.DctOutputDigital
{
    /// <summary>
    /// Interaction logic for DctOutputDigitalUc.xaml
    /// </summary>
    public partial class DctOutputDigitalUc : UserControl, IDetailFunction
    {
        public DctOutputDigitalUc()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Read from DataContext on every access, so it follows later DataContext changes without
        /// any rebinding step.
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
