/*
 * Root exception of the model, with an empty constructor and a message-plus-inner constructor.
 */
namespace FENTATIA.Model.Exceptions
{
	using System;

	public class BaseException : Exception
	{
		public BaseException()
		{
		}

		public BaseException(string message, Exception exception) : base(message, exception)
		{
		}
	}
}
