/*
 * Hosts the WPF editor panel for a Modbus TCP/IP master option object, with the same bind cycle as
 * the RTU panel. Construction localizes two labels. Bind narrows the editable to
 * OptionModbusMasterTCPIPModule and sets it as both bound element and DataContext, and Unbind
 * clears both.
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
    public partial class ModbusMasterTCPIPModule : UserControl, IEditor
    {
        private static readonly Logger logger = LogManager.GetCurrentClassLogger();
        private OptionModbusMasterTCPIPModule _currentOption;

        public ModbusMasterTCPIPModule()
        {
            // LocalizeComponent needs the named controls that InitializeComponent creates, so the
            // order of these two calls matters.
            InitializeComponent();
            LocalizeComponent();
        }

        public IEditable BoundElement => _currentOption;

        public void Unbind()
        {
            _currentOption = null;
            DataContext = null;
            // Runs after DataContext is cleared; BoundElement then returns null until the next
            // successful Bind.
            BindingOperations.ClearAllBindings(this);
        }

        public void Bind(IEditable objToEdit)
        {
            // A null argument and an object of another type both yield null here and only log a
            // warning.
            var option = objToEdit as OptionModbusMasterTCPIPModule;

            if (option != null)
            {
                BindOption(option);
            }
            else
            {
                // The previously bound option, if any, stays in place.
                logger.Warn("DimmerModule: richiesto bind di elemento non di tipo opzione.");
            }
        }

        public void BindOption(OptionModbusMasterTCPIPModule optionModbusMasterTCPIPModule)
        {
            _currentOption = optionModbusMasterTCPIPModule;
            // Child controls inherit this DataContext, so this single assignment is what connects
            // the option to them.
            DataContext = optionModbusMasterTCPIPModule;
        }

        public event EventHandler<StateChangedEventArgs> StateChanged;

        private void LocalizeComponent()
        {
            lblTCPPort.Content = UILabels.TCPPort.Localize();
            lblScheduleTime.Content = UILabels.ScheduleTime.Localize();
        }
    

        public EditorUiRequirements UiRequirements => EditorUiRequirements.None;

        public void Execute(IEditorAction action)
        {
            
        }
    }
}
