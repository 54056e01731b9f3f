/*
 * Converts between DateTime values, Unix epoch seconds and time zones, and parses time-of-day
 * strings. The epoch-to-zone path runs from an IANA zone id to a Windows zone id and then through
 * a UTC conversion. That UTC conversion starts from EpochToLocalTime. Text that fails to parse
 * becomes epoch 0, while ParseTimeString wraps parse failures in its own exception type.
 */
using System;
using System.Globalization;

namespace FENTATIA.Extensions;

public static class DateTimeExtensions
{
	public static DateTime ToDayBegin(this DateTime toConvert)
	{
		// The new DateTime has Kind Unspecified, so the input's Kind is dropped.
		return new DateTime(toConvert.Year, toConvert.Month, toConvert.Day, 0, 0, 0);
	}

	public static DateTime ToDayEnd(this DateTime toConvert)
	{
		// Milliseconds are zero, so 23:59:59.500 on the same day is later than this end value.
		return new DateTime(toConvert.Year, toConvert.Month, toConvert.Day, 23, 59, 59);
	}

	public static DateTime ToMinutesBegin(this DateTime toConvert)
	{
		return new DateTime(toConvert.Year, toConvert.Month, toConvert.Day, toConvert.Hour, toConvert.Minute, 00);
	}

	public static DateTime ToMinutesEnd(this DateTime toConvert)
	{
		return new DateTime(toConvert.Year, toConvert.Month, toConvert.Day, toConvert.Hour, toConvert.Minute, 59);
	}

	public static int ToEpochUtc(this DateTime dateTimeToConvert)
	{
		// ToUniversalTime treats an Unspecified value as local. The int cast truncates fractional
		// seconds, so 1970-01-01 00:01:30.9 UTC gives 90.
		var timeSpan = (dateTimeToConvert.ToUniversalTime() - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc));
		return (int)timeSpan.TotalSeconds;
	}

	public static int ToEpochLocal(this DateTime dateTimeToConvert)
	{
		var timeSpan = (dateTimeToConvert.ToUniversalTime() - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Local));
		return (int)timeSpan.TotalSeconds;
	}

	public static string ToStringCurrentCulture(this DateTime dateTime)
	{
		return dateTime.ToString(CultureInfo.CurrentCulture);
	}

	public static DateTime GetDateTimeFromEpoch(this int epoch)
	{
		// The result has Kind Utc.
		return new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)
		.AddSeconds(epoch);
	}

	/// <summary>
	/// 帶入 JSON polo 中有的參數就可以正常轉換時區
	/// </summary>
	/// <param name="timestamp"></param>
	/// <param name="olsonTimeZoneName"></param>
	/// <returns></returns>
	public static DateTime EpochToOlsonTimeZone(this int timestamp, string olsonTimeZoneName)
	{
		// A null or empty zone name falls back to "UTC".
		if (string.IsNullOrEmpty(olsonTimeZoneName))
		{
			olsonTimeZoneName = "UTC";
		}

		string windowsTimeZoneName = String.Empty;

		// The IANA id must map to a Windows id before FindSystemTimeZoneById can look it up, and
		// an unmapped id throws here.
		var result = TimeZoneInfo.TryConvertIanaIdToWindowsId(olsonTimeZoneName, out windowsTimeZoneName);
		if (result == false)
		{
			throw new Exception("TimeZoneInfo.TryConvertIanaIdToWindowsId(" + olsonTimeZoneName + ") failed");
		}
		return EpochToWinTimeZone(timestamp, windowsTimeZoneName);
	}

	/// <summary>
	/// The text form the controller's logs carry; text that does not parse is the epoch, as in
	/// EpochToLocalTime.
	/// </summary>
	public static DateTime EpochToOlsonTimeZone(this string timestampStr, string olsonTimeZoneName)
	{
		int.TryParse(timestampStr, out int timestampInt);
		return EpochToOlsonTimeZone(timestampInt, olsonTimeZoneName);
	}

	public static DateTime EpochToWinTimeZone(int timestamp, string windowsTimeZoneName)
	{
		// FindSystemTimeZoneById throws TimeZoneNotFoundException when the id is not installed on
		// the machine.
		var destinationTimeZone = TimeZoneInfo.FindSystemTimeZoneById(windowsTimeZoneName);
		return TimeZoneInfo.ConvertTime(ConvertToUtc(timestamp), destinationTimeZone);
	}

	public static DateTime ConvertToUtc(int timestamp)
	{
		// The epoch goes first to local time and then back to UTC.
		return TimeZoneInfo.ConvertTimeToUtc(EpochToLocalTime(timestamp));
	}

	public static DateTime EpochToLocalTime(this int timestamp)
	{
		// FromUnixTimeSeconds(...).DateTime has Kind Unspecified, which ToLocalTime treats as UTC,
		// so the result is local time with Kind Local.
		return DateTimeOffset.FromUnixTimeSeconds(timestamp).DateTime.ToLocalTime();
	}

	public static DateTime EpochToLocalTime(string timestampStr)
	{
		if (int.TryParse(timestampStr, out int timestampInt) == true)
		{
			return EpochToLocalTime(timestampInt);
		}
		else
		{
			// Unparsable or null text gives 1970-01-01 00:00:00 UTC, shown in local time.
			return EpochToLocalTime(0);
		}
	}

	public static DateTime ParseTimeString(this string timeStr, string timeFormat = "HH:mm:ss")
	{
		try
		{
			// The default format holds no date, so ParseExact fills in the current date.
			return DateTime.ParseExact(timeStr, timeFormat, CultureInfo.InvariantCulture);
		}
		catch (Exception e)
		{
			// Parse failures such as a FormatException or a null input are rethrown as this type,
			// keeping the original message and inner exception.
			throw new InvalidParseTimeStringException(e.Message, e);
		}
	}
}

[Serializable]
public class InvalidParseTimeStringException : Exception
{
	public InvalidParseTimeStringException() { }
	public InvalidParseTimeStringException(string message) : base(message) { }
	public InvalidParseTimeStringException(string message, Exception inner) : base(message, inner) { }
}
