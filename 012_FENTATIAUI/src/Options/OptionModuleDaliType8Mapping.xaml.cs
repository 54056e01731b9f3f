/*
 * Shows the DALI type 8 mapping option and offers a button that opens the advanced setup window
 * for the module that owns it. BindOption stores the option and makes it the DataContext for the
 * XAML, and Unbind clears both plus the control's bindings. The edit button passes only the
 * owner's UId to DaliModuleType8ManagerWindow and waits for that window modally, so the editor
 * itself keeps no other state.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using NLog;
using FENTATIA.Model.Common;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Options;
using FENTATIA.ObjectModel.Interfaces;
using FENTATIA.UI.Common;
using FENTATIA.UI.Extensions;
using FENTATIA.UI.Windows.DaliModuleType8Manager;

// ReSharper disable LocalizableElement

namespace FENTATIA.UI.Options
{
    /// <summary>
    /// Interaction logic for OptionModuleDaliType8Mapping.xaml
    /// </summary>
    public partial class OptionModuleDaliType8Mapping : UserControl, IEditor
    {
        private OptionDaliDimmerType8Mapping _currentOption;
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        public OptionModuleDaliType8Mapping()
        {
            InitializeComponent();
            // Only the edit button gets a localized caption, and it is set once here since it does
            // not depend on the bound option.
            LocalizeComponent();
        }

        public IEditable BoundElement => _currentOption;

        public void Unbind()
        {
            _currentOption = null;
            DataContext = null;
            BindingOperations.ClearAllBindings(this);
        }

        public void Bind(IEditable objToEdit)
        {
            // Any other type, or null, only logs a warning and keeps whatever option was bound
            // before.
            if (objToEdit is OptionDaliDimmerType8Mapping optionDimModule)
            {
                BindOption(optionDimModule);
            }
            else
                Logger.Warn("DimmerModule: richiesto bind di elemento non di tipo opzione.");
        }

        public void BindOption(OptionDaliDimmerType8Mapping optionDimModule)
        {
            _currentOption = optionDimModule;
            DataContext = optionDimModule;
        }

        public event EventHandler<StateChangedEventArgs> StateChanged;

        #region Private Methods

        private void LocalizeComponent()
        {
            btnEdit.Content = UILabels.DaliAdvancedSetup.Localize();
        }

        #endregion

        #region IEditor Members

        

        public EditorUiRequirements UiRequirements => EditorUiRequirements.None;

        /// <summary>
        /// Every action type falls to the default branch, so Execute has no effect.
        /// </summary>
        public void Execute(IEditorAction action)
        {
            switch (action.Type)
            {
                default: break;
            }
        }

        #endregion

        #region Events

        private void btnEdit_Click(object sender, RoutedEventArgs e)
        {
            // Nothing opens before a bind, after Unbind, or when the option has no owner, because
            // the window is built from the owner's UId.
            if (_currentOption == null || _currentOption.Owner == null)
                return;

            // The window receives the owner's UId rather than the option, and ShowDialog blocks
            // until the window is closed.
            new DaliModuleType8ManagerWindow(_currentOption.Owner.UId).ShowDialog();
        }

        #endregion
    }
}
