/*
 * Abstract event model for managers; it passes the system name unchanged to BaseEventModel.
 */
using FENTATIA.Events;

namespace FENTATIA.Model.Management
{
    public abstract class ManagerEventModel : BaseEventModel
    {
        public ManagerEventModel(string sysName)
            : base(sysName)
        {
        }
    }
}
