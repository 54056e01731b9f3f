/*
 * Declares an empty internal class with no members or behavior.
 */
using FENTATIA.Memento;

namespace FENTATIA.ObjectModel.Core
{
    internal class BaseElement
    {
    }
}
