using NLog;

using System;
using System.Diagnostics;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace FENTATIA.Helpers;

public class DebugHelper
{
	public enum DebugLevel
	{
		Debug,
		Warning,
		Error,
		Disable
	}

	static readonly Logger _logger = LogManager.GetCurrentClassLogger();

	/// <param name="text"></param>
	/// <param name="level"></param>
	public static void PrintDevelopDebugLog(string text, DebugLevel level = DebugLevel.Debug)
	{
	}

	public static void PrintDebugLog(string text, DebugLevel level = DebugLevel.Debug)
	{
		string caller = "";
		// Frame 1 is the method that called PrintDebugLog, so this must stay a direct call for the
		// caller name to be right.
		var callee = new StackTrace().GetFrame(1).GetMethod();
		caller = callee.ReflectedType.Name + "." + callee.Name;
		PrintDebugLogPlain($"{text} (caller: {caller})", level);
	}

	public static void PrintDebugLogPlain(string text, DebugLevel level = DebugLevel.Debug)
	{
		// Disable writes nothing.
		if (level is DebugLevel.Disable)
		{
			return;
		}

		// Every other level goes to the console; the NLog call below picks the matching log level.
		Console.WriteLine(text);

		if (level is DebugLevel.Debug)
		{
			_logger.Debug(text);
		}

		if (level is DebugLevel.Warning)
		{
			_logger.Warn(text);
		}

		if (level is DebugLevel.Error)
		{
			_logger.Error(text);
		}
	}
}
