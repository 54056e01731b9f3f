/*
 * Lists the four build targets, numbered 0 to 3 in the order declared. Version comparisons rank
 * targets by this number.
 */
#region Using Directives

#endregion //Using Directives

namespace FENTATIA.ObjectModel.CommonReference
{
    public enum TargetValues
    {
        Internal, SystemTest, FieldTest, Release
    }
}
