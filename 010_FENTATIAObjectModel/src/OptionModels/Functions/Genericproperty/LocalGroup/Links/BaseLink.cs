namespace FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.Links
{
    /// <summary>
    /// Common base type of the links of a function's local group (inputs, commands, outputs).
    /// </summary>
    public abstract class BaseLink
    {
    }
}
