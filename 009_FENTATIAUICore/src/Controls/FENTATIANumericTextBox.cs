namespace FENTATIA.UI.Core
{
    /// <summary>
    /// The name some screens give UWPNumericTextBox.
    /// </summary>
    public class FENTATIANumericTextBox : UWPNumericTextBox
    {
    }
}
