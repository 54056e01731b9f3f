/*
 * Edits an SMS-signal option. Bind accepts only OptionSmsSignal and passes it to BindOption, which
 * records it for BoundElement and sets it as the DataContext for the XAML bindings. Unbind undoes
 * both and clears the control's own bindings.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using NLog;
using FENTATIA.Model.Common;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Options;
using FENTATIA.ObjectModel.Interfaces;


namespace FENTATIA.UI.Options
{
    /// <summary>
    /// Interaction logic for SmsSignal.xaml
    /// </summary>
    public partial class SmsSignal : UserControl, IEditor
    {
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        private OptionSmsSignal _currentOption;

        public SmsSignal()
        {
            InitializeComponent();
        }

      
        #region IEditor Members

        public void Bind(IEditable objToEdit)
        {
            // Null or another editable type only produces a warning; the option bound before stays
            // in place.
            if (objToEdit is OptionSmsSignal optionSmsSignal)
            {
                BindOption(optionSmsSignal);
            }
            else
            {
                Logger.Warn("RangeValuedDouble: richiesto bind di elemento non di tipo opzione.");
            }
        }

        public void BindOption(OptionSmsSignal optionSmsModule)
        {
            _currentOption = optionSmsModule;
            DataContext = optionSmsModule;           
        }

        public IEditable BoundElement => _currentOption;

        public event EventHandler<StateChangedEventArgs> StateChanged;

        public void Unbind()
        {
            _currentOption = null;
            DataContext = null;
            BindingOperations.ClearAllBindings(this);
        }        

        #endregion

        /// <summary>
        /// Returns EditorUiRequirements.None, and Execute ignores every action it receives.
        /// </summary>
        public EditorUiRequirements UiRequirements 
            => EditorUiRequirements.None;

        public void Execute(IEditorAction action) { }
    }
}
