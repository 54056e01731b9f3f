/*
 * Edits an OptionSignalHourCountingResetConsumedMode through WPF data binding. BindOption gives
 * the five reset-mode radio buttons a fresh shared group name, makes the option the DataContext
 * and then sets tooltips that depend on the option. Unbind clears the DataContext, the option and
 * all bindings.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using FENTATIA.Model.Common;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Options;
using FENTATIA.UI.Common;
using FENTATIA.UI.Extensions;
using Control = System.Windows.Controls.Control;
using UserControl = System.Windows.Controls.UserControl;
using FENTATIA.Localization.Keys;

namespace FENTATIA.UI.Options
{
    public partial class SignalHourCountingResetConsumedMode : UserControl, IEditor
    {
        private OptionSignalHourCountingResetConsumedMode _currentOption;

        public SignalHourCountingResetConsumedMode()
        {
            InitializeComponent();
        }

        #region IEditor Members

        public ObjectModel.Interfaces.IEditable BoundElement
        {
            get { return _currentOption; }
        }

        public event EventHandler<StateChangedEventArgs> StateChanged;

        public void Unbind()
        {
            DataContext = null;
            _currentOption = null;
            System.Windows.Data.BindingOperations.ClearAllBindings(this);
        }

        /// <summary>
        /// Objects of any other type are ignored without logging.
        /// </summary>
        public void Bind(ObjectModel.Interfaces.IEditable objToEdit)
        {
            OptionSignalHourCountingResetConsumedMode option = objToEdit as OptionSignalHourCountingResetConsumedMode;
            if (option != null)
            {
                BindOption(option);
            }
        }

        public void BindOption(OptionSignalHourCountingResetConsumedMode option)
        {
            // A random group name, from 0 to 999,999,999, is chosen on every bind. It keeps these
            // five radio buttons in a group of their own, so another instance of this editor in
            // the same window does not uncheck them.
            string randomName = new Random().Next(1000000000).ToString(CultureInfo.InvariantCulture);
            rbToggle.GroupName = randomName;
            rbShortRise.GroupName = randomName;
            rbShort.GroupName = randomName;
            rbLong.GroupName = randomName;
            rbVeryLong.GroupName = randomName;

            // Resetting to null before assigning makes the bindings re-evaluate, even when the
            // same option is bound again.
            DataContext = null;
            _currentOption = option;
            DataContext = option;

            // Runs after _currentOption is set, because the tooltip texts depend on
            // AreLongVeryLongVisible.
            LocalizeComponent();
        }

        private void LocalizeComponent()
        {
            lblWorkingMode.Content = FENTATIA.Localization.Keys.Wizards.CommonEntries.Signal.WorkMode;
            // With long and very long presses visible, the tooltips describe button press,
            // release, long press and very long press. Otherwise they describe signal activation,
            // status change and deactivation, and the long and very-long tooltips are left as they
            // were.
            if (_currentOption != null && _currentOption.AreLongVeryLongVisible)
            {
                rbShortRise.ToolTip = UILabels.ResetIsSetWhenButtonIsPressed.Localize();
                rbShort.ToolTip = UILabels.ResetIsSetWhenButtonIsReleased.Localize();
                rbLong.ToolTip = UILabels.ResetIsSetOnLongPress.Localize();
                rbVeryLong.ToolTip = UILabels.ResetIsSetOnVeryLongPress.Localize();
            }
            else
            {
                rbShortRise.ToolTip = UILabels.ResetIsSetWhenSignalIsActivated.Localize();
                rbToggle.ToolTip = UILabels.ResetIsSetWhenSignalChangesStatus.Localize();
                rbShort.ToolTip = UILabels.ResetIsSetWhenSignalIsDeactivated.Localize();
            }      
        }

        public EditorUiRequirements UiRequirements
        {
            get { return EditorUiRequirements.None; }
        }

        public void Execute(IEditorAction action)
        {
        }

        #endregion
    }
}
