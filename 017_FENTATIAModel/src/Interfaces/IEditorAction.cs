namespace FENTATIA.Model.Interfaces {
    /// <summary>
    /// Something an option editor is asked to do (for example follow a change of the network a
    /// module is attached to); editors tell actions apart by their type.
    /// </summary>
    public interface IEditorAction {
        string Type => GetType().Name;
    }
}
