/*
 * Code-behind that returns the panel's DataContext, cast to UcWidupWindowSensorViewModel, from
 * GetViewModel for IGlobalEditorPanel callers.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using FENTATIA.EngUnit;
using FENTATIA.Model.Common;

namespace FENTATIA.UI.PanelEditors.Global.Module.Widup
{
    public partial class UcWidupWindowSensor : IGlobalEditorPanel
    {
        public UcWidupWindowSensor()
        {
            InitializeComponent();
        }

        public GlobalPanelBaseViewModel GetViewModel() => ViewModel;

        /// <summary>
        /// Null when DataContext is unset or of another type.
        /// </summary>
        private UcWidupWindowSensorViewModel ViewModel => DataContext as UcWidupWindowSensorViewModel;

        public event EventHandler<StateChangedEventArgs> StateChanged;
    }
}
