using System;
using System.Windows;
using System.Windows.Input;
using FENTATIA.ObjectModel.OptionModels.Functions.FnSmartLight;

namespace FENTATIA.UI.Controls.SmartLightAction
{ 
    /// <summary>
    /// Command tied to the action detail view model it was built with. CanExecute always returns
    /// true.
    /// </summary>
    public class ResetUserEditedDataCommand : ICommand
    {
        // Setting the Command Parameters

        private UcSmartLightActionDetailViewModel _vm;


        public event EventHandler CanExecuteChanged;

        /// <summary>
        /// Constructor of the command
        /// </summary>
        public ResetUserEditedDataCommand(UcSmartLightActionDetailViewModel vm)
        {
            // vm is stored without a null check.
            _vm = vm;
        }

        /// <summary>
        /// No check is needed here
        /// </summary>
        /// <param name="parameter"></param>
        /// <returns></returns>
        public Boolean CanExecute(Object parameter)
        {
            // CanExecuteChanged is never raised, so a bound control stays enabled.
            return true;
        }

        public void Execute(Object parameter)
        {
            
        }
    } 
}
