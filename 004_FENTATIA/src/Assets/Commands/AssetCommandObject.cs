/*
 * Abstract command base that adds nothing; subclasses must still supply GetValueAsText.
 */
namespace FENTATIA.Assets.Commands
{
    public abstract class AssetCommandObject : AssetCommand
    {
        public AssetCommandObject(string targetName)
            : base(targetName)
        {
        }
    }
}
