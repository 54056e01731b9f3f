using FENTATIA.ObjectModel.Interfaces;

namespace FENTATIA.UI.Interfaces
{
    /// <summary>
    /// Edits one element at a time, held by reference after Bind.
    /// </summary>
    public interface IEditableViewModel
    {
        /// <summary>
        /// Bind a view model with the element to edit. It stores a reference of the element.
        /// </summary>
        void Bind(IEditable elemToEdit);

        /// <summary>
        /// Unbind a view model with the element.
        /// </summary>
        void UnBind();

        /// <summary>
        /// Restore the values that have been modified
        /// </summary>
        void RestoreEditableValues();

    }
}
