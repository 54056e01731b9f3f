/*
 * Marks an object with a settable flag telling whether it is involved.
 */
namespace FENTATIA.Model.Interfaces {
    public interface IInvolveable {
        bool IsInvolved { get; set; }
    }
}
