using System;
using NLog;
using FENTATIA.Model.Interfaces;

namespace FENTATIA.UI.Logs
{
    /// <summary>
    /// This interface defines a general log observer.
    /// </summary>
    public interface ILogObserver : IResettable
    {
        /// <summary>
        /// The user friendly name for the log observer.
        /// </summary>
        String Name { get; }

        /// <summary>
        /// All Log tags that are mandatory in order to
        /// be selected for this observer.
        /// </summary>
        String[] MandatoryTags { get; }

        /// <summary>
        /// All Log tags that could be managed by this observer
        /// but are not mandatory in order to be taken into account.
        /// </summary>
        String[] OptionalTags { get; }

        /// <summary>
        /// All Log tags that are mandatory to be avoid in order to
        /// be selected for this observer.
        /// </summary>
        String[] AvoidTags { get; }

        /// <summary>
        /// Publish the object to present. It is not ensure that is going to be 
        /// presented, it depend on the internal implementation of the
        /// object.
        /// 
        /// The normal action will be to check the tags of the log 
        /// before deciding presentation.
        /// </summary>
        void Publish(LogEventInfo published);
    }
}
