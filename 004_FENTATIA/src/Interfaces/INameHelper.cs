/*
 * Contract that maps an integer id to a name string.
 */
namespace FENTATIA.Interfaces
{
    public interface INameHelper
    {
        string GetName(int id);
    }
}
