/*
 * A WPF editor control that lets the user pick one AvailablesOutput value for an
 * OptionConnectedOutputTypePid from a single combo box. Bind passes only that option type on to
 * BindOption and logs a warning for anything else. BindOption fills the combo from the option's
 * DicOptions and preselects SelectedOption. The SelectionChanged handler writes each new choice
 * back into SelectedOption. Unbind detaches the combo, the DataContext and the stored option.
 */
using System;
using FENTATIA.ObjectModel.Interfaces;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Options;
using System.Windows.Controls;
using FENTATIA.Model.Common;
using FENTATIA.UI.Extensions;
using FENTATIA.UI.Common;

namespace FENTATIA.UI.Options
{
    /// <summary>
    /// Interaction logic for ConnectedOutputTypePid.xaml
    /// </summary>
    public partial class ConnectedOutputTypePid : UserControl, IEditor
    {
        private static readonly NLog.Logger Logger = NLog.LogManager.GetCurrentClassLogger();

        /// <summary>
        /// The option being edited; it is null before the first bind and after Unbind, and
        /// BoundElement returns it.
        /// </summary>
        private OptionConnectedOutputTypePid _currentOption; 

        public ConnectedOutputTypePid()
        {
            InitializeComponent();
            LocalizeComponent();
        }

        public IEditable BoundElement
        {
            get
            {
                return _currentOption;
            }
        }

        public void Unbind()
        {
            cmbOption.DataContext = null;
            // If clearing the source raises SelectionChanged, SelectedValue is null at that point,
            // so the handler returns before it touches _currentOption.
            cmbOption.ItemsSource = null;                        
            DataContext = null;
            _currentOption = null;
            System.Windows.Data.BindingOperations.ClearAllBindings(this);
        }

        public void Bind(IEditable objToEdit)
        {
            var optionConnectedOutputTypePid = objToEdit as OptionConnectedOutputTypePid;
            if (optionConnectedOutputTypePid != null)
            {
                BindOption(optionConnectedOutputTypePid);
            }
            else
            {
                // Nothing is changed here, so any option bound earlier stays bound.
                Logger.Warn("OptionConnectedOutputTypePide: richiesto bind di elemento non di tipo opzione.");
            }
        }

        public void BindOption(OptionConnectedOutputTypePid optionDigitalInputAndFunctionType1WorkMode)
        {
            // Stored before the combo is filled, because setting ItemsSource and SelectedValue can
            // raise SelectionChanged, and the handler writes into _currentOption.
            _currentOption = optionDigitalInputAndFunctionType1WorkMode;

            lblOption.Content = UILabels.ConnectedOutputType.Localize();
            /* SelectedValuePath e DisplayMemberPath sono dovuti al fatto che DicOptions è un Dictionary<AvailablesOutput, string>, che diventa KeyValuePair in binding */ 
            cmbOption.SelectedValuePath = "Key";
            cmbOption.DisplayMemberPath = "Value";
            cmbOption.ItemsSource = _currentOption.DicOptions;
            // Set after ItemsSource and SelectedValuePath so WPF can find the pair whose Key
            // equals SelectedOption; the SelectionChanged this raises writes the same value back.
            cmbOption.SelectedValue = _currentOption.SelectedOption;
        }

        public event EventHandler<StateChangedEventArgs> StateChanged;

        private void LocalizeComponent()
        {
            #region Labels
            #endregion
        }

        public EditorUiRequirements UiRequirements { get { return EditorUiRequirements.None; } }

        private void cmbOption_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Returns when no item is selected, for example while the source is cleared, because
            // unboxing null to the enum would throw.
            if (cmbOption.SelectedValue == null || cmbOption.SelectedValue == null)
                return;
            // Because SelectedValuePath is "Key", SelectedValue holds the dictionary key, which is
            // the enum value itself.
            _currentOption.SelectedOption = (AvailablesOutput)cmbOption.SelectedValue;
        }

        /// <summary>
        /// No editor actions are handled; any action is ignored.
        /// </summary>
        public void Execute(IEditorAction action)
        {
        }
    }
}
