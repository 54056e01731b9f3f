/*
 * Turns a candidate help path into an existing absolute file path, or null, and opens such a file
 * by handing its file URI to UwpProcess.Start. TokenParser validates links through this class, and
 * WebHelpLink opens them through it.
 */
using System;
using FENTATIA.Common;
using FENTATIA.WebHelp.Interfaces;

namespace FENTATIA.WebHelp.Helpers
{
    internal class LinkHelper : ILinkHelper
    {
        private static ILinkHelper _instance;

        public static ILinkHelper Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new LinkHelper();
                }
                return _instance;
            }
        }

        internal static void SetTestingInstance(ILinkHelper newInstance)
        {
            _instance = newInstance;
        }

        /// <summary>
        /// Resolves relative input against the current directory first, so any non-null result is
        /// an absolute path; a path to a missing file, or to a directory, yields null.
        /// </summary>
        public string ValidateLinkFilename(string link)
        {
            link = FileHelper.Instance.GetFullPath(link);

            if (!FileHelper.Instance.Exists(link))
            {
                return null;
            }

            return link;
        }

        /// <summary>
        /// Expects an absolute path such as ValidateLinkFilename returns, because the Uri
        /// constructor rejects relative text. Null, empty or missing-file input returns false
        /// before any Uri is built.
        /// </summary>
        public bool OpenFileLink(string linkToOpen)
        {
            if (string.IsNullOrEmpty(linkToOpen) || !FileHelper.Instance.Exists(linkToOpen))
            {
                return false;
            }

			UwpProcess.Start(new Uri(linkToOpen).AbsoluteUri);
			return true;
        }
    }
}
