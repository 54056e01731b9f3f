using System;
using System.CodeDom.Compiler;
using System.Windows;
using System.Windows.Controls;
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
    /// Interaction logic for ThermistorOptionModule.xaml
    /// </summary>
    public partial class ThermistorOptionModule : UserControl, IEditor
    {
        /// <summary>
        ///     Indicates whether the control is biding an object.
        /// </summary>
        private bool _isBinding;

        /// <summary>
        ///     The binded option model
        /// </summary>
        private OptionThermistorModule _currentOption;

        /// <summary>
        /// Initializes a new instance of the <see cref="ThermistorOptionModule"/> class.
        /// </summary>
        public ThermistorOptionModule()
        {
            // InitializeComponent must run first, because LocalizeComponent sets tooltips and
            // labels on controls it creates.
            InitializeComponent();
            LocalizeComponent();
        }

        /// <summary>
        /// Bind an option to this user control.
        /// </summary>
        public void BindOption(OptionThermistorModule option)
        {
            // Setting IsChecked below raises the Checked handler wired in XAML. While _isBinding
            // is set, that handler returns without writing back to the option.
            _isBinding = true;
            DataContext = null;
            _currentOption = option;
            // Only true flags are pushed to the buttons. Checking one button clears the other in
            // its GroupName, so no button is ever unchecked here.
            if (option.Ni1000)
            {
                rbNi1000.IsChecked = option.Ni1000;
            }

            if (option.Pt1000)
            {
                rbPt1000.IsChecked = option.Pt1000;
            }

            if (option.TemperatureRange30130)
            {
                rbCurve30130.IsChecked = option.TemperatureRange30130;
            }

            if (option.TemperatureRange30250)
            {
                rbCurve30250.IsChecked = option.TemperatureRange30250;
            }

            // This is reset after all four buttons are set, so user clicks from now on reach the
            // option.
            _isBinding = false;
        }

        /// <summary>
        ///     Gets the bound element.
        /// </summary>
        /// <value>
        ///     The bound element.
        /// </value>
        public IEditable BoundElement
        {
            get { return _currentOption; }
        }

        /// <summary>
        ///     Occurs when the is state changes.
        /// </summary>
        public event EventHandler<StateChangedEventArgs> StateChanged;

        /// <summary>
        ///     Sblocca questo UserControl dall'elemento corrente e lo prepara all'uso
        ///     per un altro elemento, assicura la pulizia di tutti i DP
        /// </summary>
        public void Unbind()
        {
            DataContext = null;
            // The grid's DataContext is cleared separately from the control's own.
            grdRadioButtons.DataContext = null;
            _currentOption = null;
        }

        /// <summary>
        ///     Binds the specified object to edit gettin the user input.
        /// </summary>
        /// <param name="objToEdit">The object to edit.</param>
        public void Bind(IEditable objToEdit)
        {
            // Other types are ignored without logging.
            if (objToEdit is OptionThermistorModule)
            {
                BindOption(objToEdit as OptionThermistorModule);
            }
        }

        /// <summary>
        /// Localizes the component.
        /// </summary>
        private void LocalizeComponent()
        {
            rbNi1000.ToolTip = "Ni1000";
            rbPt1000.ToolTip = "Pt1000";
            rbCurve30130.ToolTip = UILabels.Range.Localize() + " -30° - 130°";
            rbCurve30250.ToolTip = UILabels.Range.Localize() + " -30° - 250°";
            lblRange.Content = UILabels.Range.Localize();
            lblMaterial.Content = UILabels.SensorType.Localize();
        }

        /// <summary>
        /// Called when a radio button is cheked.
        /// </summary>
        private void OnRadioButtonCheked(object sender, RoutedEventArgs e)
        {
            if (_isBinding)
            {
                return;
            }

            // Each group is written as a pair, so a group with a checked button always leaves one
            // flag true and the other false. A group with no checked button keeps its flags
            // unchanged.
            if (rbNi1000.IsChecked.HasValue && rbNi1000.IsChecked.Value)
            {
                _currentOption.Ni1000 = true;
                _currentOption.Pt1000 = false;
            }
            else if (rbPt1000.IsChecked.HasValue && rbPt1000.IsChecked.Value)
            {
                _currentOption.Pt1000 = true;
                _currentOption.Ni1000 = false;
            }

            // The range group is read independently of the material group. Any Checked event
            // rewrites both groups from the current buttons.
            if (rbCurve30130.IsChecked.HasValue && rbCurve30130.IsChecked.Value)
            {
                _currentOption.TemperatureRange30130 = true;
                _currentOption.TemperatureRange30250 = false;
            }
            else if (rbCurve30250.IsChecked.HasValue && rbCurve30250.IsChecked.Value)
            {
                _currentOption.TemperatureRange30250 = true;
                _currentOption.TemperatureRange30130 = false;
            }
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
