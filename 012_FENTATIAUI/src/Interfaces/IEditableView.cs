namespace FENTATIA.UI.Interfaces
{
    /// <summary>
    /// A view exposing the view model that edits its element.
    /// </summary>
    public interface IEditableView
    {
        /// <summary>
        /// The view model.
        /// </summary>
        IEditableViewModel ViewModel { get; }

    }
}
