/*
 * Edits the working mode of a temperature setpoint signal option through radio buttons that reach
 * the option via the DataContext. BindOption gives the buttons a fresh shared group name, sets the
 * option as DataContext, and then sets tooltips that depend on whether the option shows the long
 * and very long modes.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using FENTATIA.Localization.Keys;
using FENTATIA.Model.Common;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Options;
using FENTATIA.ObjectModel.Interfaces;
using FENTATIA.UI.Common;
using FENTATIA.UI.Extensions;
using Keys = FENTATIA.Localization.Keys;

namespace FENTATIA.UI.Options
{
    /// <summary>
    /// Logica di interazione per SignalTemperatureSetpointConsumedMode.xaml
    /// </summary>
    public partial class SignalTemperatureSetpointConsumedMode : IEditor
    {
        private OptionSignalTempSetpointsPushConsumedMode _currentOption;

        public SignalTemperatureSetpointConsumedMode()
        {
            InitializeComponent();
        }

        public IEditable BoundElement
        {
            get { return _currentOption; }
        }

        public event EventHandler<StateChangedEventArgs> StateChanged;

        public void Unbind()
        {
            DataContext = null;
            _currentOption = null;
            BindingOperations.ClearAllBindings(this);
        }

        /// <summary>
        /// Null and any other type are ignored without logging, and the previous binding stays in
        /// place.
        /// </summary>
        public void Bind(IEditable objToEdit)
        {
            if(objToEdit is OptionSignalTempSetpointsPushConsumedMode)
            {
                BindOption(objToEdit as OptionSignalTempSetpointsPushConsumedMode);
            }
        }

        public void BindOption(OptionSignalTempSetpointsPushConsumedMode option)
        {

            // All five buttons share one random name between 0 and 999,999,999. They exclude each
            // other but stay apart from other instances of this editor, because WPF groups radio
            // buttons by GroupName across the whole visual tree root.
            Random random = new Random();
            int r = random.Next(1000000000);

            rbToggle.GroupName = r.ToString(CultureInfo.InvariantCulture);
            rbShortRise.GroupName = r.ToString(CultureInfo.InvariantCulture);
            rbShort.GroupName = r.ToString(CultureInfo.InvariantCulture);
            rbLong.GroupName = r.ToString(CultureInfo.InvariantCulture);
            rbVeryLong.GroupName = r.ToString(CultureInfo.InvariantCulture);

            // Setting DataContext to null first makes the bindings refresh even when the same
            // option object is bound again.
            DataContext = null;
            _currentOption = option;
            DataContext = option;
            // Runs after _currentOption is set, because the choice of tooltips reads
            // AreLongVeryLongVisible.
            LocalizeComponent();
        }

        private void LocalizeComponent()
        {
            lblWorkingMode.Content = Keys.Wizards.CommonEntries.Signal.WorkMode;

            // With the long and very long modes visible, the short-rise, short, long and very long
            // buttons get tooltips about pressing and releasing. Otherwise the short-rise, toggle
            // and short buttons get tooltips about the signal activating, changing status or
            // deactivating.
            if (_currentOption != null && _currentOption.AreLongVeryLongVisible)
            {
                rbShortRise.ToolTip = UILabels.SetpointIsChangedWhenButtonIsPressed.Localize();
                rbShort.ToolTip = UILabels.SetpointIsChangedWhenButtonIsReleased.Localize();
                rbLong.ToolTip = UILabels.SetpointIsChangedOnLongPress.Localize();
                rbVeryLong.ToolTip = UILabels.SetpointIsChangedOnVeryLongPress.Localize();
            }
            else
            {
                rbShortRise.ToolTip = UILabels.SetpointIsChangedWhenSignalIsActivated.Localize();
                rbToggle.ToolTip = UILabels.SetpointIsChangedWhenSignalChangesStatus.Localize();
                rbShort.ToolTip = UILabels.SetpointIsChangedWhenSignalIsDeactivated.Localize();
            }
        }

        public EditorUiRequirements UiRequirements
        {
            get { return EditorUiRequirements.None; }
        }

        public void Execute(IEditorAction action)
        {
        }
    }
}
