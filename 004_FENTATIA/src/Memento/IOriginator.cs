/*
 * Contract for objects that save and restore their state through Memento snapshots.
 */
namespace FENTATIA.Memento
{
    public interface IOriginator
    {
        #region Methods

        Memento CreateMemento();
        void SetMemento(Memento memento);

        #endregion Methods
    }
}
