using System.Collections.Generic;

namespace FENTATIA.Model.Backup
{
    public interface IBackupPasswordArchive
    {
        /// <summary>
        /// Path the rows are persisted under; the implementation passes it to its delegates.
        /// </summary>
        string FileName { get; }

        /// <summary>
        /// wrtie file
        /// </summary>
        /// <param name="passwordList"></param>
        void Write(IList<PasswordRow> passwordList);

        /// <summary>
        /// read file
        /// </summary>
        /// <returns></returns>
        IList<PasswordRow> Read();
    }
}
