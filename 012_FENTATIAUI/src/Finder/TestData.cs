/*
 * A plain container pairing one string and one integer; Text starts null, Number zero.
 */
namespace FENTATIA.UI.Finder
{
    public class TestData
    {
        public string Text { get; set; }
        public int Number { get; set; }
    }
}
