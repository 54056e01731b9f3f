/*
 * Four read states, None through Tab2cAll, numbered 0 to 3.
 */
#region Using Directives


#endregion //Using Directives

namespace FENTATIA.ObjectModel.OptionModels.CarParkModels
{
    public enum ReadStatusEnumV8
    {
        None,
        Tab2c0,
        Tab2c1,
        Tab2cAll,
    }
}
