using FENTATIA.Assets;

namespace FENTATIA.ObjectModel.OptionModels.Functions
{
    /// <summary>
    /// An asset of a function option exported under a tag name.
    /// </summary>
    public class TagJsonInfo
    {
        public TagJsonInfo(string name, IAsset asset)
        {
            Name = name;
            Asset = asset;
        }

        public string Name { get; }

        public IAsset Asset { get; }
    }
}
