/*
 * Edits an option holding one integer value. Bind accepts only OptionSingleValued<int>, stores it
 * and sets it as the DataContext, so the XAML bindings work on its value. Unbind clears the field,
 * the DataContext and the control's own bindings.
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
    /// Interaction logic for SingleValuedInt.xaml
    /// </summary>
    public partial class SingleValuedInt : UserControl, IEditor
    {
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        private OptionSingleValued<int> _currentOption;

        public SingleValuedInt()
        {
            InitializeComponent();
        }

        #region IEditor Members

        /// <summary>
        /// Returns null before the first bind and after Unbind.
        /// </summary>
        public IEditable BoundElement => _currentOption;

        public void Unbind()
        {
            _currentOption = null;
            DataContext = null;
            BindingOperations.ClearAllBindings(this);
        }

        public void Bind(IEditable objToEdit)
        {
            // An OptionSingleValued<bool>, an option with any other type argument, or null fails
            // this match and only produces a warning; the option bound before stays in place.
            if (objToEdit is OptionSingleValued<int> option)
            {
                BindOption(option);
            }
            else
            {
                Logger.Warn("SingleValuedInt: richiesto bind di elemento non di tipo opzione.");
            }
        }
        public void BindOption(OptionSingleValued<int> option)
        {
            _currentOption = option;           
            DataContext = _currentOption;           
        }
       
        public event EventHandler<StateChangedEventArgs> StateChanged;

        #endregion

        public EditorUiRequirements UiRequirements
            => EditorUiRequirements.None;

        public void Execute(IEditorAction action) { }
    }
}
