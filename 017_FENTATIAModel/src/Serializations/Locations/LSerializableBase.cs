/*
 * Empty base type; TransalteToXML recurses into any property value of this type.
 */
namespace FENTATIA.Model.Serializations.Locations
{
    internal class LSerializableBase
    {


    }
}
