/*
 * Puts text on the system clipboard and reports whether it got there. SetText returns false only
 * when the clipboard could not be opened, which is recognised by the COM error code tested in
 * IsCantOpenClipboardError. Any other exception is rethrown to the caller.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows;

namespace FENTATIA.UI.Common
{
    public static class UwpClipboard
    {
        public static bool SetText(string text)
        {
            var result = false;
            try
            {
                Clipboard.SetDataObject(text);
                result = true;
            }
            catch (Exception ex)
            {
                if (!IsCantOpenClipboardError(ex))
                    throw;
            }
            return result;
        }
        private static bool IsCantOpenClipboardError(Exception ex)
        {
            var comEx = ex as System.Runtime.InteropServices.COMException;
            // The OpenClipboard failed. Access is denied.
            const int CLIPBRD_E_CANT_OPEN = unchecked((int)0x800401D0);
            if (comEx != null && comEx.ErrorCode == CLIPBRD_E_CANT_OPEN)
                return true;
            return false;
        }
    }
}
