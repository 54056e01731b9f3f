using FENTATIA.Events;

namespace FENTATIA.IO.Events
{
    /// <summary>
    /// Event model published by the managers, keyed by sysName, which subscribers filter on.
    /// </summary>
    public abstract class ManagerEventModel : BaseEventModel
    {
        public ManagerEventModel(string sysName)
            : base(sysName)
        {
        }
    }
}
