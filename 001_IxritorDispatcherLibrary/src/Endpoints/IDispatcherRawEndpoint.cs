/*
 * Raw endpoint that sends strings or bytes and runs until it reaches a final EndpointState,
 * returned by Run.
 */
using Ixritor.Dispatcher.Library.Common;
using System.Threading.Tasks;

namespace Ixritor.Dispatcher.Library.Endpoints
{
	public interface IDispatcherRawEndpoint : IDispatcherBaseEndpoint, IRunnable<EndpointState>
    {
        void Send(string data);
        void Send(byte[] bytes);

        #region .NET backward compatibility methods

        Task SendAsync(string data);
        Task SendAsync(byte[] bytes);
        #endregion

        #region interface to the upper layer (IRawEndpointPool)
        /// <summary>
        /// Back-reference to the pool that created this endpoint, so the endpoint can be removed
        /// from it.
        /// </summary>
        IRawEndpointPool Pool { get; }
        #endregion
	}
}
