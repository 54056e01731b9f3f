namespace Dispatcher.Library.Json.Messages;

/// <summary>
/// Envelope of every message; version and type choose how header and body are read.
/// </summary>
public interface IMessage
{
	IBody body { get; set; }
	IHeader header { get; set; }
	int version { get; set; }
	string type { get; set; }
}
