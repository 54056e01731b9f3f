using NLog;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Installation.StandardCriteria;
using FENTATIA.Model.Options;
using FENTATIA.Model.Common;
using FENTATIA.Model.Interfaces;
using FENTATIA.ObjectModel.Interfaces;
using FENTATIA.UI.Finder;
using System.Windows.Input;

namespace FENTATIA.UI.Options
{
    /// <summary>
    /// Logica di interazione per DimmerReleSignalToAdd.xaml
    /// </summary>
    public partial class DimmerReleSignalToAdd : UserControl, IEditor
    {
        #region Campi
        /// <summary>
        /// The logger
        /// </summary>
        private static readonly Logger logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// The current option
        /// </summary>
        private OptionDimmerRele _currentOption;
        #endregion

        #region Costruttori
        /// <summary>
        /// Initializes a new instance of the <see cref="DimmerReleSignalToAdd"/> class.
        /// </summary>
        public DimmerReleSignalToAdd()
        {
            // The header label and signal text are filled only by BindOption, so the panel shows
            // nothing useful until an option is bound.
            InitializeComponent();
        }
        #endregion

        #region IEditor implementation

        ///<inheritdoc/>
        public IEditable BoundElement
        {
            get { return _currentOption; }
        }

        ///<inheritdoc/>
        public void Unbind()
        {
            _currentOption = null;
            DataContext = null;
            BindingOperations.ClearAllBindings(this);
        }

        ///<inheritdoc/>
        public void Bind(IEditable objToEdit)
        {
            // Any other editable type is only logged; the previously bound option and the shown
            // text stay as they were.
            var option = objToEdit as OptionDimmerRele;
            if (option != null)
            {
                BindOption(option);
            }
            else
            {
                logger.Warn("OptionTwoRangeValued: richiesto bind di elemento non di tipo opzione.");
            }
        }

        /// <summary>
        /// Binds the option.
        /// </summary>
        /// <param name="optionToBind">The option to bind.</param>
        public void BindOption(OptionDimmerRele optionToBind)
        {
            _currentOption = optionToBind;
            lblHeaderText.Content = _currentOption.DisplayName;
            // A removed relay shows an empty box even while SignalRele still holds a signal,
            // because removal only raises the flag.
            if (_currentOption.SignalRele != null && !_currentOption.IsReleRemoved)
            {

                txtSignalName.Text = _currentOption.SignalRele.Name;

            }
            else
            {
                txtSignalName.Text = "";
            }
        }

        ///<inheritdoc/>
        public event EventHandler<StateChangedEventArgs> StateChanged;

        /// <summary>
        /// Butttons the add signal click.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="RoutedEventArgs" /> instance containing the event data.</param>
        private void btnAddSignal_Click(object sender, RoutedEventArgs e)
        {
            ElementFinder elSearch = new FENTATIA.UI.Finder.ElementFinder();
            // The search is limited to a single relay output signal.
            var criteria = new SignalsSearchCriteria { MaxNumOfSignals = 1, ShowOnlySpecifyModalities = true };
            criteria.AddSignalCriteria(SignalModalities.Out_Real_Digital_Rele);
            // Only a linked relay that has not been removed is passed as already present.
            if (_currentOption.SignalRele != null && !_currentOption.IsReleRemoved)
            {
                criteria.ActuallyPresent.Add(_currentOption.SignalRele);
            }
        }
        /// <summary>
        /// Text rele changes
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="KeyEventArgs" /> instance containing the event data.</param>
        private void txtSignalName_KeyUp(object sender, KeyEventArgs e)
        {
            // Only a plain Delete removes the relay; a key handled as a system key, such as an Alt
            // combination, is ignored.
            if (e.Key == Key.Delete && e.SystemKey == Key.None)
            {
                RemoveSignalRele();
            }
        }
        /// <summary>
        /// Removes the signal rele.
        /// </summary>
        private void RemoveSignalRele()
        {
            // SignalRele is left in place; the flag alone marks it as removed, and both BindOption
            // and the search check it.
            _currentOption.IsReleRemoved = true;
            txtSignalName.Text = "";
        }

        #region Requisiti dell'UI

        ///<inheritdoc/>
        public EditorUiRequirements UiRequirements
        {
            get { return EditorUiRequirements.None; }
        }

        ///<inheritdoc/>
        public void Execute(IEditorAction action)
        {
        }
        #endregion

        #endregion


    }
}
