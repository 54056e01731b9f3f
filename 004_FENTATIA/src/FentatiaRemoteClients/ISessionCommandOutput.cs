/*
 * Defines command results: a settable failure flag with exception messages, plus two read-only
 * extensions for an Exists answer and a DownloadedLocalFiles string list.
 */
using System.Collections.Generic;

namespace FENTATIA.FentatiaRemoteClients
{
	public interface ISessionCommandOutput
	{
		bool IsFailed { get; set; }
		IList<string> ExceptionMessages { get; set; }
	}

	public interface ISessionCommandOutputFileExists : ISessionCommandOutput
	{
		bool Exists { get; }
	}

	public interface ISessionCommandOutputGetFiles : ISessionCommandOutput
	{
		IList<string> DownloadedLocalFiles { get; }
	}
}
