/*
 * Edits an OptionMotorModule through XAML data bindings instead of writing control values by hand:
 * BindOption stores the option and makes it the DataContext, so the markup's bindings read and
 * update the option. Unbind drops the reference, the DataContext and the bindings set on the
 * control. The labels for the two motor running times are localized once when the control is
 * built.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using DevExpress.Xpf.Editors;
using NLog;
using FENTATIA.Model.Common;
using FENTATIA.Model.Interfaces;
using FENTATIA.ObjectModel.Interfaces;
using FENTATIA.Model.Options;
using FENTATIA.UI.Extensions;
using FENTATIA.UI.Common;

namespace FENTATIA.UI.Options
{
    /// <summary>
    /// Logica di interazione per MotorModule.xaml
    /// </summary>
    public partial class MotorModule : UserControl, IEditor
    {
        #region Campi
        /// <summary>The logger.</summary>
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        /// <summary>The current option.</summary>
        private OptionMotorModule _currentOption;
        #endregion
        #region Costruttori

        /// <summary>Initializes a new instance of the <see cref="MotorModule"/> class.</summary>
        public MotorModule()
        {
            InitializeComponent();
            // Runs after InitializeComponent because the labels it fills are created by the
            // markup.
            LocalizeComponent();
        }
        #endregion

        #region Proprietà

        ///<inheritdoc/>
        public IEditable BoundElement
        {
            get { return _currentOption; }
        }

        ///<inheritdoc/>
        public void Unbind()
        {
            _currentOption = null;
            DataContext = null;
            BindingOperations.ClearAllBindings(this);
        }

        ///<inheritdoc/>
        public void Bind(IEditable objToEdit)
        {
            // A null argument or any other IEditable type fails the cast; only a warning is logged
            // and the current binding is kept.
            var option = objToEdit as OptionMotorModule;
            if (option != null)
            {
                BindOption(option);
            }
            else
            {
                Logger.Warn("MotorModule: richiesto bind di elemento non di tipo opzione.");
            }
        }

        /// <summary>Binds the option.</summary>
        /// <param name="optionMotorModule">The option to bind.</param>
        public void BindOption(OptionMotorModule optionMotorModule)
        {
            _currentOption = optionMotorModule;
            // Setting the DataContext is what connects the option to the controls; no values are
            // copied in code.
            DataContext = optionMotorModule;
        }

        ///<inheritdoc/>
        public event EventHandler<StateChangedEventArgs> StateChanged;
        #endregion

        #region Metodi di utilita

        /// <summary>
        /// Localizes the labels of the component.
        /// </summary>
        private void LocalizeComponent()
        {
            lblMot1.Content = UILabels.RunningTimeMotor1s.Localize();
            lblMot2.Content = UILabels.RunningTimeMotor2s.Localize();
        }

        ///<inheritdoc/>
        public EditorUiRequirements UiRequirements
        {
            // None means the editor asks the hosting UI for no extra commands or space, and
            // Execute accordingly ignores every action.
            get { return EditorUiRequirements.None; }
        }

        ///<inheritdoc/>
        public void Execute(IEditorAction action)
        {
        }
        #endregion
    }
}
