/*
 * Edits an OptionIglassDimmerInterface through two combo boxes, one for the dimmer interface and
 * one for its option. Each combo is filled from a dictionary on the option, selects by Key and
 * shows Value. Bind checks the type and hands the option to BindOption, which calls InitData,
 * fills and preselects both combos, and locks the interface combo once the owning signal is in
 * use. BindOption then pushes the shown selections back through UpdateStepValues, and each later
 * selection change does the same: non-null selections are written into the option and StateChanged
 * is raised. Unbind detaches both combos and drops the option.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using NLog;
using FENTATIA.Model.Common;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Options;
using FENTATIA.ObjectModel.Interfaces;
using FENTATIA.UI.Common;
using FENTATIA.UI.Extensions;

namespace FENTATIA.UI.Options
{
    /// <summary>
    /// Logica di interazione per IglassDimmerInterfaceOptModule.xaml
    /// </summary>
    public partial class IglassDimmerInterfaceOptModule : UserControl, IEditor
    {
        #region Fields

        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// The option being edited. BindOption sets it and Unbind clears it; the selection handlers
        /// and UpdateStepValues dereference it.
        /// </summary>
        private OptionIglassDimmerInterface _currentOption; 
       
        #endregion

        #region Constructors

        /// <summary>
        /// Costruttore NEW
        /// </summary>
        public IglassDimmerInterfaceOptModule()
        {
            this.InitializeComponent();
            LocalizeComponent();
        }

        #endregion

        #region IEditor implements

        /// <summary>
        /// Returns the bound option, or null before the first Bind and after Unbind.
        /// </summary>
        public IEditable BoundElement
        {
            get
            {
                return _currentOption;
            }
        }

        public void Unbind()
        {
            // The combos are detached while _currentOption is still set, because their selection
            // handlers dereference the option and may run while the lists are cleared.
            this.cmbDimmerInterfaceNum.DataContext = null;
            this.cmbDimmerInterfaceNum.ItemsSource = null;

            this.cmbDimmerInterfaceOptions.DataContext = null;
            this.cmbDimmerInterfaceOptions.ItemsSource = null;

            this.DataContext = null;
            _currentOption = null;
            // Removes bindings set on this control itself; bindings on child elements are not
            // touched by this call.
            BindingOperations.ClearAllBindings(this);
        }

        /// <summary>
        /// Anything that is not an OptionIglassDimmerInterface, null included, is only logged as a
        /// warning and leaves the current binding as it was.
        /// </summary>
        public void Bind(IEditable objToEdit)
        {
            OptionIglassDimmerInterface objOption = objToEdit as OptionIglassDimmerInterface;
            if (objOption != null)
            {
                this.BindOption(objOption);
            }
            else
            {
                Logger.Warn("OptionIglassDimmerInterface: richiesto bind di elemento non di tipo opzione.");
            }
        }

        public void BindOption(OptionIglassDimmerInterface optionRollerblindWindowWorkMode)
        {
            // InitData runs before any of the option's dictionaries or selected values are read.
            optionRollerblindWindowWorkMode.InitData();

            // Assigned before the combos are filled, because setting ItemsSource or SelectedValue
            // can fire the selection handlers, which use this field.
            _currentOption = optionRollerblindWindowWorkMode;

            // Items are key/value pairs: Key is the stored value and Value is the shown text.
            // UpdateStepValues casts SelectedValue to DimmerInterfaceOptions, so the keys must be
            // of that type.
            this.cmbDimmerInterfaceNum.SelectedValuePath = "Key";
            this.cmbDimmerInterfaceNum.DisplayMemberPath = "Value";
            this.cmbDimmerInterfaceNum.ItemsSource = _currentOption.DicDimmerInterfaces;
            this.cmbDimmerInterfaceNum.SelectedValue = _currentOption.SelectedDimmerInterfaces;
       
            // The interface number is editable only while the owning signal's UsedTimes is zero or
            // less; UsedTimes 2, for example, disables it. The owner must implement ISignal for
            // this cast to yield an object.
            var signalOwner = _currentOption.Owner as ISignal;
            cmbDimmerInterfaceNum.IsEnabled = signalOwner.UsedTimes <= 0;

            this.cmbDimmerInterfaceOptions.SelectedValuePath = "Key";
            this.cmbDimmerInterfaceOptions.DisplayMemberPath = "Value";
            this.cmbDimmerInterfaceOptions.ItemsSource = _currentOption.DicDimmerInterfacesOptions;
            this.cmbDimmerInterfaceOptions.SelectedValue = _currentOption.SelectedDimmerInterfacesOptions;

            // Gives the label the option as its DataContext, so its XAML bindings resolve against
            // the option.
            this.lblDimmerInterfaceOptions.DataContext = this._currentOption;
            // Called directly so the option holds what the combos now show and StateChanged is
            // raised even when no selection event fired.
            UpdateStepValues();
        }

        public event EventHandler<StateChangedEventArgs> StateChanged;        
        #endregion

        private void LocalizeComponent()
        {
            this.lblDimmerInterfaceNum.Content = UILabels.DimmerInterface.Localize();
            this.lblDimmerInterfaceOptions.Content = UILabels.InterfaceOption.Localize();
        }

        /// <summary>
        /// Stores the selected dimmer interface and option and notifies the change.
        /// </summary>
        private void UpdateStepValues()
        {
            // A null selection, such as no key matching or an emptied list, leaves the stored
            // value unchanged.
            if (cmbDimmerInterfaceNum.SelectedValue != null)
            {
                this._currentOption.SelectedDimmerInterfaces = (DimmerInterfaceOptions)this.cmbDimmerInterfaceNum.SelectedValue;
            }
            if (cmbDimmerInterfaceOptions.SelectedValue != null)
            {
                this._currentOption.SelectedDimmerInterfacesOptions = (DimmerInterfaceOptions)this.cmbDimmerInterfaceOptions.SelectedValue;
            }
            // The option, not this control, is passed as the sender.
            if (StateChanged != null)
            {
                StateChanged(this._currentOption, new StateChangedEventArgs());
            }
        }

        /// <summary>
        /// Handle dimmer interface selection.
        /// </summary>
        /// <param name="sender">Object that generates the event.</param>
        /// <param name="e">
        /// A <see cref="System.Windows.Controls.SelectionChangedEventArgs"/> that contains the event data.
        /// </param>
        private void cmbShortOpt_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            UpdateStepValues();
            // Only a change of the interface number marks the owner's name dirty; the
            // interface-option handler does not.
            _currentOption.Owner.IsNameDirty = true;
        }

        /// <summary>
        /// Handle interface option selection.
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
