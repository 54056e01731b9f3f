
/*
 * A plain record that pairs an index and a name with an image path, all set by the constructor and
 * settable afterwards.
 */
namespace FENTATIA.Model.ToolBehaviour.ObjectTypes
{
    public class ObjectLocationInfo
    {
        public ObjectLocationInfo(int index, string name, string imagePath)
        {
            Index = index;
            ImagePath = imagePath;
            Name = name;
        }
        public int Index { get; set; }
        public string ImagePath { get; set; }
        public string Name { get; set; }
    }
}
