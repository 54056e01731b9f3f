/*
 * Exception for locations, offering the same two constructors as BaseException.
 */
namespace FENTATIA.Model.Exceptions
{
	using System;

	public class LocationsException : BaseException
	{
		public LocationsException()
		{
		}

		public LocationsException(string message, Exception exception) : base(message, exception)
		{
		}
	}
}
