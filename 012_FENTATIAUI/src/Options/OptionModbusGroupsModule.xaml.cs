/*
 * Edits the Modbus signal groups option through a DevExpress grid whose column headers and
 * global-phase label get localized captions once, at construction. Bind accepts only
 * OptionModbusGroups and hands it to BindOption, which stores it and makes it the DataContext so
 * the XAML bindings work against it. Unbind reverses both and clears the control's bindings. A
 * change of the global phase selection makes the grid re-read its data.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Grid;
using NLog;
using FENTATIA.Model.Common;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Options;
using FENTATIA.ObjectModel.Interfaces;
using FENTATIA.UI.Common;
using FENTATIA.UI.Extensions;

// ReSharper disable LocalizableElement

namespace FENTATIA.UI.Options
{
    /// <summary>
    /// Interaction logic for OptionModbusGroupsModule.xaml
    /// </summary>
    public partial class OptionModbusGroupsModule : UserControl, IEditor
    {
        private OptionModbusGroups _currentOption;
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        public OptionModbusGroupsModule()
        {
            InitializeComponent();
            // Captions are set here rather than in BindOption because they do not depend on the
            // bound option.
            LocalizeComponent();
        }

        public IEditable BoundElement => _currentOption;

        public void Unbind()
        {
            // Leaves the editor with no option until the next Bind; BoundElement returns null from
            // here on.
            DataContext = null;
            _currentOption = null;
            BindingOperations.ClearAllBindings(this);
        }

        public void Bind(IEditable objToEdit)
        {
            // A non-matching type, or null, is only logged, and the previously bound option stays
            // in place.
            if (objToEdit is OptionModbusGroups optionModbusGroups)
            {
                BindOption(optionModbusGroups);
            }
            else
                Logger.Warn("ModbusGroup: richiesto bind di elemento non di tipo opzione.");
        }

        public void BindOption(OptionModbusGroups optionModbusGroups)
        {
            _currentOption = optionModbusGroups;
            DataContext = optionModbusGroups;
        }

        public event EventHandler<StateChangedEventArgs> StateChanged;

        #region Private Methods
        private void LocalizeComponent()
        {
            ColumnSignalGroupName.Header = UILabels.SignalGroupName.Localize();
            ColumnSignalGroupPhase.Header = UILabels.SignalGroupPhase.Localize();
            GlobalPhaseLabel.Content = UILabels.SignalGroupGlobalPhase.Localize();
            ColumnSignalGroupSubSlave.Header = UILabels.SignalGroupSubSlave.Localize();
        }
        #endregion

        #region IEditor Members


        public EditorUiRequirements UiRequirements => EditorUiRequirements.None;

        public void Execute(IEditorAction action)
        {
            // Every action type falls to the default branch, so Execute has no effect.
            switch (action.Type)
            {
                default: break;
            }
        }

        #endregion

        #region Events

        /// <summary>
        /// Wired from the XAML phase selector; RefreshData makes the grid re-read its rows after
        /// the global phase selection changes.
        /// </summary>
        private void GlobalPhase_SelectedIndexChanged(object sender, RoutedEventArgs e)
        {
            gridControlGroup.RefreshData();
        }

        #endregion
    }
}
