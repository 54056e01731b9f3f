namespace Ixritor.Dispatcher.Library.Json.Messages.v1
{
	/// <summary>
	/// The destination may be empty on subscribe requests because the host fills it in.
	/// </summary>
	public interface IHeaderV1 : IHeader
	{
		string destination { get; set; }

		/// <summary>
		/// The id of the actual message. Could be just the same as repId if the message type is
		/// already a reply-only type (that is, no additional message is going to be sent/replied
		/// as a consequence of this message)
		/// </summary>
		long id { get; set; }

		/// <summary>
		/// Chi ha inviato questo messaggio.
		/// </summary>
		string source { get; set; }

		/// <summary>
		/// quando è stato creato il messaggio originale.
		/// </summary>
		int timestamp { get; set; }

		/// <summary>
		/// Id originario del messaggio a cui si sta rispondendo.
		/// </summary>
		long repId { get; set; }

		/// <summary>
		/// Tipo tipico di un header. Fa interpretare il body correttamente (/se va redirezionato o meno).
		/// </summary>
		Header.KindTypes kind { get; set; }

		/// <summary>
		/// Priority of the message, as carried in the header.
		/// </summary>
		int priority { get; set; }
		
	}
}
