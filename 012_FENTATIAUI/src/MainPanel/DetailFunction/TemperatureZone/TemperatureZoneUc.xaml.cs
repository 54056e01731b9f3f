/*
 * Forwards every detail-function call to the view model held in DataContext, provided that object
 * is a DetailFunctionBase. Otherwise actions do nothing and queries return fallback values.
 */
using System.Windows.Controls;
using FENTATIA.Model.Core.Functions;

namespace FENTATIA.UI.MainPanel.DetailFunction.TemperatureZone
{
    /// <summary>
    /// Interaction logic for TemperatureZoneUc.xaml
    /// </summary>
    public partial class TemperatureZoneUc : UserControl, IDetailFunction
    {
        public TemperatureZoneUc()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Evaluated on every access, so a DataContext replaced after construction is picked up by
        /// the next call.
        /// </summary>
        public DetailFunctionBase ViewModel => DataContext as DetailFunctionBase;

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

        public System.Collections.Generic.IList<int> GetSignalLinked()
        {
            // Null-conditional access makes this return null, not an empty list, when there is no
            // view model.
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
