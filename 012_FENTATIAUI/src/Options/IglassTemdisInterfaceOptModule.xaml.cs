/*
 * Edits an OptionIglassTemdisInterface through a single combo box of interface options. The combo
 * is filled from the option's DicTemdisInterfacesOptions, selecting by Key and showing Value. Bind
 * accepts only that option type. BindOption calls InitData, fills and preselects the combo, and
 * then runs UpdateStepValues; every later selection change runs the same method. That method
 * stores a non-null selection in the option and raises StateChanged with the option as sender, and
 * Unbind detaches the combo before dropping the option.
 */
using NLog;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using FENTATIA.Model.Common;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Options;
using FENTATIA.ObjectModel.Interfaces;
using FENTATIA.UI.Common;
using FENTATIA.UI.Extensions;

namespace FENTATIA.UI.Options
{
    /// <summary>
    /// Logica di interazione per IglassTemdisInterfaceOptModule.xaml
    /// </summary>
    public partial class IglassTemdisInterfaceOptModule : UserControl, IEditor
    {
        #region Fields

        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// The option being edited. BindOption sets it and Unbind clears it; UpdateStepValues
        /// dereferences it.
        /// </summary>
        private OptionIglassTemdisInterface _currentOption;

        #endregion

        #region Constructors

        /// <summary>
        /// Costruttore NEW
        /// </summary>
        public IglassTemdisInterfaceOptModule()
        {
            this.InitializeComponent();
            LocalizeComponent();
        }

        #endregion


        #region IEditor implements

        public IEditable BoundElement
        {
            get
            {
                return _currentOption;
            }
        }

        public void Unbind()
        {
            // The combo is detached while _currentOption is still set, since its selection handler
            // reaches the option through UpdateStepValues.
            this.cmbTemdisInterfaceOptions.DataContext = null;
            this.cmbTemdisInterfaceOptions.ItemsSource = null;

            this.DataContext = null;
            _currentOption = null;
            BindingOperations.ClearAllBindings(this);
        }

        /// <summary>
        /// Any other type, null included, is only logged and leaves the current binding in place.
        /// </summary>
        public void Bind(IEditable objToEdit)
        {
            OptionIglassTemdisInterface objOption = objToEdit as OptionIglassTemdisInterface;
            if (objOption != null)
            {
                this.BindOption(objOption);
            }
            else
            {
                Logger.Warn("ReleModule: richiesto bind di elemento non di tipo opzione.");
            }
        }

        public void BindOption(OptionIglassTemdisInterface optionRollerblindWindowWorkMode)
        {
            // InitData is called before the option's dictionary or selected value is read.
            optionRollerblindWindowWorkMode.InitData();

            // Set before the combo is filled, because setting ItemsSource or SelectedValue can
            // fire the selection handler, which uses this field.
            this._currentOption = optionRollerblindWindowWorkMode;

            // Key is the stored value and Value the shown text; the keys must be
            // TemdisInterfaceOptions for the cast in UpdateStepValues.
            this.cmbTemdisInterfaceOptions.SelectedValuePath = "Key";
            this.cmbTemdisInterfaceOptions.DisplayMemberPath = "Value";
            this.cmbTemdisInterfaceOptions.ItemsSource = _currentOption.DicTemdisInterfacesOptions;
            this.cmbTemdisInterfaceOptions.SelectedValue = _currentOption.SelectedTemdisInterfacesOptions;


            // The label's XAML bindings resolve against the option.
            this.lblTemdisInterfaceOptions.DataContext = this._currentOption;
            // Writes the shown selection back and raises StateChanged once, even if the combo
            // raised no selection event.
            UpdateStepValues();
        }

        /// <summary>
        /// Evento invocato alla modifica di qualche proprieta'
        /// </summary>
        public event EventHandler<StateChangedEventArgs> StateChanged;
        #endregion

        private void LocalizeComponent()
        {
            this.lblTemdisInterfaceOptions.Content = UILabels.InterfaceOption.Localize();
        }

        /// <summary>
        /// Stores the selected interface option and notifies the change.
        /// </summary>
        private void UpdateStepValues()
        {
            // With nothing selected the option keeps its previous value, but StateChanged is still
            // raised.
            if (cmbTemdisInterfaceOptions.SelectedValue != null)
            {
                this._currentOption.SelectedTemdisInterfacesOptions = (TemdisInterfaceOptions)cmbTemdisInterfaceOptions.SelectedValue;
            }
            if (StateChanged != null)
            { 
                // The option, not this control, is the sender.
                StateChanged(this._currentOption, new StateChangedEventArgs());
            }
            
        }
       
        /// <summary>
        /// Handle interface selection.
        /// </summary>
        /// <param name="sender">Object that generates the event.</param>
        /// <param name="e">
        /// A <see cref="System.Windows.Controls.SelectionChangedEventArgs"/> that contains the event data.
        /// </param>
        private void cmbLongOpt_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            UpdateStepValues();
        }

        public EditorUiRequirements UiRequirements
        {
            get
            {
                return EditorUiRequirements.None;
            }
        }

        /// <summary>
        /// No editor actions are handled; any action is ignored.
        /// </summary>
        public void Execute(IEditorAction action)
        {
        }
    }
}
