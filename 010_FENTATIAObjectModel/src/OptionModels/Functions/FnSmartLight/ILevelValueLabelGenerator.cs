/*
 * Declares one method that returns a level label for a value, based on the work mode and action
 * type.
 */
#region Using Directives

#endregion //Using Directives

namespace FENTATIA.ObjectModel.OptionModels.Functions.FnSmartLight
{
    public interface ILevelValueLabelGenerator
    {
        #region Methods

        string GetLevelLabel(SmartLightWorkModes workMode, SmartLightActionTypes action, int valueToLabel);

        #endregion //Methods
    }
}
