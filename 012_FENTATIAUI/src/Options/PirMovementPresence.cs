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

namespace FENTATIA.UI.Options
{
    /// <inheritdoc cref="UserControl" />
    /// <inheritdoc cref="IEditor" />
    public partial class PirMovementPresence : UserControl, IEditor
    {
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        // Volatile object to edit
        private OptionSignalPirMovPre _currentOption;

        /// <summary>
        /// Constructor
        /// </summary>
        public PirMovementPresence()
        {
            // Must run first, because the label and toggles below are created by the XAML.
            InitializeComponent();

            lblWorkingMode.Content = FENTATIA.Localization.Keys.Wizards.CommonEntries.Signal.WorkMode;
            // The two toggles carry their names only as tooltips, set once at construction.
            rbMovementEnabled.ToolTip = UILabels.Movement.Localize();
            rbPresenceEnabled.ToolTip = UILabels.Presence.Localize();
        }

        #region Public Properties

        /// <summary>
        /// Gets the bound element
        /// </summary>
        public IEditable BoundElement
        {
            get { return _currentOption; }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Remove connection with the Option
        /// </summary>
        public void Unbind()
        {
            // After this, BoundElement returns null and the control's bindings lose their source.
            _currentOption = null;
            DataContext = null;
            BindingOperations.ClearAllBindings(this);
        }

        /// <summary>
        /// Establish connection with the OptionSignalPirMovPre
        /// </summary>
        /// <param name="objToEdit">The Option to link</param>
        public void Bind(IEditable objToEdit)
        {
            // Any other type, null included, is only logged, and the control stays bound to the
            // previous option.
            if (objToEdit is OptionSignalPirMovPre option)
                BindOption(option);
            else
                Logger.Warn("PirMovementPresence: richiesto bind di elemento non di tipo opzione.");
        }

        /// <summary>
        /// Link the control with the optionToBind
        /// </summary>
        /// <param name="optionToBind">The Option to link</param>
        public void BindOption(OptionSignalPirMovPre optionToBind)
        {
            _currentOption = optionToBind;
            // Only the DataContext changes here; no control visibility depends on the option. A
            // null option clears the DataContext.
            DataContext = _currentOption;
        }

        #endregion

        #region IEditor

        public event EventHandler<StateChangedEventArgs> StateChanged;

        #endregion

        #region IEditor

        /// <summary>
        /// Gets the UI requirements
        /// </summary>
        public EditorUiRequirements UiRequirements
        {
            get { return EditorUiRequirements.None; }
        }

        /// <summary>
        /// Called when an action assigned to the editor is pressed.
        /// </summary>
        /// <param name="action">The editor action.</param>
        public void Execute(IEditorAction action)
        {
        }

        #endregion
    }
}
