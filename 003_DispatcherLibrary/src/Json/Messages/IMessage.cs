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

/// <summary>
/// Marks a message body; each message type has its own body class.
/// </summary>
public interface IBody
{
}

/// <summary>
/// Marks a message header; IHeaderV1 holds the fields of version 1.
/// </summary>
public interface IHeader
{
}
