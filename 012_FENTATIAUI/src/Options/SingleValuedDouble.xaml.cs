/*
 * Editor for a single-valued double option. `Bind` accepts only `OptionSingleValued<double>`; for
 * any other object it logs a warning and keeps the current binding. `BindOption` stores the option
 * and hands it to the checkbox and header label as their data context. `Unbind` drops the option
 * and clears the control's own `DataContext`.
 */
using NLog;
using System;
using System.Windows.Controls;
using FENTATIA.Model.Common;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Options;
using FENTATIA.ObjectModel.Interfaces;

namespace FENTATIA.UI.Options
{
    /// <summary>
    /// Interaction logic for SingleValuedDouble.xaml
    /// </summary>
    public partial class SingleValuedDouble : UserControl, FENTATIA.Model.Interfaces.IEditor
    {
        private static Logger Logger = LogManager.GetCurrentClassLogger();
        #region Private declarations
        /// <summary>
        /// Returned by `BoundElement`; null before the first bind and after `Unbind`.
        /// </summary>
        private OptionSingleValued<double> _currentOption;
        #endregion Private declarations

        #region Constructors
        public SingleValuedDouble()
        {
            InitializeComponent();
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
        }

        public void Bind(IEditable objToEdit)
        {
            OptionSingleValued<double> optSingleValued = objToEdit as OptionSingleValued<double>;
            if (optSingleValued != null)
            {
                this.BindOption(optSingleValued);
            }
            else
            {
                Logger.Warn("SingleValuedInt: richiesto bind di elemento non di tipo opzione.");
            }
        }

        public void BindOption(OptionSingleValued<double> option)
        {
            _currentOption = option;
            // Only the checkbox and the header label receive the option as `DataContext`; the
            // control's own `DataContext` is not set here.
            chkCurrentValue.DataContext = lblHeaderWorkmode.DataContext = _currentOption;
        }

        public event EventHandler<StateChangedEventArgs> StateChanged;
        #endregion UserControl Implementation

        #region IEditor Members
        /// <summary>
        /// Asks nothing extra of the hosting editor UI.
        /// </summary>
        public EditorUiRequirements UiRequirements
        {
            get { return EditorUiRequirements.None; }
        }

        public void Execute(IEditorAction action)
        {

        }
        #endregion IEditor Members
    }
}
