namespace FENTATIA.UI.LiveDataControls
{
    /// <summary>
    /// This class defines a general entry point in order to obtain
    /// an inherited implementation of a IReactiveView. It is not
    /// including an implementation of GetView.
    /// </summary>
    public interface ILiveDataViewFactory
    {
        /// <summary>
        /// Builds a view from a part number and a unique identifier.
        /// </summary>
        Model.Reactive.IReactiveView GetView(string partNumber, int uniqueId);
    }
}
