/*
 * Exposes a single integer key for objects that carry one.
 */
namespace FENTATIA.Model.Interfaces {
    public interface IUniqueIdentifier {
        int Key { get; }
    }
}
