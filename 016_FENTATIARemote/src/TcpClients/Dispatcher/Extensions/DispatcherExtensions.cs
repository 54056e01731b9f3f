/*
 * Small helpers for concurrent queues, file names and hex text.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace FENTATIA.Remote.TcpClients.Dispatcher.Extensions;

internal static class DispatcherExtensions
{
    public static void Clear<T>(this ConcurrentQueue<T> queue)
    {
        // Dequeues until the queue is empty, so items that other threads add meanwhile are drained
        // as well.
        while (!queue.IsEmpty)
        {
            queue.TryDequeue(out _);
        }
    }

    public static string ReplaceInvalidFileCharsWith(this string filename, string replacement = "")
    {
        foreach (char c in Path.GetInvalidFileNameChars())
        {
            filename = filename.Replace(c.ToString(), replacement);
        }

        return filename;
    }

    public static string ToHexString(IEnumerable<byte> bytes, string separator = "-")
    {
        var sb = new StringBuilder(bytes.Count() * 2);
        foreach (byte ba in bytes)
        {
            // A separator follows every byte, the last one included: bytes 1 and 171 give
            // "01-ab-".
            sb.AppendFormat("{0:x2}{1}", ba, separator);
        }

        return sb.ToString();
    }
}
