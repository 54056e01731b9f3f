/*
 * Joins two object type manager contracts and adds lookups that return WPF ImageSource values. The
 * lookups are keyed by an object type number, an element, a module part number, an icon path or a
 * location index.
 */
using System.Windows.Media;

using FENTATIA.Model.Core;

namespace FENTATIA.UI
{
    public interface IObjectTypeManager : Model.ToolBehaviour.ObjectTypes.IObjectTypeManager, ObjectModel.Interfaces.IObjectTypeManagerObjectModel
    {
        ImageSource GetIconFromObjectEnum(int objectType);
        ImageSource GetIconPath(IElement iEle);
        ImageSource GetIconFromModulePartNumber(string partNumber);
        ImageSource LoadImage(string iconPath);
        ImageSource GetLocationIconFromIndex(int index);
    }
}
