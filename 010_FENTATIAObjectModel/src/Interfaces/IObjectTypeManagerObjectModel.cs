namespace FENTATIA.ObjectModel.Interfaces
{
    /// <summary>
    /// The catalogue of object types (the model's ObjectTypeManager), as the object model names it.
    /// </summary>
    public interface IObjectTypeManagerObjectModel
    {
    }
}
