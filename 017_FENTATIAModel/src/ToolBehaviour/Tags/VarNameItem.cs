/*
 * Builds one variable-name entry: Name is the localized name, or the key when no localization key
 * is given. The group caption and signal info come from VarNameHelper using the group and the key.
 */
using ResourceLoader.Interfaces;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;

namespace FENTATIA.Model.ToolBehaviour.Tags
{
    public class VarNameItem
    {
        public VarNameItem(string key, VarNameGroupEnum group, ILocalizationKey name, bool tag2 = false, bool vis = true)
        {
            Key = key;
            Group = group;
            // A null key combined with a null name throws here.
            Name = name != null ? name.Localize() : key.ToString();
            // Name is never null after construction, even if Localize returns null.
            Name ??= "";
            NameGroup = VarNameHelper.GetGroupName(group);
            CanChangeTag2 = tag2;
            SignalInfo = VarNameHelper.CreateObjectSignalInfoFromVarName(key);
            Visible = vis;
        }
        public string Key { get; set; }
        public VarNameGroupEnum Group { get; set; }
        public string Name { get; set; }
        public string NameGroup { get; set; }
        public ObjectSignalInfo SignalInfo { get; set; }
        public bool CanChangeTag2 { get; set; }
        public bool Visible { get; set; }
    }
}
