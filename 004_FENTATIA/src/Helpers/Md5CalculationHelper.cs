/*
 * Produces MD5 digests of strings as 32 hex digits. GetMd5Hash writes lowercase digits from UTF-8
 * bytes, and GetMd5HashOnlyForOldFw writes uppercase digits from Encoding.Default bytes.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace FENTATIA.Helpers;

public static class Md5CalculationHelper
{
	/// <summary>
	/// https://www.c-sharpcorner.com/blogs/create-md5-hash-of-string-in-c-sharp
	/// </summary>
	/// <param name="input"></param>
	/// <returns></returns>
	public static string GetMd5Hash(string input)
	{
		var inputBytes = Encoding.UTF8.GetBytes(input);

		var hash = MD5.HashData(inputBytes);
		var stringBuilder = new StringBuilder();

		foreach (var b in hash)
		{
			// "x2" pads each byte to two lowercase digits, so the 16-byte hash becomes 32
			// characters.
			stringBuilder.Append(b.ToString("x2").ToLower());
		}

		return stringBuilder.ToString().Replace("-", "");
	}

	/// <summary>
	/// 只有舊的嗶嗶Firmware需要
	/// </summary>
	/// <param name="input"></param>
	/// <returns></returns>
	public static string GetMd5HashOnlyForOldFw(string input)
	{
		// BitConverter writes uppercase pairs joined by dashes, and the dashes are then removed.
		return BitConverter.ToString(MD5.HashData(Encoding.Default.GetBytes(input))).Replace("-", "");
	}
}
