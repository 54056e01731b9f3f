/*
 * Abstract base for the Dupline module classes below. It passes the id and temp arguments to
 * Module with an empty string as the third argument, and it adds no members of its own.
 */
using FENTATIA.Model.Common;

namespace FENTATIA.Model.Core.Modules.Dupline
{
    internal abstract class BaseDupline : Module, IDupline
    {
        //=============================================================================
        //=============================================================================
        protected BaseDupline(int? id, bool? temp) : base(id, temp, "") { }
        //=============================================================================

    }
}
