/*
 * Abstract event-args type that derives from ManagementEventArgs and adds nothing; its protected
 * constructor lets only subclasses build instances.
 */
using FENTATIA.Events;
using Enums = FENTATIA.Model.Management.ConfigurationCompile;
using FENTATIA.Model.Management.Common.Device;
using FENTATIA.Model.Common;
using FENTATIA.Model.Interfaces;

namespace FENTATIA.Model.Management.Common.EventArgs
{
    public abstract class FeedbackEventArgs : ManagementEventArgs
    {
        protected FeedbackEventArgs()
        {
        }
    }
}
