/*
 * Named pipe layer over the raw endpoint model. Every pipe instance is a disposable raw endpoint
 * with a pipe name and an instance number, and comes in server and client kinds. Pipe pools mirror
 * the generic pool types, and the server pool adds its pipe name.
 */
using System;

using Dispatcher.Library.Endpoints;
using Dispatcher.Library.NamedPipes.Strategies.Connect.Events;

namespace Dispatcher.Library.NamedPipes.Interfaces;

public interface INamedPipeInstance : IDispatcherRawEndpoint ,
                                      IDisposable
{
	string PipeName { get; }
	int InstanceNumber { get; }
}

public interface INamedPipeServerInstance : INamedPipeInstance
{
}

public interface INamedPipeClientInstance : INamedPipeInstance
{
}

/// <summary>
/// Pool of pipe instances; each instance knows the pool that owns it.
/// </summary>
public interface INamedPipePool : IRawEndpointPool
{
}

public interface INamedPipeClientPool : INamedPipePool
{
}

public interface INamedPipeServerPool : INamedPipePool ,
                                        IRawEndpointServerPool
{
	string PipeName { get; }
}
