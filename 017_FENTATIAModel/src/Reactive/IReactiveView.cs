namespace FENTATIA.Model.Reactive
{
    /// <summary>
    /// Defines a contract for UWP reactive view.
    /// </summary>
    public interface IReactiveView
    {
 
        /// <summary>
        /// Bind a value to view for recognizing.
        /// </summary>
        /// <param name="uniqueId">Unique id to identify view</param>
        void Bind(int uniqueId);

        /// <summary>
        /// UnBind all associations.
        /// </summary>
        void UnBind();
    }
}
