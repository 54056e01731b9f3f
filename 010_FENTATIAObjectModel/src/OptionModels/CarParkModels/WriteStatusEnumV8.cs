/*
 * Four write states, named and numbered the same as the read states.
 */
#region Using Directives


#endregion //Using Directives

namespace FENTATIA.ObjectModel.OptionModels.CarParkModels
{
    public enum WriteStatusEnumV8
    {
        None,
        Tab2c0,
        Tab2c1,
        Tab2cAll,
    }
}
