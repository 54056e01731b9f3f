namespace FENTATIA.Model.Interfaces {
    /// <summary>
    /// A request handed to an editor through IEditor.Execute; each editor acts on the kinds it
    /// knows and ignores the rest. Editors tell the kinds apart by their type.
    /// </summary>
    public interface IEditorAction {
        string Type => GetType().Name;
    }
}
