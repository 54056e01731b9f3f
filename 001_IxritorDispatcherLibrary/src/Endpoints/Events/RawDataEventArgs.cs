/*
 * Event argument types for raw endpoints. The base class carries the endpoint that raised the
 * event, and each subclass adds either the received bytes or the new endpoint state.
 */
using System;

namespace Ixritor.Dispatcher.Library.Endpoints.Events
{
    internal class IncomingRawDataEventArgs : RawEndpointEventArgs
    {
        /// <summary>
        /// Only the array reference passed in is stored, so later writes to that array show through
        /// here.
        /// </summary>
        public Byte[] DataBytes { get; private set; }

        public IncomingRawDataEventArgs(IDispatcherRawEndpoint instance, Byte[] dataBytes) : base(instance)
        {
            DataBytes = dataBytes;
        }
    }

    internal class RawEndpointEventArgs : EventArgs
    {
        public IDispatcherRawEndpoint Instance { get; private set; }

        public RawEndpointEventArgs(IDispatcherRawEndpoint instance)
        {
            Instance = instance;
        }
    }

    internal class RawStateChangeEventArgs : RawEndpointEventArgs
    {
        public EndpointState State { get; private set; }

        public RawStateChangeEventArgs(IDispatcherRawEndpoint instance, EndpointState state) : base(instance)
        {
            State = state;
        }
    }
}
