/*
 * Command holding a double for a named asset; its text is the culture-dependent default ToString,
 * so 2.5 may print as "2,5".
 */
namespace FENTATIA.Assets.Commands
{
    public class AssetCommandDouble : AssetCommand
    {
        public AssetCommandDouble(string targetName)
            : base(targetName)
        {
        }

        public double Value
        {
            get; set;
        }

        public override string GetValueAsText()
        {
            return Value.ToString();
        }
    }
}
