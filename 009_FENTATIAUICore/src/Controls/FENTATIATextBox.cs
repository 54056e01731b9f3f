namespace FENTATIA.UI.Core
{
    /// <summary>
    /// The name some screens give UWPTextBox.
    /// </summary>
    public class FENTATIATextBox : UWPTextBox
    {
    }
}
