/*
 * Edits a relay-module option. Bind filters the incoming object by type and hands it to
 * BindOption. BindOption shows the wireless fail-state timeout controls only when the owning
 * module's part number is wireless, then makes the option the DataContext for the XAML bindings.
 * Unbind drops the option and the bindings, leaving BoundElement null until the next bind.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Globalization;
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
    /// Interaction logic for ReleModule.xaml
    /// </summary>
    public partial class ReleModule : UserControl, IEditor
    {
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        private OptionReleModule _currentOption;

        public ReleModule()
        {
            InitializeComponent();

            // Assegno un random al groupname per indipendeza dalle istanze all'interno del TreeView
            var groupName = new Random().Next(1000000).ToString(CultureInfo.InvariantCulture);
            rbnFailStateOn.GroupName = groupName;
            rbnFailStateOff.GroupName = groupName;
            rbnFailStateMemory.GroupName = groupName;
            rbnRecycling.GroupName = groupName;
            LocalizeComponent();
        }

        #region IEditor Members

        public IEditable BoundElement => _currentOption;

        public void Unbind()
        {
            _currentOption = null;
            DataContext = null;
            // This clears only bindings set on the control itself; bindings on child elements lose
            // their source through the null DataContext above.
            BindingOperations.ClearAllBindings(this);
        }        

        public void Bind(IEditable objToEdit)
        {
            // A null or differently typed argument fails this pattern, so BindOption never
            // receives null from here; the call is only logged and the current binding stays in
            // place.
            if (objToEdit is OptionReleModule option)
            {
                BindOption(option);
            }
            else
            {
                Logger.Warn("ReleModule: richiesto bind di elemento non di tipo opzione.");
            }
        }

        /// <summary>
        /// Associa l'opzione del modulo relè
        /// </summary>
        /// <param name="optionReleModule">The option RELE module.</param>
        public void BindOption(OptionReleModule optionReleModule)
        {
            _currentOption = optionReleModule;
            // Hiding first resets what an earlier bind left behind, so a non-wireless option bound
            // after a wireless one does not keep the timeout controls visible; Hidden keeps their
            // layout space.
            lblWirelessFailStateTOut.Visibility = Visibility.Hidden;
            sliderWirelessFailStateTOut.Visibility = Visibility.Hidden;
            textWirelessFailStateTOut.Visibility = Visibility.Hidden;
            // An owner that is not an IModule counts as non-wireless and leaves the controls
            // hidden.
            if (_currentOption.Owner is IModule owner && owner.PartNumber.IsWirelessModule())
            {
                lblWirelessFailStateTOut.Visibility = Visibility.Visible;
                sliderWirelessFailStateTOut.Visibility = Visibility.Visible;
                textWirelessFailStateTOut.Visibility = Visibility.Visible;
            }
            DataContext = optionReleModule;
        }        
       

        public event EventHandler<StateChangedEventArgs> StateChanged;

        #endregion
        private void LocalizeComponent()
        {
            lblFailState.Content = UILabels.OutputStatusIfDuplineBusIsFaulty.Localize();            
            lblSafeTOn.Content = UILabels.SafeTOnMin.Localize();
            lblSafeTOff.Content = UILabels.SafeTOffMin.Localize();
            rbnFailStateOn.ToolTip = UILabels.AlwaysOn.Localize();
            rbnFailStateOff.ToolTip = UILabels.AlwaysOff.Localize();
            rbnFailStateMemory.ToolTip = UILabels.MaintainTheLastStatus.Localize();
            rbnRecycling.ToolTip = UILabels.Recycling.Localize();
            lblWirelessFailStateTOut.Content = UILabels.FailStateOutTimeMin.Localize();
        }

        public EditorUiRequirements UiRequirements
            => EditorUiRequirements.None;

        public void Execute(IEditorAction action) { }
    }
}
