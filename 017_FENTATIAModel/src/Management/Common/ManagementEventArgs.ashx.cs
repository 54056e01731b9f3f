/*
 * Abstract base for management event arguments; only subclasses can construct it.
 */
using FENTATIA.Model.Common;

namespace FENTATIA.Model.Management.Common
{
    public abstract class ManagementEventArgs : System.EventArgs
    {
        protected ManagementEventArgs()
        {
        }
    }
}
