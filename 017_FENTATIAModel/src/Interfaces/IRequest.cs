/*
 * A request whose setup is given as an array of strings.
 */
namespace FENTATIA.Model.Interfaces {
    public interface IRequest {
        void SetupParameters(string[] parameters);
    }
}
