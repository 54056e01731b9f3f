/*
 * Holds the fields the SFTP client copies from a remote entry; its string fields start empty, not
 * null.
 */
namespace FENTATIA.Remote.FentatiaSftpClient
{
    public class FentatiaSftpFileInfo
    {
        public string Name { get; set; } = string.Empty;
        public string FullName { get; set; } = string.Empty;
        public long Size { get; set; }
        public bool IsDirectory { get; set; }
    }
}
