/*
 * Creates one new named pipe instance each call.
 */
using Ixritor.Dispatcher.Library.NamedPipes.Interfaces;

namespace Ixritor.Dispatcher.Library.NamedPipes.Strategies.NewInstance
{
	internal interface INewInstanceStrategy
	{
		INamedPipeInstance CreateNewInstance();
	}
}
