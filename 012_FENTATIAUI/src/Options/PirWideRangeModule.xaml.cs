/*
 * Edits a wide-range PIR option. The option becomes the DataContext, and pyro label and button
 * pairs are shown or hidden according to the part number of the module that owns the option. Pyro1
 * is shown when the part number passes IsWidePir. Pyro2 and Pyro3 appear only for three exact part
 * numbers and are collapsed for every other one. Execute does nothing.
 */
using System;
using System.Windows;
using System.Windows.Data;
using NLog;
using FENTATIA.ObjectModel.Interfaces;
using FENTATIA.Model.Common;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Options;

namespace FENTATIA.UI.Options
{
    /// <summary>
    /// Interaction logic for PirWideRangeModule.xaml.
    /// </summary>
    public partial class PirWideRangeModule : IEditor
    {
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// The option being edited. BoundElement returns it, and Unbind sets it to null.
        /// </summary>
        private OptionPirWideRange _currentOption;

        public PirWideRangeModule()
        {
            InitializeComponent();
        }

        /// <inheritdoc />
        public IEditable BoundElement => _currentOption;

        /// <inheritdoc />
        public void Unbind()
        {
            _currentOption = null;
            DataContext = null;
            BindingOperations.ClearAllBindings(this);
        }

        /// <inheritdoc />
        public void Bind(IEditable objToEdit)
        {

            // For an object of any other type, a warning is logged and the earlier binding is left
            // as it was.
            if (objToEdit is OptionPirWideRange option)
            {
                BindOption(option);
            }
            else
            {
                Logger.Warn("DimmerModule: richiesto bind di elemento non di tipo opzione.");
            }
        }

        public void BindOption(OptionPirWideRange optionDimModule)
        {
            _currentOption = optionDimModule;
            DataContext = optionDimModule;

            // The owner is read as an IModule, and its part number decides which pyro controls
            // appear.
            var module = _currentOption.Owner as IModule;

            // This only ever sets Pyro1 to Visible. When the test fails, its visibility stays as
            // the XAML or an earlier bind left it.
            if (module.PartNumber.IsWidePir())
            {
                lblPyro1.Visibility = btnPyro1.Visibility = Visibility.Visible;
            }
            // An exact, case-sensitive string comparison against three variants. Because any other
            // part number collapses Pyro2 and Pyro3, binding a different module hides them again.
            if (module.PartNumber.Equals("SBQP360L24M") || module.PartNumber.Equals("SBQP360L24MF") || module.PartNumber.Equals("SBQP360L24MFO"))
            {
                lblPyro2.Visibility = btnPyro2.Visibility = lblPyro3.Visibility = btnPyro3.Visibility = Visibility.Visible;
            }
            else
            {
                lblPyro2.Visibility = btnPyro2.Visibility = lblPyro3.Visibility = btnPyro3.Visibility = Visibility.Collapsed;
            }
        }

        /// <inheritdoc />
        public event EventHandler<StateChangedEventArgs> StateChanged;

        /// <inheritdoc />
        public EditorUiRequirements UiRequirements => EditorUiRequirements.Standard;

        /// <inheritdoc />
        public void Execute(IEditorAction action)
        {
        }
    }
}
