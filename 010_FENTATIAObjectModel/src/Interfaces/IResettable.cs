/*
 * Contract for objects that can be returned to a reset state.
 */
namespace FENTATIA.ObjectModel.Interfaces
{
    public interface IResettable
    {
        void Reset();
    }
}
