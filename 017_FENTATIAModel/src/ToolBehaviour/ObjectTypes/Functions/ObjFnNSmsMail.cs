/*
 * Defines only Get, which returns a new function descriptor with the FxSmsMail part number and a
 * localized name and description.
 */
using FENTATIA.Localization.Keys;

namespace FENTATIA.Model.ToolBehaviour.ObjectTypes.Functions
{
    public static class ObjFnNSmsMail
    {
        public static ObjectTypeInfo Get()
        {
            ObjectTypeInfo obj = new ObjectTypeInfo();

            obj.IsFunction = true;
            obj.PartNumber = "FxSmsMail";
            obj.DefaultName = Function.SmsMail.DefaultNames.Name;
            obj.Description = Function.SmsMail.DefaultNames.Description;

            return obj;
        }
    }
}
