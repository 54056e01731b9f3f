/*
 * A WPF editor control for an OptionDiagnosticModuleRepeaterStatus that works only through data
 * binding. BindOption stores the option and makes it the DataContext, so child elements resolve
 * their bindings against it, and the code-behind has no handlers. Bind passes only matching
 * options on and logs a warning for the rest. Unbind clears the stored option, the DataContext and
 * every binding set on the control.
 */
using System;
using FENTATIA.ObjectModel.Interfaces;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Options;
using System.Windows.Controls;
using FENTATIA.Model.Common;
using FENTATIA.UI.Extensions;
using FENTATIA.UI.Common;

namespace FENTATIA.UI.Options
{
    /// <summary> 
    /// Interaction logic for DiagnosticModuleRepeaterStatus.xaml
    /// </summary> 
    public partial class DiagnosticModuleRepeaterStatus : UserControl, IEditor 
    {
        private static readonly NLog.Logger Logger = NLog.LogManager.GetCurrentClassLogger();

        /// <summary>
        /// The bound option, returned by BoundElement; it is null before binding and after Unbind.
        /// </summary>
        private OptionDiagnosticModuleRepeaterStatus _currentOption;

        public DiagnosticModuleRepeaterStatus()
        {
            InitializeComponent();
            LocalizeComponent();
        }

        public IEditable BoundElement
        {
            get
            {
                return _currentOption;
            }
        }

        public void Unbind()
        {
            // Clearing the DataContext cuts the inherited binding source of the child elements, so
            // they stop reading and writing the option.
            _currentOption = null;
            this.DataContext = null;
            System.Windows.Data.BindingOperations.ClearAllBindings(this);
        }

        public void Bind(IEditable objToEdit)
        {
            var optionDiagnosticModuleRepeaterStatus = objToEdit as OptionDiagnosticModuleRepeaterStatus;
            if (optionDiagnosticModuleRepeaterStatus != null)
            {
                BindOption(optionDiagnosticModuleRepeaterStatus);
            }
            else
            {
                // The warning is the only effect, so the earlier binding stays in place.
                Logger.Warn("ReleModule: richiesto bind di elemento non di tipo opzione.");
            }
        }

        public void BindOption(OptionDiagnosticModuleRepeaterStatus optionDiagnosticModuleRepeaterStatus) 
        {
            _currentOption = optionDiagnosticModuleRepeaterStatus;
            // The same object is both stored and used as the binding source, so edits made through
            // bindings are visible through BoundElement.
            DataContext = optionDiagnosticModuleRepeaterStatus;
        }

        public event EventHandler<StateChangedEventArgs> StateChanged;

        private void LocalizeComponent()
        {
            #region Labels
            // The caption is set once at construction and does not depend on which option is
            // bound.
            rbChannelWithGoodDiagnosticStatus.YesCaption = UILabels.ChannelWithGoodDiagnosticStatus.Localize();
            #endregion
        }

        public EditorUiRequirements UiRequirements { get { return EditorUiRequirements.None; } }

        public void Execute(IEditorAction action)
        {
        }
    }
}
