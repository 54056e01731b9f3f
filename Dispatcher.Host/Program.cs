using Dispatcher.Library;
using Dispatcher.Library.Cores;
using Dispatcher.Library.Cores.Creators;
using Dispatcher.Library.Endpoints;
using Dispatcher.Library.Json.Messages;
using Dispatcher.Library.Json.Messages.v1;
using Dispatcher.Library.NamedPipes;

// The local dispatcher: a server core that takes subscriptions on the pipe "dispatcher" and relays
// messages between the subscribed processes. A second start finds the first one running and ends.
if (args.Contains("--quit"))
{
    // DispatcherHostManager.Stop starts the host with --quit: the running one gets a quit message on
    // its subscribe pipe; the wait ends once it is written, or after 5 s when no dispatcher runs.
    var quitMsg = CommonMsgTypesFactory.GetQuitMessage(Consts.Dispatcher.DefaultHostName).ToRawJsonString();
    using var quitSent = new CancellationTokenSource(5000);
    NamedPipeFactory.CreateClientInstance(Consts.NamedPipes.DispatcherPipeName, (IDispatcherRawEndpoint _, byte[] _) => { },
        (endpoint, state) => { if (state == EndpointState.ConnectedAndRunning) endpoint.SendAsync(quitMsg).ContinueWith(_ => quitSent.Cancel()); })
        .Run(quitSent.Token).Wait();
    return;
}

SingleInstanceRunner.Run(() =>
{
    var itemCreator = new CoreItemCreator
    {
        SubscribeSocketName = Consts.NamedPipes.DispatcherPipeName,
        EndpointCreator = EndpointFactory.GetEndpointCreator(
            (serverPoolName, dataStrategy, stateStrategy) => NamedPipeFactory.CreateServerPool(serverPoolName, dataStrategy, stateStrategy),
            (clientName, dataStrategy, stateStrategy) => NamedPipeFactory.CreateClientInstance(clientName, dataStrategy, stateStrategy)),
    };
    CoreFactory.GetServerCore(Consts.Dispatcher.DefaultHostName, [itemCreator]).Run().Wait();
});
