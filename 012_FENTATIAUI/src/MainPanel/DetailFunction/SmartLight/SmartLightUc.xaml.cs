/*
 * Adapts the control's DataContext to the detail-function interface. Each member forwards to the
 * DetailFunctionBase found there, and does nothing or returns a fallback value when none is set.
 */
using System.Collections.Generic;
using System.Windows.Controls;
using FENTATIA.Model.Core.Functions;

namespace FENTATIA.UI.MainPanel.DetailFunction.SmartLight
{
    /// <summary>
    /// Interaction logic for SmartLightUc.xaml
    /// </summary>
    public partial class SmartLightUc : UserControl, IDetailFunction
    {
        public SmartLightUc()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The cast uses as, so a DataContext of any other type reads as null and turns every
        /// forwarding call below into a no-op or fallback.
        /// </summary>
        public DetailFunctionBase ViewModel
        {
            get { return DataContext as DetailFunctionBase; }
        }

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
            if (ViewModel != null)
                return ViewModel.GetId();
            // -1 is the id reported when no view model is attached.
            return -1;
        }
        public void UpdateLive()
        {
            ViewModel?.UpdateLive();
        }
        public IList<int> GetSignalLinked()
        {
            // Yields null, not an empty list, when no view model is attached.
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
