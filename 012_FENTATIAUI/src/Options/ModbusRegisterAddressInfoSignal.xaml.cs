/*
 * Shows a Modbus register signal option read-only: the address, word count, function code, data
 * type, multiplier, unit and min/max range of a bound OptionModbusRegisterAddressInfoSignal are
 * copied into value labels, each with a localized caption label beside it. Bind checks the type of
 * the incoming IEditable and passes a match to BindOption, and Unbind drops the reference and
 * clears bindings. The values are copied once rather than data-bound, so later changes to the
 * option show only after BindOption is called again.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using NLog;
using FENTATIA.Model.Common;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Options;
using FENTATIA.ObjectModel.Interfaces;
using FENTATIA.UI.Common;
using FENTATIA.UI.Extensions;

namespace FENTATIA.UI.Options
{
    /// <summary>
    /// Interaction logic for ModbusRegisterAddressInfoSignal.xaml
    /// </summary>
    public partial class ModbusRegisterAddressInfoSignal : UserControl, IEditor
    {
        /// <summary>
        /// Option last passed to BindOption and exposed as BoundElement; null before any bind and
        /// after Unbind.
        /// </summary>
        private OptionModbusRegisterAddressInfoSignal _currentOption;
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        public ModbusRegisterAddressInfoSignal()
        {
            InitializeComponent();
        }

        public IEditable BoundElement => _currentOption;

        public void Unbind()
        {
            _currentOption = null;
            DataContext = null;
            BindingOperations.ClearAllBindings(this);
        }

        public void Bind(IEditable objToEdit)
        {
            // Any other type, including null, only logs a warning and leaves the current option
            // and labels as they were.
            if (objToEdit is OptionModbusRegisterAddressInfoSignal option)
            {
                BindOption(option);
            }
            else
                Logger.Warn("OptionTwoRangeValued: richiesto bind di elemento non di tipo opzione.");
        }

        public void BindOption(OptionModbusRegisterAddressInfoSignal optionToBind)
        {
            _currentOption = optionToBind;
            

            lblAssignedRegisterAddressLabel.Content = ModelLabels.AssignedRegisterAddress.Localize();
            lblNumOfWordsLabel.Content = ModelLabels.NumOfWords.Localize();
            lblFunctionCodeLabel.Content = ModelLabels.FunctionCode.Localize();
            lblDataTypeLabel.Content = ModelLabels.Signal_DataType.Localize();
            lblMultiplierLabel.Content = UILabels.Multiplier.Localize();
            lblMeasureUnitLabel.Content = ModelLabels.Signal_MeasureUnit.Localize();
            lblMinValueLabel.Content = ModelLabels.Signal_min.Localize();
            lblMaxValueLabel.Content = ModelLabels.Signal_max.Localize();

            // These assignments are one-time snapshots, and DataContext is never set here, so no
            // XAML binding follows the option; optionToBind must not be null, since every line
            // below reads from it.
            lblAssignedRegisterAddressValue.Content = _currentOption.AssignedRegisterAddress;
            lblNumOfWordsValue.Content = _currentOption.NumOfWords;
            // The function code is cast to int so the label shows a number.
            lblFunctionCodeValue.Content = (int)_currentOption.FunctionCode;
            lblDataTypeValue.Content = _currentOption.DataType;
            lblMultiplierValue.Content = _currentOption.Multiplier;
            lblMeasureUnitValue.Content = _currentOption.MeasureUnit;
            lblMinValueValue.Content = _currentOption.MinValue;
            lblMaxValueValue.Content = _currentOption.MaxValue;
        }

        public event EventHandler<StateChangedEventArgs> StateChanged;

        private void NotifyStateChanged()
        {
            StateChanged?.Invoke(this, new StateChangedEventArgs());
        }

        public EditorUiRequirements UiRequirements => EditorUiRequirements.None;


        public void Execute(IEditorAction action)
        {
            // Every action type falls to the default branch, so Execute has no effect.
            switch (action.Type)
            {
                default:
                    break;
            }
        }
    }
}
