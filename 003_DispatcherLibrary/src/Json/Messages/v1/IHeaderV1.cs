/*
 * Version 1 header fields: source and destination, an id and a repId, a timestamp, a kind and a
 * priority.
 */
namespace Dispatcher.Library.Json.Messages.v1;

public interface IHeaderV1 : IHeader
{
	string destination { get; set; }
	long id { get; set; }
	string source { get; set; }
	int timestamp { get; set; }
	long repId { get; set; }
	Header.KindTypes kind { get; set; }
	int priority { get; set; }
}
