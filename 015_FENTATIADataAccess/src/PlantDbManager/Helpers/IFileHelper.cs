/*
 * File access contract for the plant database manager: encoded text and line reads and writes, raw
 * streams, existence checks and copying, where a copy overwrites the destination by default.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace FENTATIA.DataAccess.PlantDbManager.Helpers
{
	public interface IFileHelper
	{
		Encoding TextEncoding { get; set; }

		string ReadFileAsText(string filePath);

		IEnumerable<string> ReadFileAsLines(string filePath);

		bool WriteFileAsText(string filePath, string contents);

		bool WriteFileAsLines(string filePath, IEnumerable<string> contents);

		Stream OpenReadStream(string filePath);

		Stream OpenWriteStream(string filePath);

		bool Exists(string filePath);

		bool CopyFile(string sourceFilePath, string destFilePath, bool overwriteExisting = true);
	}
}
