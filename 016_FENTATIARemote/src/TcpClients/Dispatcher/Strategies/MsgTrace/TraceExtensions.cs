/*
 * Formats byte arrays and messages for trace output, and provides a timestamp relative to the
 * first trace.
 */
using System;
using System.Linq;
using Dispatcher.Library.Json.Messages;
using Newtonsoft.Json;

namespace FENTATIA.Remote.TcpClients.Dispatcher.Strategies.MsgTrace;

internal static class TraceExtensions
{
    public static string ToHexString(this byte[] array)
    {
        if (array == null)
        {
            return "[null]";
        }

        if (array.Length == 0)
        {
            return "[empty]";
        }

        // Uppercase and comma-separated: bytes 1 and 171 give "[01,AB]".
        string hexString = string.Join(",", array.Select(x => $"{x:X2}"));
        return $"[{hexString}]";
    }

    public static string ToDecString(this byte[] array)
    {
        if (array == null)
        {
            return "[null]";
        }

        if (array.Length == 0)
        {
            return "[empty]";
        }

        // Decimal: the same bytes give "[1,171]".
        string decString = string.Join(",", array);
        return $"[{decString}]";
    }

    public static string ToJsonString(this IMessage msg)
    {
        if (msg == null)
        {
            return "[null]";
        }

        return JsonConvert.SerializeObject(msg);
    }

    /// <summary>
    /// MaxValue marks that no time has been read yet. The first RelativeTime read sets the start.
    /// </summary>
    private static System.DateTime start = System.DateTime.MaxValue;

    public static string RelativeTime
    {
        get
        {
            var now = System.DateTime.Now;

            if (start == System.DateTime.MaxValue)
            {
                start = now;
            }

            var diff = now - start;
            // Ticks are 100-nanosecond units. The first read gives "[0] ", and a read one second
            // later gives "[10000000] ".
            return $"[{diff.Ticks}] ";
        }
    }
}
