/*
 * Factory strategy that creates a new named pipe instance without arguments.
 */
using Dispatcher.Library.NamedPipes.Interfaces;

namespace Dispatcher.Library.NamedPipes.Strategies.NewInstance;

interface INewInstanceStrategy
{
	INamedPipeInstance CreateNewInstance();
}
