/*
 * BaseException subclass that can be built only with a message and an inner exception.
 */
namespace FENTATIA.Model.Exceptions
{
	using System;

	public class MacException : BaseException
	{
		public MacException(string message, Exception exception) : base(message, exception)
		{
		}
	}
}
