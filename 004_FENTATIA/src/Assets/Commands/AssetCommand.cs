/*
 * Base for commands that name a target asset; subclasses hold a typed value and render it as text.
 */
namespace FENTATIA.Assets.Commands
{
    public abstract class AssetCommand
    {
        public abstract string GetValueAsText();

        public AssetCommand(string targetName)
        {
            TargetAssetName = targetName;
        }

        public string TargetAssetName
        {
            get; set;
        }
    }
}
