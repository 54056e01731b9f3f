namespace FENTATIA.ObjectModel.OptionModels.Functions
{
    /// <summary>
    /// Actions of the math function; the value is the bit of <see cref="Commands.ActionMath.Action"/>.
    /// Formula n owns bits 3(n-1) to 3(n-1)+2: release its forced value, set it to Val n, force it
    /// to Val n. The two actions of a formula that carry a value share Val n.
    /// </summary>
    public enum EnumFnActionMath
    {
        Unforce1 = 0,
        Set = 1,
        Sub = 2,
        Unforce2 = 3,
        Sum = 4,
        Set2 = 5,
        Unforce3 = 6,
        Sub2 = 7,
        Sum2 = 8,
        Unforce4 = 9,
        Set3 = 10,
        Sub3 = 11,
    }
}
