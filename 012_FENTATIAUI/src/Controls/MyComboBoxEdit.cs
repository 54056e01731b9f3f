/*
 * A DevExpress ComboBoxEdit that keeps the popup's value even when the popup is closed by
 * cancelling.
 */
using DevExpress.Xpf.Editors;
using System.Windows;

namespace FENTATIA.UI.Controls
{
    public class MyComboBoxEdit : ComboBoxEdit
    {

        protected override void OnPopupClosed()
        {
            if (this.PopupCloseMode == PopupCloseMode.Cancel)
            {
                this.AcceptPopupValue();
            }
            base.OnPopupClosed();
        }
    }
}
