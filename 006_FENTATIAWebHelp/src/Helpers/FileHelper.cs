/*
 * Wraps File.Exists and Path.GetFullPath behind IFileHelper, so the path checks in LinkHelper go
 * through a singleton that tests can replace.
 */
using FENTATIA.WebHelp.Interfaces;

namespace FENTATIA.WebHelp.Helpers
{
    using System.IO;
    using FENTATIA.WebHelp.Interfaces;

    internal class FileHelper : IFileHelper
    {
        private static IFileHelper _instance;

        /// <summary>
        /// Created on first read; passing null to SetTestingInstance makes the next read build a
        /// fresh FileHelper.
        /// </summary>
        public static IFileHelper Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new FileHelper();
                }
                return _instance;
            }
        }

        internal static void SetTestingInstance(IFileHelper newInstance)
        {
            _instance = newInstance;
        }

        public bool Exists(string filePath)
        {
            return File.Exists(filePath);
        }

        public string GetFullPath(string path)
        {
            return Path.GetFullPath(path);
        }
    }
}
