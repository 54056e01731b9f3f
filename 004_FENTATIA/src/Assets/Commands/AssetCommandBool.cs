/*
 * Command holding a bool for a named asset; its text is bool.ToString, so "True" or "False".
 */
namespace FENTATIA.Assets.Commands
{
    public class AssetCommandBool : AssetCommand
    {
        public AssetCommandBool(string targetName)
            : base(targetName)
        {
        }

        public bool Value
        {
            get; set;
        }

        public override string GetValueAsText()
        {
            return Value.ToString();
        }
    }
}
