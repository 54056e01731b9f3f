using System;
using System.CodeDom.Compiler;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using NLog;
using FENTATIA.Common;
using FENTATIA.Extensions;
using FENTATIA.Model.Common;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Options;
using FENTATIA.ObjectModel.Interfaces;
using FENTATIA.UI.Common;
using FENTATIA.UI.Extensions;

namespace FENTATIA.UI.Options
{
    /// <summary>
    ///     Logica di interazione per AnalogueOutModule.xaml
    /// </summary>
    public partial class AnalogueOutModule : UserControl, IEditor
    {
        /// <summary>
        ///     The logger.
        /// </summary>
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        ///     The binded option model
        /// </summary>
        private OptionAnalogueOutFailState _currentOption;

        /// <summary>
        ///     Initializes a new instance of the <see cref="AnalogueOutModule" /> class.
        /// </summary>
        public AnalogueOutModule()
        {
            // InitializeComponent must run first, because the fail-state labels that
            // LocalizeComponent fills are assigned by it.
            InitializeComponent();
            LocalizeComponent();
        }

        #region Implementation of IEditor

        /// <summary>
        ///     Gets the bound element.
        /// </summary>
        /// <value>
        ///     The bound element.
        /// </value>
        public IEditable BoundElement
        {
            // Null until BindOption runs, and null again after Unbind.
            get { return _currentOption; }
        }

        /// <summary>
        ///     Sblocca questo UserControl dall'elemento corrente e lo prepara all'uso
        ///     per un altro elemento, assicura la pulizia di tutti i DP.
        /// </summary>
        public void Unbind()
        {
            // BoundElement returns null from here on. ClearAllBindings removes the bindings set on
            // this control itself.
            _currentOption = null;
            DataContext = null;
            BindingOperations.ClearAllBindings(this);
        }

        /// <summary>
        ///     Binds the specified object to edit gettin the user input.
        /// </summary>
        /// <param name="objToEdit">The object to edit.</param>
        public void Bind(IEditable objToEdit)
        {
            var optionAnalogueOutFailState = objToEdit as OptionAnalogueOutFailState;
            // Other types are logged and ignored, which leaves any earlier option bound.
            if (optionAnalogueOutFailState != null)
            {
                BindOption(optionAnalogueOutFailState);
                return;
            }

            if (Logger != null)
            {
                Logger.Warn("ReleModule: richiesto bind di elemento non di tipo opzione.");
            }
        }

        /// <summary>
        /// Bind an option to this user control.
        /// </summary>
        public void BindOption(OptionAnalogueOutFailState optionAnalogueOutFailState)
        {
            // After this call the field and the DataContext always refer to the same option. No
            // part-number check is made for this panel.
            _currentOption = optionAnalogueOutFailState;
            DataContext = optionAnalogueOutFailState;
        }

        #endregion

        #region Implementation of INotifyStateChanged

        /// <summary>
        ///     Occurs when the is state changes.
        /// </summary>
        public event EventHandler<StateChangedEventArgs> StateChanged;

        #endregion

        /// <summary>
        ///     Localizes the component.
        /// </summary>
        private void LocalizeComponent()
        {
            lblFailState1.Content = UILabels.FailStateCh1.Localize();
            lblFailState2.Content = UILabels.FailStateCh2.Localize();
        }

        #region Implementation of IEditor

        /// <summary>
        ///     Gets the UI requirements for this editor.
        /// </summary>
        /// <value>
        ///     The UI requirements.
        /// </value>
        public EditorUiRequirements UiRequirements
        {
            get { return EditorUiRequirements.None; }
        }

        /// <summary>
        ///     Executes the specified action.
        /// </summary>
        public void Execute(IEditorAction action)
        {
            // Not used.
        }

        #endregion
    }
}
