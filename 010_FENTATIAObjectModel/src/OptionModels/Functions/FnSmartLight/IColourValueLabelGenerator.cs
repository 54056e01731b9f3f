/*
 * Declares one method that returns a colour label for a value, given the full range and the valid
 * range.
 */
#region Using Directives

#endregion //Using Directives

namespace FENTATIA.ObjectModel.OptionModels.Functions.FnSmartLight
{
    public interface IColourValueLabelGenerator
    {
        #region Methods

        string GetColourLabel(int min, int max, int validMin, int validMax, int valueToLabel);

        #endregion //Methods
    }
}
