/*
 * Wraps System.IO file and folder calls behind IFileHelper, reading and writing text with one
 * settable encoding that defaults to the platform default. Write and copy methods return true on
 * completion; failures surface as System.IO exceptions instead.
 */
namespace FENTATIA.DataAccess.DriverEditorEngine.Helpers
{
	internal class FileHelper : IFileHelper
	{
		public System.Text.Encoding TextEncoding { get; set; }

		public FileHelper(System.Text.Encoding textEncoding = null)
		{
			// Null or omitted falls back to Encoding.Default.
			TextEncoding = System.Text.Encoding.Default;
			if (textEncoding != null)
			{
				TextEncoding = textEncoding;
			}
		}

		public string ReadFileAsText(string filePath)
		{
			return System.IO.File.ReadAllText(filePath, TextEncoding);
		}

		public System.Collections.Generic.IEnumerable<string> ReadFileAsLines(string filePath)
		{
			return System.IO.File.ReadAllLines(filePath, TextEncoding);
		}

		public bool WriteFileAsText(string filePath, string contents)
		{
			System.IO.File.WriteAllText(filePath, contents, TextEncoding);
			return true;
		}

		public bool WriteFileAsLines(string filePath, System.Collections.Generic.IEnumerable<string> contents)
		{
			System.IO.File.WriteAllLines(filePath, contents, TextEncoding);
			return true;
		}

		public System.IO.Stream OpenReadStream(string filePath)
		{
			// Stream methods ignore TextEncoding; the caller must dispose the returned stream.
			return System.IO.File.OpenRead(filePath);
		}

		public System.IO.Stream OpenWriteStream(string filePath)
		{
			// File.Create truncates an existing file rather than appending.
			return System.IO.File.Create(filePath);
		}

		public bool Exists(string filePath)
		{
			return System.IO.File.Exists(filePath);
		}

		public void CreateFolderIfNeeded(string folderPath)
		{
			// Directory.CreateDirectory also makes missing parent folders.
			if (!System.IO.Directory.Exists(folderPath))
			{
				System.IO.Directory.CreateDirectory(folderPath);
			}
		}

		public bool CopyFile(string sourceFilePath, string destFilePath, bool overwriteExisting = true)
		{
			// Throws if the destination exists and overwriteExisting is false.
			System.IO.File.Copy(sourceFilePath, destFilePath, overwriteExisting);

			return true;
		}
	}
}
