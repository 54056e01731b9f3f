/*
 * Code-behind that implements IDetailFunction by forwarding every call to the DetailFunctionBase
 * found in its DataContext. When the DataContext is missing or of another type, the calls do
 * nothing and queries return fallbacks: -1 for the id, null for linked signals and an empty title.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using FENTATIA.Model.Core.Functions;

namespace FENTATIA.UI.MainPanel.DetailFunction.Counter
{
    /// <summary>
    /// Logique d'interaction pour CounterUc.xaml
    /// </summary>
    public partial class CounterUc : UserControl, IDetailFunction
    {
        public CounterUc()
        {
            InitializeComponent();
        }
        /// <summary>
        /// The DataContext is re-read on each access, so a DataContext replaced after construction
        /// is used by the next call.
        /// </summary>
        public DetailFunctionBase ViewModel { get { return this.DataContext as DetailFunctionBase; } }

        public void Bind(IFunction iFun ,  MainPanelViewModel mainPanelViewModel)
        {
             ViewModel?.Bind(iFun, mainPanelViewModel);

        }

        public void Unbind() { ViewModel?.Unbind(); }

        public int GetId()
        {
            if (ViewModel != null)
                return ViewModel.GetId();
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
            if (ViewModel != null)
                return ViewModel.LinkedDetailTitle;
            return string.Empty;
        }
    }

}
