using System;
using System.Windows;
using System.Windows.Input;
using FENTATIA.ObjectModel.OptionModels.Functions.FnSmartLight;

namespace FENTATIA.UI.Controls.SmartLightAction
{ 
    /// <summary>
    /// Command that resets the level, colour, option and automation settings of the action.
    /// </summary>
    public class ResetCommand : ICommand
    {
        // Setting the Command Parameters
         
        private UcSmartLightActionDetailViewModel _vm;

          
        /// <summary>
        /// Constructor of the resetCommand
        /// </summary>
        public ResetCommand(UcSmartLightActionDetailViewModel vm)
        {
            // vm must not be null. Execute uses it without a check and would throw
            // NullReferenceException.
            _vm = vm;
        }

        public event EventHandler CanExecuteChanged;

        /// <summary>
        /// No check is needed here
        /// </summary>
        /// <param name="parameter"></param>
        /// <returns></returns>
        public Boolean CanExecute(Object parameter)
        {
            // CanExecuteChanged is never raised here, so a bound control stays enabled.
            return true;
        }

        /// <summary>
        /// Resets the values of the view model
        /// </summary>
        /// <param name="parameter"></param>
        public void Execute(Object parameter)
        {
            // Level and colour both get -1, and option and automation get fixed enum values.
            _vm.LevelCurrentValue = -1;
            _vm.ColourCurrentValue = -1;
            _vm.OptionSetSelected = SmartLightOptionSet.OverrideNone;
            _vm.EnableAutomationSetSelected = SmartLightEnableAutomationSet.DisableAutomation;
        }
    } 
}
