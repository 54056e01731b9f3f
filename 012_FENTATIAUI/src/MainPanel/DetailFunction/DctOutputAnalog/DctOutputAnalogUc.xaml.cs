/*
 * Relays IDetailFunction calls for the analog output detail view to whichever DetailFunctionBase
 * sits in the DataContext; the control keeps no state of its own.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using DevExpress.Xpf.Core.Native;
using FENTATIA.Model.Core.Functions;
using FENTATIA.UI.MainPanel.DetailFunction.Counter;

namespace FENTATIA.UI.MainPanel.DetailFunction.DctOutputAnalog
{
    /// <summary>
    /// Logique d'interaction pour DctOutputAnalogUc.xaml
    /// </summary>
    public partial class DctOutputAnalogUc : UserControl, IDetailFunction
    {
        public DctOutputAnalogUc()
        {
            InitializeComponent();
        }
        public DetailFunctionBase ViewModel { get { return this.DataContext as DetailFunctionBase; } }

        public void Bind(IFunction iFun, MainPanelViewModel mainPanelViewModel)
        {
            ViewModel?.Bind(iFun, mainPanelViewModel);

        }

        public void Unbind()
        {
            ViewModel?.Unbind();
        }

        /// <summary>
        /// -1 marks an unbound view: with no DetailFunctionBase in the DataContext there is no id
        /// to report.
        /// </summary>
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
            // The null-conditional call yields null, not an empty list, when no view model is
            // present, so callers must check for null.
            return ViewModel?.GetSignalLinked();
        }

        public void UpdateLivelink(int id)
        {

            ViewModel?.UpdateLivelink(id);
        }

        /// <summary>
        /// The title comes from LinkedDetailTitle, or is an empty string when the DataContext holds
        /// no DetailFunctionBase.
        /// </summary>
        public string GetTitle()
        {


            if (ViewModel != null )
                return ViewModel.LinkedDetailTitle;


            return string.Empty;
        }
    }
}
