/*
 * A single Reset method, shared by the network repository, installation, network and parameter
 * manager.
 */
namespace FENTATIA.Model.Interfaces {
    public interface IResettable {
        void Reset();
    }
}
