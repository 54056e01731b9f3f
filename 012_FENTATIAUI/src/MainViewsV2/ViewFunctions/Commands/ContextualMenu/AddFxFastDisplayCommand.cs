using FENTATIA.UI.MainViewsV2.ViewFunctions.Commands.ContextualMenu;
using FENTATIA.UI.Wizards;

namespace FENTATIA.UI.MainViewsV2.ViewFunctions.Commands.ContextualMenu
{
    /// <summary>
    /// Comando per aggiungere una funzione Fast_Display.
    /// </summary>
    public class AddFxFastDisplayCommand : FunctionViewExecuteFxCommand
    {
        #region CONSTRUCTORS

        /// <summary>
        /// The base command receives the view model, which gives access to the last selected
        /// location.
        /// </summary>
        public AddFxFastDisplayCommand(UcFunctionViewModel ucFunctionViewModel)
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
            // Without a selected location the command silently does nothing, and no wizard opens.
            if (UcFunctionViewModel.Context.LastSelectedLocation != null)
                WizardHelper.AddFunctionFastDisplay001(UcFunctionViewModel.Context.LastSelectedLocation);
        }

        #endregion
    }
}
