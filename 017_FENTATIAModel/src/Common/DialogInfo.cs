/*
 * Carries the header, body text, image and cancel-button flag for a dialog. The parameterless
 * constructor leaves both texts null and hides cancel, while the other constructor defaults to the
 * Info image.
 */
namespace FENTATIA.Model.Common
{
    public class DialogInfo
    {
        public DialogInfo()
        {
            IsVisibleCancel = false;
        }

        public DialogInfo(string header, string body, DialogImages image = DialogImages.Info, bool showCancel = false)
        {
            TextHeader = header;
            TextBody = body;
            Image = image;
            IsVisibleCancel = showCancel;
        }

        public bool IsVisibleCancel { get; protected set; }

        public string TextHeader { get; protected set; }

        public string TextBody { get; protected set; }

        public DialogImages Image { get; set; }
    }
}
