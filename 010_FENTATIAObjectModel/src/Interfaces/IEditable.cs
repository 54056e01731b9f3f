namespace FENTATIA.ObjectModel.Interfaces
{
    /// <summary>
    /// An object the user can edit in an option editor.
    /// </summary>
    public interface IEditable
    {
    }
}
