using FENTATIA.Model.Installation;
using FENTATIA.UI.Wizards;

namespace FENTATIA.UI.MainViewsV2.ViewFunctions.Commands.Row
{
    /// <summary>
    /// Class EditLocationCommand.
    /// </summary>
    /// <seealso cref="System.Windows.Input.ICommand" />
    public class EditLocationCommand : BaseRowCommand<RowFunctionViewModel>
    {
        #region [region] CTOR

        /// <summary>
        /// Initializes a new instance of the <see cref="EditLocationCommand" /> class.
        /// </summary>
        /// <param name="ucFunctionViewModel">The uc function view model.</param>
        /// <param name="rowFunctionViewModel">The row function view model.</param>
        public EditLocationCommand(UcFunctionViewModel ucFunctionViewModel, RowFunctionViewModel rowFunctionViewModel) : base(ucFunctionViewModel, rowFunctionViewModel)
        {
        }

        #endregion [region]

        #region [region] Methods

        /// <summary>
        /// Defines the method to be called when the command is invoked.
        /// </summary>
        /// <param name="parameter">Data used by the command.  If the command does not require data to be passed, this object can be set to null.</param>
        public override void Execute(object parameter)
        {
            // Editing is allowed only while live data is off; a null parameter does nothing.
            if (parameter != null && !_ucFunctionViewModel.IsLiveDataEnabled)
            {
                // The parameter is the element id. Convert accepts numbers and numeric strings;
                // other values throw FormatException or InvalidCastException.
                var id = System.Convert.ToInt32(parameter);
                WizardHelper.EditElement(CurrInstallation[id]);

            }
        }

        #endregion [endregion]
    }
}
