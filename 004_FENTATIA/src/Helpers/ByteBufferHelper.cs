/*
 * Splits a byte array into chunks of a fixed length, with a shorter tail when the length does not
 * divide evenly.
 */
using System;
using System.Collections.Generic;

namespace FENTATIA.Helpers;

public class ByteBufferHelper
{
	/// <summary>
	/// 將byte[]根據長度切分成若干個塊，若殘留區塊小於塊長度則返回的List<List<byte>>最後一個list的長度小於chunkLength
	/// </summary>
	/// <param name="buffer"></param>
	/// <param name="chunkLength"></param>
	/// <returns></returns>
	public static IEnumerable<byte[]> CreateChunks(byte[] buffer, int chunkLength)
	{
		// A zero or negative length gives an empty list rather than dividing by zero.
		if (chunkLength < 1)
		{
			return new List<byte[]>();
		}

		var chunks = new List<byte[]>();

		// Example: a 10-byte buffer with chunk length 4 gives Ceiling(2.5) = 3 chunks of 4, 4 and
		// 2 bytes. An empty buffer gives 0 chunks.
		var numOfChunks = (int)Math.Ceiling(((decimal)buffer.Length) / chunkLength);
		for (var i = 0; i < numOfChunks; i++)
		{
			// The last chunk is sized from what remains, which is a full chunk length when the
			// sizes divide evenly.
			if (i == numOfChunks - 1) // tail
			{
				var start = i * chunkLength;
				var remaining = buffer.Length - start;
				var remainingChunk = new byte[remaining];
				Array.Copy(buffer, start, remainingChunk, 0, remaining);
				chunks.Add(remainingChunk);
				continue;
			}
			var chunk = new byte[chunkLength];
			Array.Copy(buffer, i * chunkLength, chunk, 0, chunkLength);
			chunks.Add(chunk);
		}
		return chunks;
	}
}
