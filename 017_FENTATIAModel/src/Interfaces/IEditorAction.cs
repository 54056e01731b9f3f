namespace FENTATIA.Model.Interfaces {
    /// <summary>
    /// A request handed to an editor through IEditor.Execute; each editor acts on the kinds it
    /// knows and ignores the rest.
    /// </summary>
    public interface IEditorAction {
    }
}
