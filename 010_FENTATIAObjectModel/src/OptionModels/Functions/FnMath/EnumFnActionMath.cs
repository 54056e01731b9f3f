namespace FENTATIA.ObjectModel.OptionModels.Functions
{
    /// <summary>
    /// Actions of the math function; the value is the bit of <see cref="Commands.ActionMath.Action"/>.
    /// Formula n owns bits 3(n-1) to 3(n-1)+2: force on to Val n, force off, toggle the forcing
    /// with Val n. The two actions of a formula that carry a value share Val n.
    /// </summary>
    public enum EnumFnActionMath
    {
        Set = 0,
        Force1Off = 1,
        Sub = 2,
        Sum = 3,
        Force2Off = 4,
        Set2 = 5,
        Sub2 = 6,
        Force3Off = 7,
        Sum2 = 8,
        Set3 = 9,
        Force4Off = 10,
        Sub3 = 11,
    }
}
