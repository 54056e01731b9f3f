#region Using Directives

#endregion //Using Directives

namespace FENTATIA.ObjectModel.Management.CarParkLlpManager
{
    /// <summary>
    /// Explicit values fix the hierarchy levels from Root to Module.
    /// </summary>
    public enum ObjectType
    {
        Root = 0,
        Lane = 1,
        Line = 2,
        Module = 3
    }
}
