/*
 * Describes one variable type: key and group are stored as given, and the group caption comes from
 * VarTypeHelper.GetGroupName. A null name key gives an empty Name, with no fallback to the key.
 */
using ResourceLoader.Interfaces;

namespace FENTATIA.Model.ToolBehaviour.Tags
{
    public class VarTypeItem
    {
        public VarTypeItem(string key, VarTypeGroupEnum group, ILocalizationKey name)
        {
            Key = key;
            Group = group;
            Name = name != null ? name.Localize() : "";
            NameGroup = VarTypeHelper.GetGroupName(group);
        }
        public string Key { get; set; }
        public VarTypeGroupEnum Group { get; set; }
        public string Name { get; set; }
        public string NameGroup { get; set; }
    }
}
