/*
 * Edits the virtual Modbus module option; the connection name and virtual address labels get
 * localized captions at construction. Bind accepts only OptionVmoduleModbus, and BindOption stores
 * it, sets it as DataContext and then clears bindings.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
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
    /// Interaction logic for OptionVModuleModbus.xaml
    /// </summary>
    public partial class OptionVModuleModbus : UserControl, IEditor
    {
        private OptionVmoduleModbus _currentOption;
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        public OptionVModuleModbus()
        {
            InitializeComponent();
            LocalizeComponent();
        }

        public IEditable BoundElement => _currentOption;

        public void Unbind()
        {
            // Unbind clears no bindings here; the ClearAllBindings call sits in BindOption
            // instead.
            _currentOption = null;
            DataContext = null;
        }

        public void Bind(IEditable objToEdit)
        {
            // Any other type, or null, only logs a warning and keeps the previously bound option.
            if (objToEdit is OptionVmoduleModbus optionGuideLight)
            {
                BindOption(optionGuideLight);
            }
            else
                Logger.Warn("VModuleModbus: richiesto bind di elemento non di tipo opzione.");
        }

        public void BindOption(OptionVmoduleModbus optionGuideLight)
        {
            _currentOption = optionGuideLight;
            DataContext = optionGuideLight;

            // ClearAllBindings removes bindings set on this UserControl object only, not those on
            // its child elements, so children bound in XAML still resolve against the DataContext
            // set above.
            BindingOperations.ClearAllBindings(this);
        }

        public event EventHandler<StateChangedEventArgs> StateChanged;

        #region Private Methods
        private void LocalizeComponent()
        {
            lblConnectionName.Content = UILabels.ConnectionName.Localize();
            lblVirtualAddress.Content = UILabels.VirtualAddress.Localize();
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
    }
}
