namespace FENTATIA.Remote.Live.MessageBodies
{
	/// <summary>
	/// SAVE_KEY is used to indicate that the message is to save the key
	/// </summary>
	/// DELETE_KEY is used to indicate that the message is to delete the key
	public enum SftpKeyOperation
	{
		SAVE_KEY,
		DELETE_KEY
	};
}
