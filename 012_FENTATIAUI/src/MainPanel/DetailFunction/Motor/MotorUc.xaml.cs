/*
 * Gives a detail-function user control that forwards every IDetailFunction call to the view model
 * found in its DataContext, provided that view model derives from DetailFunctionBase. The
 * DataContext is re-read on each call, so replacing it later takes effect at once. When no such
 * view model is present, each call does nothing or returns a fallback value.
 */
using System.Collections.Generic;
using System.Windows.Controls;
using FENTATIA.Model.Core.Functions;
using FENTATIA.UI.MainPanel.DetailFunction.Multigate;

namespace FENTATIA.UI.MainPanel.DetailFunction.Motor
{
    /// <summary>
    /// Interaction logic for MotorUc.xaml
    /// </summary>
    public partial class MotorUc : UserControl, IDetailFunction
    {
        public MotorUc()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Evaluated on every access with an "as" cast, so a DataContext of any other type yields
        /// null instead of throwing.
        /// </summary>
        public DetailFunctionBase ViewModel => DataContext as DetailFunctionBase;
        
        public void Bind(IFunction iFun, MainPanelViewModel mainPanelViewModel)
        {
            if(ViewModel!=null) ViewModel.Bind(iFun, mainPanelViewModel);
        }

        public void Unbind()
        {
            if (ViewModel!=null) ViewModel.Unbind();
        }

        public int GetId()
        {
            // -1 is the id reported when no view model is attached.
            if (ViewModel != null) return ViewModel.GetId();
            return -1;
        }

        public void UpdateLive()
        {
            if (ViewModel != null) ViewModel.UpdateLive();
        }

        public IList<int> GetSignalLinked()
        {
            if (ViewModel != null) return ViewModel.GetSignalLinked();
            return null;
        }

        public void UpdateLivelink(int id)
        {
            if (ViewModel != null) ViewModel.UpdateLivelink(id);
        }
        
        /// <summary>
        /// Falls back to an empty string, not null, when there is no view model.
        /// </summary>
        public string GetTitle() => ViewModel != null ? ViewModel.LinkedDetailTitle : string.Empty;

        
    }
}
