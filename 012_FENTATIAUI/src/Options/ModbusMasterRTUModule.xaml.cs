/*
 * Hosts the WPF editor panel for a Modbus RTU master option object. The constructor builds the
 * controls and fills their labels and tooltips with localized text. Bind accepts only an
 * OptionModbusMasterRTUModule and makes it both the bound element and the DataContext, and Unbind
 * drops it again. The option reaches the child controls only through the DataContext; the class
 * keeps no copy of its field values.
 */
using NLog;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using FENTATIA.Localization;
using FENTATIA.Model.Common;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Options;
using FENTATIA.UI.Common;
using FENTATIA.UI.Extensions;
using FENTATIA.ObjectModel.Interfaces;

namespace FENTATIA.UI.Options
{
    public partial class ModbusMasterRTUModule : UserControl, IEditor
    {
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();
        private OptionModbusMasterRTUModule _currentOption;

        public ModbusMasterRTUModule()
        {
            // LocalizeComponent must run after InitializeComponent, because the named controls it
            // writes to are created there.
            InitializeComponent();
            LocalizeComponent();
        }

        /// <summary>
        /// Null until Bind succeeds, and null again after Unbind.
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
            // The as cast gives null both for a null argument and for an object of any other type,
            // so both cases reach the warning branch.
            var option = objToEdit as OptionModbusMasterRTUModule;

            if (option != null)
            {
                BindOption(option);
            }
            else
            {
                // Nothing is unbound here, so any option bound earlier stays bound and shown.
                Logger.Warn("DimmerModule: richiesto bind di elemento non di tipo opzione.");
            }
        }

        public void BindOption(OptionModbusMasterRTUModule optionModbusMasterRTUModule)
        {
            _currentOption = optionModbusMasterRTUModule;
            // DataContext is inherited by child elements, so this one assignment exposes the
            // option to all of them.
            DataContext = optionModbusMasterRTUModule;
        }

        public event EventHandler<StateChangedEventArgs> StateChanged;

        private void LocalizeComponent()
        {
            lblPort.Content = UILabels.UWPPort.Localize();
            rbPort1.Content = UILabels.PortA.Localize();
            rbPort2.Content = UILabels.PortB.Localize();
            lblBaudRate.Content = UILabels.BaudRate.Localize();
            lblParità.Content = UILabels.Parity.Localize();
            rbParityNo.Content = UILabels.NoParity.Localize();
            rbParityEven.Content = UILabels.ParityEven.Localize();
            rbParityOdd.Content = UILabels.ParityOdd.Localize();
            lblStopBit.Content = UILabels.StopBit.Localize();
            // The stop-bit choices get tooltips rather than content text.
            rbStopBit1.ToolTip = UILabels.StopBit1.Localize();
            rbStopBit2.ToolTip = UILabels.StopBit2.Localize();
            lblScheduleTime.Content = UILabels.ScheduleTime.Localize();
            lblNRetry.Content = UILabels.NRetry.Localize();
        }

        public EditorUiRequirements UiRequirements => EditorUiRequirements.None;

        public void Execute(IEditorAction action)
        {
            
        }
    }
}
