/*
 * Edits an SMS-module option by listing its phone numbers. BindOption puts the option's
 * PhoneNumbers collection straight into the list view as its ItemsSource instead of setting a
 * DataContext. Unbind clears the field, the DataContext and the control's own bindings.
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


namespace FENTATIA.UI.Options
{
    /// <summary>
    /// Interaction logic for SmsModule.xaml
    /// </summary>
    public partial class SmsModule : UserControl, IEditor
    {
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        private OptionSmsModule _currentOption;

        public SmsModule()
        {
            InitializeComponent();
        }

        #region IEditor Members

        public IEditable BoundElement => _currentOption;

        public void Unbind()
        {
            _currentOption = null;
            DataContext = null;
            BindingOperations.ClearAllBindings(this);
        }

        public void Bind(IEditable objToEdit)
        {
            if (objToEdit is OptionSmsModule option)
            {
                BindOption(option);
            }
            else
            {
                Logger.Warn("SmsModule: richiesto bind di elemento non di tipo opzione.");
            }
        }
        public void BindOption(OptionSmsModule option)
        {
            _currentOption = option;           
            // The list view shows this collection object itself, so it reflects later changes only
            // as far as the collection raises change notifications; a null PhoneNumbers leaves the
            // list empty.
            listView.ItemsSource = _currentOption.PhoneNumbers;            
        }

        public event EventHandler<StateChangedEventArgs> StateChanged;

        #endregion

        public EditorUiRequirements UiRequirements
            => EditorUiRequirements.None;

        public void Execute(IEditorAction action) { }
    }
}
