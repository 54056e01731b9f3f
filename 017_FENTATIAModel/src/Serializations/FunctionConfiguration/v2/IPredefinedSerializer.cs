/*
 * Implementers return their serialized text as a StringBuilder, which callers can extend.
 */
using System.Text;

namespace FENTATIA.Model.Serializations.FunctionConfiguration.v2
{
    public interface IPredefinedSerializer
    {
        StringBuilder GetSerialized();
    }
}
