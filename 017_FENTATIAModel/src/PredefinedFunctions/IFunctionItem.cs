namespace FENTATIA.Model.PredefinedFunctions
{
    /// <summary>
    /// An item of a predefined function, as the option handlers hold it.
    /// </summary>
    public interface IFunctionItem
    {
    }
}
