namespace FENTATIA.ObjectModel.Interfaces
{
    /// <summary>
    /// The object-type catalogue as the object model sees it; the model's ObjectTypeManager
    /// implements it (nothing in the object model calls through it yet).
    /// </summary>
    public interface IObjectTypeManagerObjectModel
    {
    }
}
