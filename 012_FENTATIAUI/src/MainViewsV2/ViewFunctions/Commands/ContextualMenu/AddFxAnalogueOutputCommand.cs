/*
 * Context-menu command that, when executed, passes the function view's last selected location to
 * WizardHelper.AddFunctionAnalogueOutput001.
 */
using FENTATIA.UI.MainViewsV2.ViewFunctions.Commands.ContextualMenu;
using FENTATIA.UI.Wizards;

namespace FENTATIA.UI.MainViewsV2.ViewFunctions.Commands.ContextualMenu
{
    public class AddFxAnalogueOutputCommand : FunctionViewExecuteFxCommand
    {
        #region CONSTRUCTORS

        public AddFxAnalogueOutputCommand(UcFunctionViewModel ucFunctionViewModel)
            : base(ucFunctionViewModel)
        {
        }

        #endregion

        #region METODI

        /// <summary>
        /// Esegue l'operazione associata al comando.
        /// </summary>
        /// <param name="parameter">oggetto parametro necessario all'esecuzione del comando</param>
        public override void Execute(object parameter)
        {
            // A null location turns Execute into a no-op. The command parameter is never read, and
            // CanExecute is inherited from the base class.
            if (UcFunctionViewModel.Context.LastSelectedLocation != null)
                WizardHelper.AddFunctionAnalogueOutput001(UcFunctionViewModel.Context.LastSelectedLocation);
        }

        #endregion
    }
}
