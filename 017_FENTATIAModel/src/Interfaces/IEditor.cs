/*
 * An editor holds one BoundElement. Bind attaches an editable object and Unbind detaches it.
 * Execute runs editor actions, and StateChanged reports state changes.
 */
using System;
using FENTATIA.Model.Common;
using FENTATIA.ObjectModel.Interfaces;

namespace FENTATIA.Model.Interfaces {
    public interface IEditor {
        EditorUiRequirements UiRequirements { get; }
        event EventHandler<StateChangedEventArgs> StateChanged;
        void Unbind();
        void Bind(IEditable objToEdit);
        void Execute(IEditorAction action);
        IEditable BoundElement { get; }
    }
}
