namespace FENTATIA.Model.Interfaces {
    /// <summary>
    /// The answer an element gives to an <see cref="IRequest"/> it executes.
    /// </summary>
    public interface IResponse {
    }
}
