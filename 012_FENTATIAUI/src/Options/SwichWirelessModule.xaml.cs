/*
 * Editor for the wireless switch option. The constructor fills the localized texts, and
 * `BindOption` makes the option the control's `DataContext`. `Bind` accepts only
 * `OptionSwitchWireless` and logs a warning for anything else. `Unbind` drops the option, clears
 * the `DataContext` and removes every binding set on the control itself.
 */
using System.Windows.Controls;
using FENTATIA.ObjectModel.Interfaces;
using FENTATIA.Model.Common;
using FENTATIA.Model.Options;
using FENTATIA.Model.Interfaces;
using System.Windows.Markup;
using System;
using FENTATIA.UI.Extensions;
using FENTATIA.UI.Common;
using NLog;

namespace FENTATIA.UI.Options
{
    public partial class SwichWirelessModule : UserControl, FENTATIA.Model.Interfaces.IEditor, IComponentConnector
    {
        private static Logger Logger = LogManager.GetCurrentClassLogger();

        #region Private declarations
        /// <summary>
        /// Returned by `BoundElement`; null before binding and after `Unbind`.
        /// </summary>
        private OptionSwitchWireless _currentOption;
        #endregion Private declarations

        #region Constructors
        public SwichWirelessModule()
        {
            InitializeComponent();
            // Must run after `InitializeComponent`, because the named label and radio control
            // exist only after it.
            LocalizeComponent();
        }

        public void BindOption(OptionSwitchWireless optionSwitchWireless)
        {
            _currentOption = optionSwitchWireless;
            // The whole control receives the option as data context, so child elements inherit it.
            this.DataContext = optionSwitchWireless;
        }
        #endregion Constructors


        #region IEditor Implementation
        public IEditable BoundElement
        {
            get { return _currentOption; }
        }

        public void Unbind()
        {
            _currentOption = null;
            this.DataContext = null;
            // `ClearAllBindings` removes the bindings set directly on this control; bindings on
            // child elements are not touched here.
            System.Windows.Data.BindingOperations.ClearAllBindings(this);
        }

        public void Bind(IEditable objToEdit)
        {
            OptionSwitchWireless optWirelessSwitch = objToEdit as OptionSwitchWireless;
            if (optWirelessSwitch != null)
            {
                this.BindOption(optWirelessSwitch);
            }
            else
            {
                Logger.Warn("ReleModule: richiesto bind di elemento non di tipo opzione.");
            }
        }

        public event EventHandler<StateChangedEventArgs> StateChanged;
        #endregion UserControl Implementation

        #region Private methods

        private void LocalizeComponent()
        {
            lblReleModuleForRouting.Content = UILabels.ReleModuleForRouting.Localize();
            // Only the yes caption of `rbDinamicRoutingEnabled` is localized, and it uses the
            // `IsStaticRoutingEnabled` label.
            this.rbDinamicRoutingEnabled.YesCaption = UILabels.IsStaticRoutingEnabled.Localize();
        }
        #endregion Private methods


        #region IEditor Members
        public EditorUiRequirements UiRequirements
        {
            // Asks nothing extra of the hosting editor UI.
            get { return EditorUiRequirements.None; }
        }

        public void Execute(IEditorAction action)
        {

        }
        #endregion IEditor Members
    }
}
